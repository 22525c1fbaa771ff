/*
 * Scrolls the shared material's main texture through an X by Y grid of frames over time. The
 * default is 8 frames per second across an 8×1 strip.
 */
using System;
using UnityEngine;

[Serializable]
public class Texture_animation : MonoBehaviour
{
	public int uvAnimationTileX;
	
	public int uvAnimationTileY;
	
	public Single framesPerSecond;
	
	public Texture_animation()
	{
		uvAnimationTileX = 8;
		uvAnimationTileY = 1;
		framesPerSecond = 8f;
	}

	public void Awake()
	{
	}

	public void Update()
	{
		// With 4×2 tiles, index 5 gives column 1 and row 1, for an offset of (0.25, 0) and a scale
		// of (0.25, 0.5).
		int index = (int)(Time.time * framesPerSecond);
		index %= uvAnimationTileX * uvAnimationTileY;
		Vector2 size = new Vector2(1f / uvAnimationTileX, 1f / uvAnimationTileY);
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);
		renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale("_MainTex", size);
	}

	public void Main()
	{
	}
}
