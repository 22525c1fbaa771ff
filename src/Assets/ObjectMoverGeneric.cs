/*
 * Each frame slides the object back and forth along world z, not x, at speedstep units per second
 * between xlimitmin and xlimitmax. The private ldirection flag holds the heading between frames.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ObjectMover2 : MonoBehaviour
{
	private int ldirection;

	public int xlimitmin;

	public int xlimitmax;

	public int speedstep;

	public ObjectMover2()
	{
		// These are the defaults of -24, 24 and 10. The public fields are serialized, so values
		// set in the inspector replace them.
		ldirection = 0;
		xlimitmin = -24;
		xlimitmax = 24;
		speedstep = 10;
	}

	public void Update()
	{
		if (transform.position.z < xlimitmax && ldirection == 0)
		{
			float nextZ = transform.position.z + speedstep * Time.deltaTime;
			Vector3 position = transform.position;
			position.z = nextZ;
			transform.position = position;
		}
		else
		{
			// The object can pass the limit by up to one frame's step before it turns.
			ldirection = 1;
		}
		if (transform.position.z > xlimitmin && ldirection == 1)
		{
			float nextZ = transform.position.z - speedstep * Time.deltaTime;
			Vector3 position = transform.position;
			position.z = nextZ;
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
