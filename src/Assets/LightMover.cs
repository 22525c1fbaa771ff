/*
 * Each frame slides the object along world x at 10 units per second, heading right while
 * ldirection is 0 and left while it is 1, and turning around once x passes 32 or -32.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LightMover : MonoBehaviour
{
	private int ldirection;

	public LightMover()
	{
		ldirection = 0;
	}

	public void Update()
	{
		if (transform.position.x < 32 && ldirection == 0)
		{
			float nextX = transform.position.x + 10 * Time.deltaTime;
			Vector3 position = transform.position;
			position.x = nextX;
			transform.position = position;
		}
		else
		{
			// Flipping here lets the second check move it back within this same frame.
			ldirection = 1;
		}
		if (transform.position.x > -32 && ldirection == 1)
		{
			float nextX = transform.position.x - 10 * Time.deltaTime;
			Vector3 position = transform.position;
			position.x = nextX;
			transform.position = position;
		}
		else
		{
			ldirection = 0;
		}
	}

	public void Main()
	{
	}
}
