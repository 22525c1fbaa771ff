using UnityEngine;
[System.Serializable]
[ExecuteInEditMode]
public class TextAnim : MonoBehaviour { 
		public int uvAnimationTileX = 8;	//Here you can place the number of columns of your sheet
        public int uvAnimationTileY = 1;	//Here you can place the number of rows of your sheet
        public float framesPerSecond = 8.0f;	//Here you can adjust the speed of the animation
       
	    // steps through the frames of the sheet over time
	    public void  Update (){
	    	// Calculate index
		    int index =   (int)( Time.time *  framesPerSecond);		
		    // repeat when exhausting all frames
	        index =   index %  (uvAnimationTileY *uvAnimationTileX);
			
		    // Size of every tile
	        Vector2  size =  new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
			
			// split into horizontal and vertical index
		    int uIndex = index % uvAnimationTileX;
		    // Both tile counts must be at least 1, or the modulo above divides by zero. Example:
		    // 8x1 at time 1.5 s and 8 fps gives index 12 % 8 = 4, so the offset is (0.5, 0).
		    int vIndex = index / uvAnimationTileX;
			
			// build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
		    Vector2  offset =  new Vector2 (uIndex * size.x, (1.0f - size.y) -  vIndex *  size.y);
	            	
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			renderer.sharedMaterial.SetTextureScale  ("_MainTex", size);
        }
}
