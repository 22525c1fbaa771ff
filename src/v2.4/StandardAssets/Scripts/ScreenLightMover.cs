/*
 * Sweeps this object back and forth along X between -25 and 25 at 5 units per second. ldirection
 * is 0 while moving right and 1 while moving left.
 */
using System;
using UnityEngine;

[Serializable]
public class ScreenLightMover : MonoBehaviour
{
	private int ldirection;
	
	public ScreenLightMover()
	{
		ldirection = 0;
	}

	public void Update()
	{
		// When the right limit is reached, the flag flips to 1 and the second check starts moving
		// left in the same frame.
		if (transform.position.x < 25 && ldirection == 0)
		{
			float newX = transform.position.x + 5 * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.x = newX;
			transform.position = pos;
		}
		else
		{
			ldirection = 1;
		}
		if (transform.position.x > -25 && ldirection == 1)
		{
			float newX = transform.position.x - 5 * Time.deltaTime;
			Vector3 pos = transform.position;
			pos.x = newX;
			transform.position = pos;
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
