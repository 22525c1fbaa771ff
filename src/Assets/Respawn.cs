/*
 * Checkpoints that share the static currentRespawn. Every Start resets it to initialRespawn, and
 * only that instance activates itself. When the collider of the object named "Player" enters a
 * checkpoint that is not current, the checkpoint shows the GUIFcheckpoint object, deactivates the
 * previous checkpoint, becomes current, and sets each DangerTrigger's elapsedTime to 500.
 */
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
			// Only checkpoints other than the initial one draw this editor icon.
			Gizmos.DrawIcon(transform.position, "griglia");
		}
	}

	public void Awake()
	{
		guiObj = GameObject.Find("GUIFcheckpoint");
		if (this != initialRespawn)
		{
			// Checkpoints other than the initial one start with texture offset (1,1) on the
			// spawnCheckVisual child. SetActive moves it to (1,0.5).
			Transform child = transform.Find("spawnCheckVisual");
			Vector2 mainTextureOffset = new Vector2(1f, 1f);
			child.renderer.material.SetTextureOffset("_MainTex", mainTextureOffset);
		}
	}

	public void Start()
	{
		emitterActive = (ParticleEmitter)transform.GetComponent(typeof(ParticleEmitter));
		// Every instance writes the same value, so the order in which they start does not matter.
		currentRespawn = initialRespawn;
		if (currentRespawn == this)
		{
			SetActive();
		}
	}

	public void OnTriggerEnter(Collider whopassed)
	{
		GameObject player = null;
		Collider playerCollider = null;
		player = GameObject.Find("Player");
		playerCollider = (Collider)player.GetComponent(typeof(Collider));
		// Re-entering the current checkpoint does nothing.
		if (!(currentRespawn == this))
		{
			if (whopassed == playerCollider)
			{
				guiObj.active = true;
				guiObj.renderer.enabled = true;
				checkpoint_animation checkpoint_animation = (checkpoint_animation)guiObj.GetComponent(typeof(checkpoint_animation));
				checkpoint_animation.TheTime = 0f;
				// The previous checkpoint is deactivated before currentRespawn is reassigned,
				// since afterwards it could no longer be reached.
				currentRespawn.SetInactive();
				if ((bool)SFXRespawnActivate)
				{
					AudioSource.PlayClipAtPoint(SFXRespawnActivate, transform.position, SFXVolume);
				}
				currentRespawn = this;
				SetActive();
				UnityEngine.Object[] dangerTriggers = UnityEngine.Object.FindObjectsOfType(typeof(DangerTrigger));
				int i = 0;
				int count = dangerTriggers.Length;
				// Loops over every DangerTrigger in the scene.
				for (; i < count; i = checked(i + 1))
				{
					((DangerTrigger)dangerTriggers[i]).elapsedTime = 500;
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
		// Audio stops even on the initial checkpoint, although SetActive only plays audio on the
		// others.
		audio.Stop();
	}

	public void Main()
	{
	}
}
