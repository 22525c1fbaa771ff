/*
 * Plays a sprite-sheet animation on the shared material and keeps this object half a unit above
 * the Player object, spinning it around the vertical axis.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Third Person Props/Birds")]
public class drunkbirds : MonoBehaviour {
    public int uvAnimationTileX = 2; //Here you can place the number of columns
	public int uvAnimationTileY = 2; //Here you can place the number of rows 
	public float framesPerSecond = 4.0f; //Set the speed of the animation
	 private int cycles = 500;
	private GameObject pl;
	
	public void Awake () {
pl = GameObject.Find("Player");
}

public void Update() {
int theFrame;
theFrame = (int)(Time.time * framesPerSecond);
// With 2x2 tiles at 4 fps and Time.time 1.3, the frame is 5, and 5 % 4 gives frame 1.
theFrame = theFrame % (uvAnimationTileX*uvAnimationTileY);

Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY); 
int u = theFrame % uvAnimationTileX;
int v = theFrame / uvAnimationTileX; 
// Frame 1 gives u=1, v=0, so the offset is (0.5, 0.5). Rows are counted down from the top because
// UV y starts at the bottom.
Vector2 offset = new Vector2 (u * size.x, 1.0f - size.y - v * size.y);
// This changes the shared material, so every renderer using it shows the same frame.
renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
cycles--;
Vector3 position = transform.position;
position.x = pl.transform.position.x;
position.y = pl.transform.position.y+0.5f;
position.z = pl.transform.position.z;
transform.position = position;
// Turns -180 degrees per second, so it makes one half turn each second.
transform.Rotate(0, -180*Time.deltaTime, 0);
}

public void Main () {}
}
