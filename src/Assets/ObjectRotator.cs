/*
 * Spins the object about its z axis at 90 degrees per second, and only while its renderer is
 * visible to a camera.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ObjectRotator : MonoBehaviour
{
	public ObjectRotator()
	{
	}

	public void Update()
	{
		transform.Rotate(0, 0, 90 * Time.deltaTime);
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
