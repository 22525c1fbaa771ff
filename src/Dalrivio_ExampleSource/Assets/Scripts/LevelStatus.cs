/*
 * Exposes a static itemsNeeded count of 10; both methods have empty bodies.
 */
using UnityEngine;

[System.Serializable]
public class LevelStatus : MonoBehaviour
{
	public static int itemsNeeded = 10;

	public void Awake()
	{
	}

	public void LevelCompleted()
	{
	}
}
