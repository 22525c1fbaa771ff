/*
 * Each frame slides the object along world x at 6 units per second, heading right while ldirection
 * is 0 and left while it is 1, and turning around once x passes 12 or -12.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ObjectMover : MonoBehaviour
{
	private int ldirection;

	public ObjectMover()
	{
		ldirection = 0;
	}

	public void Update()
	{
		if (transform.position.x < 12 && ldirection == 0)
		{
			float nextX = transform.position.x + 6 * Time.deltaTime;
			Vector3 position = transform.position;
			position.x = nextX;
			transform.position = position;
		}
		else
		{
			// Flipping here lets the second check move it back within this same frame.
			ldirection = 1;
		}
		if (transform.position.x > -12 && ldirection == 1)
		{
			float nextX = transform.position.x - 6 * Time.deltaTime;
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
