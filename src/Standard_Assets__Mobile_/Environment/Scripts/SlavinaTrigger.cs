/*
 * Box trigger that releases the linked SlavinaObj body when the object named "Player" enters. It
 * makes the body non-kinematic, nudges it up with a small force and starts both this object's and
 * the body's audio.
 */
using System;
using UnityEngine;

[AddComponentMenu("Third Person Props/SlavinaTrigger")]
[RequireComponent(typeof(BoxCollider))]
[Serializable]
public class SlavinaTrigger : MonoBehaviour
{
	public Transform SlavinaObj;
	
	public SlavinaTrigger()
	{
	}

	public void OnTriggerEnter(Collider col)
	{
		GameObject player = null;
		player = GameObject.Find("Player");
		// While the body is non-kinematic, further entries do nothing until something sets it
		// kinematic again.
		if (col.gameObject == player && SlavinaObj.rigidbody.isKinematic)
		{
			SlavinaObj.rigidbody.isKinematic = false;
			SlavinaObj.rigidbody.AddForce(0, 10, 0);
			audio.Play();
			SlavinaObj.audio.Play();
		}
	}

	public void Reset()
	{
		if (collider == null)
		{
			gameObject.AddComponent(typeof(BoxCollider));
		}
		collider.isTrigger = true;
	}

	public void Main()
	{
	}
}
