/*
 * Keeps its rigidbody kinematic from Start on, and Reset gives it a solid sphere collider. Its
 * visibility and update callbacks are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(UnityEngine.SphereCollider))]
[RequireComponent(typeof(UnityEngine.Rigidbody))]
[AddComponentMenu("Third Person Props/PoliceRigidbody")]
public class PoliceObject : MonoBehaviour
{
	public PoliceObject()
	{
	}

	public void Start()
	{
		// Being kinematic, the body ignores forces and gravity, though it still collides with
		// other bodies.
		rigidbody.isKinematic = true;
	}

	public void Update()
	{
	}

	public void OnBecameVisible()
	{
	}

	public void OnBecameInvisible()
	{
	}

	public void Reset()
	{
		if (collider == null)
		{
			gameObject.AddComponent(typeof(SphereCollider));
		}
		collider.isTrigger = false;
	}

	public void Main()
	{
	}
}
