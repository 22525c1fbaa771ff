using UnityEngine;

[System.Serializable]
public class boostani : MonoBehaviour { 
		public int uvAnimationTileX = 8;
        public int uvAnimationTileY = 1;
        public float framesPerSecond = 8.0f;
		
	    private GameController o_script;

	public void Awake() {
		o_script = GetComponent<GameController>();
	}

	    public void  Update (){
	    	int index;
        
        // Integer division, so the capacity must be at least 100; below that percentage is 0 and
        // the division further down throws. Example: 200 gives 6.
        int percentage = 3 * (GameController.hTankCapacity / 100); // 3% of the tank capacity
        int CapacityLiters = GameController.hTankCapacity;	// capacity in liters

        // Any other capacity leaves the material with its previous colour.
        if (CapacityLiters == 100) {
        	renderer.sharedMaterial.color = new Color(0.3f,0.588f,0.9f); // blue bar, 100 liters
        } else if (CapacityLiters == 200) {
        	renderer.sharedMaterial.color = new Color(1.0f,0.588f,0.1f); // orange bar, 200 liters
        } else if (CapacityLiters == 500) {
        	renderer.sharedMaterial.color = new Color(1.0f,0.31f,0.05f); // red bar, 500 liters
        } else if (CapacityLiters == 1000) {
        	renderer.sharedMaterial.color = new Color(0.62f,0.0f,0.0f);
        }       	

        if (GameController.HydrogenLeft > 0) { // appears only if the plane has hydrogen left!
        	// Below 9% of capacity the fixed warning frame 30 is shown, and an empty tank shows
        	// frame 31.
        	if ( GameController.HydrogenLeft < (9*(GameController.hTankCapacity / 100)) ) { // if hydrogen is below 9% - warning
	        	index = 30;
	        } else {
	        	// Example: capacity 200 with 120 left gives 33 - 20 = 13; a full tank gives 0.
	        	index = 33 - (GameController.HydrogenLeft / percentage);
	        }
	    } else { // no hydrogen left
	    	index =   31;    // this points to the empty uvRect.
	    }   
        
		    // repeat when exhausting all frames
	        index =   index %  (uvAnimationTileY *uvAnimationTileX);
			
		    // Size of every tile
	        Vector2  size =  new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
			
			// split into horizontal and vertical index
		    int uIndex = index % uvAnimationTileX;
		    int vIndex = index / uvAnimationTileX;
			
			// build offset
			// v coordinate is the bottom of the image in opengl so we need to invert.
		    Vector2 offset = new Vector2 (uIndex * size.x, (1.0f - size.y) - vIndex * size.y);
			
			// Colour and offset go to the shared material, so every object using it shows the same
			// gauge.
			renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
			renderer.sharedMaterial.SetTextureScale  ("_MainTex", size);
        }
}
