/*
 * Spins a collectible about y while it is visible. The first collider to enter it that carries a
 * ThirdPersonStatus receives health or time through ApplyPickup. For coins, a bonus GUI object is
 * cloned and shown. The pickup then hides its renderer and destroys itself, along with the clone,
 * once its sound ends. The used flag keeps a second contact from applying it again.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(UnityEngine.SphereCollider))]
[AddComponentMenu("Third Person Props/Pickup")]
public class Pickup : MonoBehaviour
{
	public PickupType pickupType;

	public int amount;

	public AudioClip sound;

	public float soundVolume;

	private GUITexture guitext;

	private ThirdPersonStatus playerStatus;

	private bool used;

	private GameObject guiobj;

	public Pickup()
	{
		pickupType = PickupType.Coin;
		amount = 1;
		soundVolume = 2f;
		used = false;
	}

	public void Awake()
	{
	}

	public void Update()
	{
		transform.Rotate(0, 90 * Time.deltaTime, 0);
	}

	public void OnBecameVisible()
	{
		enabled = true;
	}

	public void OnBecameInvisible()
	{
		enabled = false;
	}

	public bool ApplyPickup(ThirdPersonStatus playerStatus)
	{
		if (pickupType == PickupType.Health)
		{
			playerStatus.AddHealth(amount);
		}
		else if (pickupType == PickupType.Coin)
		{
			GameObject original = null;
			if (pickupType == PickupType.Coin)
			{
				// An amount of 1 picks the _1 bonus graphic, and any other amount, for example 3,
				// picks the _5 one.
				if (amount == 1)
				{
					original = GameObject.Find("GUItimebonus_1");
				}
				else
				{
					original = GameObject.Find("GUItimebonus_5");
				}
				if (!original)
				{
					Debug.Log("fuckoff?");
				}
			}
			if (original)
			{
				// The clone sits at the template's position and rotation. It only appears once its
				// GUITexture is enabled.
				guiobj = (GameObject)Instantiate(original, original.transform.position, original.transform.rotation);
				guitext = (GUITexture)guiobj.GetComponent(typeof(GUITexture));
				guitext.enabled = true;
			}
			playerStatus.GiveTime(amount);
		}
		return true;
	}

	public void OnTriggerEnter(Collider col)
	{
		playerStatus = ((ThirdPersonStatus)col.GetComponent(typeof(ThirdPersonStatus)));
		if (!used)
		{
			if (playerStatus == null)
			{
				return;
			}
			if (!ApplyPickup(playerStatus))
			{
				return;
			}
			// Destruction is delayed by sound.length, so used must be set now to block repeat
			// triggers in the meantime.
			used = true;
			transform.renderer.enabled = false;
			if ((bool)sound)
			{
				AudioSource.PlayClipAtPoint(sound, transform.position, soundVolume);
				UnityEngine.Object.Destroy(guiobj, sound.length);
				UnityEngine.Object.Destroy(gameObject, sound.length);
			}
			else
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public void OnDisable()
	{
	}

	/// <summary>
	/// Unity calls Reset in the editor. It makes sure a collider exists and turns it into a trigger
	/// so that OnTriggerEnter fires.
	/// </summary>
	public void Reset()
	{
		if (collider == null)
		{
			gameObject.AddComponent(typeof(SphereCollider));
		}
		collider.isTrigger = true;
	}

	public void Main()
	{
	}
}
