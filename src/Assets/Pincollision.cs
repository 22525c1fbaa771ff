/*
 * On any physical collision, plays a sound and makes the rigidbody non-kinematic so physics moves
 * it. When an object carrying a ThirdPersonStatus enters its trigger, it plays the sound once,
 * unless a DroppableMover on the same object is enabled.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(UnityEngine.BoxCollider))]
[AddComponentMenu("Third Person Props/Pin Collision")]
public class Pincollision : MonoBehaviour
{
	public AudioClip sound;

	public float soundVolume;

	private bool used;

	private DroppableMover mover;

	public Pincollision()
	{
		soundVolume = 1f;
		used = false;
	}

	public void Start()
	{
		// The mover may be absent, and the check on it in OnTriggerEnter allows for that.
		mover = (DroppableMover)GetComponent(typeof(DroppableMover));
	}

	public void OnCollisionEnter()
	{
		if ((bool)sound)
		{
			AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
		}
		Rigidbody rigidbody = (Rigidbody)gameObject.GetComponent(typeof(Rigidbody));
		rigidbody.isKinematic = false;
	}

	public void OnTriggerEnter(Collider col)
	{
		// While the mover is enabled, trigger contacts are ignored without setting used, so a
		// later contact can still count.
		if ((bool)mover && mover.enabled)
		{
			return;
		}
		ThirdPersonStatus thirdPersonStatus = (ThirdPersonStatus)col.GetComponent(typeof(ThirdPersonStatus));
		if (!used)
		{
			if (thirdPersonStatus == null)
			{
				return;
			}
			used = true;
			if ((bool)sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
			}
		}
	}

	public void Reset()
	{
		if (collider == null)
		{
			gameObject.AddComponent(typeof(BoxCollider));
		}
		// The collider stays solid so that OnCollisionEnter receives physical contacts.
		collider.isTrigger = false;
	}

	public void Main()
	{
	}
}
