using UnityEngine;

	[System.Serializable]
	public class checkpoint_animation : MonoBehaviour {
	 public int uvAnimationTileX = 4; //Here you can place the number of columns
	 public int uvAnimationTileY = 16; //Here you can place the number of rows 
	 public float framesPerSecond = 24.0f; //Set the speed of the animation
     public static float TheTime;
      
     public void Start(){
     // TheTime is static and shared by every instance, and each active instance adds deltaTime to
     // it in Update.
     TheTime = 0f;
     }
     public void Awake(){
     TheTime = 0f;
     }
     public void Update(){
     int theFrame;
     TheTime +=Time.deltaTime;
    theFrame = (int)(TheTime * framesPerSecond);
	theFrame = theFrame % (uvAnimationTileX*uvAnimationTileY);
	Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY); 
	int u = theFrame % uvAnimationTileX;
	int v = theFrame / uvAnimationTileX; 
	// The object turns off on the last tile: 4x16 = 64 tiles at 24 fps reach frame 63 at about
	// 2.63 s.
	if((int)(TheTime * framesPerSecond) >= uvAnimationTileX*uvAnimationTileY - 1)
	gameObject.active=false;
	Vector2 offset = new Vector2 (u * size.x, 1.0f - size.y - v * size.y);
	renderer.sharedMaterial.SetTextureOffset ("_MainTex", offset);
	renderer.sharedMaterial.SetTextureScale ("_MainTex", size);
    }
	
	public void Main () {}
	}
