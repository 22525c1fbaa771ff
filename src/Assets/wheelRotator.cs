/*
 * Turns its object 15 degrees per second about the vertical axis, opposite to effects, and only
 * while visibility callbacks keep it enabled. While the object named Player touches it, Player's
 * Rigidbody gets drag 1, angular drag 2 and an angular velocity cap of 1. Whenever a collision
 * with this object ends, these go back to 0.05, 0.5 and 17.
 */
using System;
using UnityEngine;

[Serializable]
public class wheelRotator : MonoBehaviour
{
	public void Update()
	{
		transform.Rotate(0, 15 * Time.deltaTime, 0);
	}

	public void OnCollisionStay(Collision col)
	{
		GameObject player = null;
		player = GameObject.Find("Player");
		Rigidbody playerBody = (Rigidbody) player.GetComponent(typeof(Rigidbody));
		Collider playerCollider = (Collider) player.GetComponent(typeof(Collider));
		RigidController rigidController = (RigidController) player.GetComponent(typeof(RigidController));
		if (col.collider == playerCollider)
		{
			playerBody.drag = 1f;
			playerBody.angularDrag = 2f;
			playerBody.maxAngularVelocity = 1f;
		}
	}

	public void OnCollisionExit(Collision col)
	{
		GameObject player = null;
		player = GameObject.Find("Player");
		Rigidbody playerBody = (Rigidbody) player.GetComponent(typeof(Rigidbody));
		Collider playerCollider = (Collider) player.GetComponent(typeof(Collider));
		playerBody.drag = 0.05f;
		playerBody.angularDrag = 0.5f;
		playerBody.maxAngularVelocity = 17f;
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
