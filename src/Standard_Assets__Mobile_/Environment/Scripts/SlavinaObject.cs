/*
 * Makes a ball-shaped physics prop that stays frozen (kinematic) until other code clears that
 * flag. When the object named "Player" collides with it, it pushes the player away and plays two
 * sounds. ThirdPersonStatus.Die later uses the respawnPos recorded here to put a released prop
 * back.
 */
using System;
using UnityEngine;

[AddComponentMenu("Third Person Props/SlavinaObject")]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(SphereCollider))]
[Serializable]
public class SlavinaObject : MonoBehaviour
{
	public Vector3 respawnPos;
	
	public AudioClip impactSound;
	
	public AudioClip alternateSound;
	
	private GameObject oplayer;
	
	private Rigidbody rplayer;
	
	private Vector3 pushforce;
	
	public SlavinaObject()
	{
	}

	public void Start()
	{
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		rigidbody.isKinematic = true;
		rigidbody.maxAngularVelocity = 20f;
		// Recorded once at start. Die moves a released prop to this point plus one unit up.
		respawnPos = transform.position;
	}

	public void OnCollisionEnter(Collision col)
	{
		if (col.gameObject == oplayer)
		{
			// Only the first contact of the collision is used for the push direction.
			ContactPoint contact = col.contacts[0];
			pushforce = contact.normal;
			// The normal is negated and scaled by 5000 before AddForce, so a normal of (0,0,1)
			// gives a force of (0,0,-5000).
			pushforce = -(pushforce * 5000);
			rplayer.AddForce(pushforce);
			audio.PlayOneShot(alternateSound);
			audio.PlayOneShot(impactSound);
		}
	}

	public void OnCollisionExit(Collision col)
	{
	}

	public void Reset()
	{
		// Reset adds a SphereCollider when there is none. It keeps the collider solid so that
		// OnCollisionEnter fires rather than trigger events.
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
