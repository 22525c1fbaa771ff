/*
 * Yaws the object at degreesTime degrees per second, 30 by default. Update is disabled while its
 * renderer is out of every camera's view.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ObjectRotatorSlow : MonoBehaviour
{
	public int degreesTime;

	public ObjectRotatorSlow()
	{
		degreesTime = 30;
	}

	public void Update()
	{
		transform.Rotate(0, degreesTime * Time.deltaTime, 0);
	}

	public void OnBecameVisible()
	{
		enabled = true;
	}

	public void OnBecameInvisible()
	{
		enabled = false;
	}

	public void Main()
	{
	}
}
