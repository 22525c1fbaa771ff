/*
 * While thePula's body is non-kinematic, keeps this object 0.33 units above thePula and spins it
 * about Y at 500 degrees per second. Die snaps it back in the same way.
 */
using System;
using UnityEngine;

[Serializable]
public class SirenaRotator : MonoBehaviour
{
	public Transform thePula;
	
	public SirenaRotator()
	{
	}

	public void Update()
	{
		if (!thePula.rigidbody.isKinematic)
		{
			float newX = thePula.position.x;
			Vector3 pos = transform.position;
			pos.x = newX;
			transform.position = pos;
			float newY = thePula.position.y + .33f;
			pos = transform.position;
			pos.y = newY;
			transform.position = pos;
			float newZ = thePula.position.z;
			pos = transform.position;
			pos.z = newZ;
			transform.position = pos;
			transform.Rotate(0, 500 * Time.deltaTime, 0);
		}
	}

	public void Main()
	{
	}
}
