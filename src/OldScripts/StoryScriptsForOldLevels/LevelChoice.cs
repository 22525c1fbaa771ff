using UnityEngine;

[System.Serializable]
public class LevelChoice : MonoBehaviour {
	public int uvAnimationTileX = 8; //Here you can place the number of columns of your sheet.
	public int uvAnimationTileY = 1; //Here you can place the number of rows of your sheet.
	
	public void Update () 
	{
		int index = 0;
		
		//Size of every tile
		Vector2 size = new Vector2 (1f / uvAnimationTileX, 1f / uvAnimationTileY);
		
		//split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index/ uvAnimationTileX;
		
		//build offset
		//v coordinate is the bottom of the image in opengl so we need to invert
		Vector2 offset = new Vector2 (uIndex * size.x, (1f - size.y) - vIndex * size.y);
		
		// With 8 columns and 1 row, size is (0.125, 1) and tile 0 gets offset (0, 0). This changes
		// sharedMaterial, so every renderer using that material shifts.
		renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
		renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
	}
}
