/*
 * Trigger pad that scrolls its material through a grid of texture frames. When a collider with a
 * RigidController enters, it plays its sound if one exists and calls SuperSpeed along the pad's
 * forward axis with theForce.
 */
using System;
using UnityEngine;

[AddComponentMenu("Third Person Props/Speed Pad")]
[RequireComponent(typeof(SphereCollider))]
[Serializable]
public class Speedpad : MonoBehaviour
{
	public Single theForce;
	
	public int uvAnimationTileX;
	
	public int uvAnimationTileY;
	
	public Single framesPerSecond;
	
	public Speedpad()
	{
		theForce = 5f;
		uvAnimationTileX = 8;
		uvAnimationTileY = 1;
		framesPerSecond = 10;
	}

	public void Awake()
	{
	}

	public void Update()
	{
		// The frame index wraps over the tile count. With 8×1 tiles at 10 fps, time 2.35 s gives
		// 23, and 23 % 8 = 7, so the offset is (0.875, 0).
		int index = (int)(Time.time * framesPerSecond);
		index %= uvAnimationTileX * uvAnimationTileY;
		Vector2 size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		// V is counted down from the top of the texture, hence 1 minus one tile height minus the
		// row offset.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		// sharedMaterial is changed, so every renderer using this material scrolls in step.
		renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale("_MainTex", size);
	}

	public void OnTriggerEnter(Collider col)
	{
		RigidController pc = null;
		pc = (RigidController)col.GetComponent(typeof(RigidController));
		if (pc != null)
		{
			if (audio)
			{
				audio.Play();
			}
			pc.SuperSpeed(transform.forward, theForce);
		}
	}

	public void OnTriggerExit(Collider col)
	{
	}

	/// <summary>
	/// Adds a BoxCollider when there is no collider, then makes the existing collider a trigger so
	/// OnTriggerEnter fires.
	/// </summary>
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
