using System;
using UnityEngine;

[System.Serializable]
public class Respawn : MonoBehaviour
{
	public Respawn initialRespawn;

	public AudioClip SFXPlayerRespawn;

	public AudioClip SFXRespawnActivate;

	private GameObject guiObj;

	public float SFXVolume;

	private ParticleEmitter emitterActive;

	private Light respawnLight;

	public static Respawn currentRespawn;

	public Respawn()
	{
	}

	public void OnDrawGizmos()
	{
		if (this != initialRespawn)
		{
			Gizmos.DrawIcon(transform.position, "griglia");
		}
	}

	public void Awake()
	{
		guiObj = GameObject.Find("GUIFcheckpoint");
		if (this != initialRespawn)
		{
			Transform child = transform.Find("spawnCheckVisual");
			Vector2 mainTextureOffset = new Vector2(1f, 1f);
			child.renderer.material.SetTextureOffset("_MainTex", mainTextureOffset);
		}
	}

	public void Start()
	{
		Respawn respawn = this;
		emitterActive = (ParticleEmitter)transform.GetComponent(typeof(ParticleEmitter));
		currentRespawn = initialRespawn;
		if (currentRespawn == this)
		{
			respawn.SetActive();
		}
	}

	public void OnTriggerEnter(Collider whopassed)
	{
		Respawn respawn = this;
		GameObject gameObject = null;
		Collider collider = null;
		gameObject = GameObject.Find("Player");
		collider = (Collider)gameObject.GetComponent(typeof(Collider));
		if (!(currentRespawn == this))
		{
			if (whopassed == collider)
			{
				guiObj.active = true;
				guiObj.renderer.enabled = true;
				checkpoint_animation checkpoint_animation = (checkpoint_animation)guiObj.GetComponent(typeof(checkpoint_animation));
				checkpoint_animation.TheTime = 0f;
				currentRespawn.SetInactive();
				if ((bool)SFXRespawnActivate)
				{
					AudioSource.PlayClipAtPoint(SFXRespawnActivate, transform.position, SFXVolume);
				}
				currentRespawn = this;
				respawn.SetActive();
				UnityEngine.Object[] array = UnityEngine.Object.FindObjectsOfType(typeof(DangerTrigger));
				int num = 0;
				UnityEngine.Object[] array2 = array;
				int num2 = array2.Length;
				for (; num < num2; num = (int)checked(num + 1))
				{
					((DangerTrigger)array2[num]).elapsedTime = 500;
				}
			}
		}
	}

	public void SetActive()
	{
		if (this != initialRespawn)
		{
			emitterActive.emit = true;
			audio.Play();
			Transform child = transform.Find("spawnCheckVisual");
			Vector2 mainTextureOffset = new Vector2(1f, 0.5f);
			child.renderer.material.SetTextureOffset("_MainTex", mainTextureOffset);
		}
	}

	public void SetInactive()
	{
		if (this != initialRespawn)
		{
			emitterActive.emit = false;
		}
		audio.Stop();
	}

	public void Main()
	{
	}
}
