/*
 * Plain serializable record of a position, the time it was created and whether it breaks a line.
 */
using System;
using UnityEngine;

[Serializable]
public class Point
{
	public Single timeCreated;
	
	public Vector3 position;
	
	public bool lineBreak;
	
	public Point()
	{
		timeCreated = 0f;
		lineBreak = false;
	}
}
