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
		GameObject gameObject = null;
		gameObject = GameObject.Find("Player");
		Rigidbody rigidbody = (Rigidbody) gameObject.GetComponent(typeof(Rigidbody));
		Collider collider = (Collider) gameObject.GetComponent(typeof(Collider));
		RigidController rigidController = (RigidController) gameObject.GetComponent(typeof(RigidController));
		if (col.collider == collider)
		{
			rigidbody.drag = 1f;
			rigidbody.angularDrag = 2f;
			rigidbody.maxAngularVelocity = 1f;
		}
	}

	public void OnCollisionExit(Collision col)
	{
		GameObject gameObject = null;
		gameObject = GameObject.Find("Player");
		Rigidbody rigidbody = (Rigidbody) gameObject.GetComponent(typeof(Rigidbody));
		Collider collider = (Collider) gameObject.GetComponent(typeof(Collider));
		rigidbody.drag = 0.05f;
		rigidbody.angularDrag = 0.5f;
		rigidbody.maxAngularVelocity = 17f;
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
