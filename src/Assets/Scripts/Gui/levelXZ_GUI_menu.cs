using UnityEngine;

[RequireComponent (typeof (GUITexture))]
[System.Serializable]
public class levelXZ_GUI_menu : MonoBehaviour {
	private int ScreenWidth = 480;
	private int ScreenHeight = 320;
	public static Vector3 IphoneAcc = Vector3.zero;
	/// <summary>
	/// Infinity means "no previous sample", so the first Update uses the raw input without lerping
	/// from a stale value.
	/// </summary>
	private float lastX = Mathf.Infinity;
	private float lastZ = Mathf.Infinity;
	private float smooth = 0;
	private GUITexture gui;
	
	private float LowPassKernelWidthInSeconds = 0.1f;
	private float AccelerometerUpdateInterval = 1.0f/60.0f;
 // Describes a low-pass filter, that can be adjusted with one variable.
 // This is the percentage that is determined based off the time between accelerometer reading (aka AccelerometerUpdateInterval),
 // and how "smooth" you want the reading to be (aka LowPassKernelWidthInSeconds). 
 private float LowPassFilterFactor = (1.0f/60.0f) / 0.1f; // AccelerometerUpdateInterval / LowPassKernelWidthInSeconds
 // Smooth the input for a less "twitchy" controller

	private Vector3 lowPassValue = Vector3.zero;

	private GameController o_script;
	private playermenu playerm;
    
    public void Awake() {
    	gui = GetComponent(typeof (GUITexture)) as GUITexture;
    	
    	Rect inset = gui.pixelInset;
    	inset.x = ScreenWidth/2 - inset.width;
		inset.y = 0;
		gui.pixelInset = inset;
	
    	// settings for variables stored in the GameController script
		o_script	 	= (GameController)FindObjectOfType(typeof(GameController));
		// A missing controller is only logged here, but the iPhone branch of Update calls
		// o_script, so that path still needs a GameController in the scene.
		if( !o_script ) {
			Debug.Log("No link to Game Status");
		}
		// stores a list of the things that can be customirably changed by our menu scripts
		playerm = (playermenu)GameObject.Find("Player_tweak").GetComponent(typeof(playermenu));
	}

	public void Start () {
		lowPassValue = iPhoneInput.acceleration; 	// plotting the intial reading, else smoothing gets odd
    	
    	Rect inset = gui.pixelInset;
    	if (GameController.oniPad) {

    		gui.texture = (Texture)Resources.Load("point_ipad");	// using the spotlight / aim point gui
    		inset.width=21;
			inset.height=21;
			gui.pixelInset = inset;
			gui.color = new Color(0.5f, 0.5f, 0.5f, 0.25f); 
		} else if (GameController.fourthGen) {
			gui.texture = (Texture)Resources.Load("point_ipad");	// using the spotlight / aim point gui
			inset.width=21;
			inset.height=21;
			gui.pixelInset = inset;
			gui.color = new Color(0.5f, 0.5f, 0.5f, 0.25f); 
		} else {
			inset.width=11;
			inset.height=11;
			gui.pixelInset = inset;
		}
	}
	
	/// <summary>
	/// Sets the global Physics.gravity.x from tilt on iPhone or from the mouse elsewhere, then
	/// moves the marker. The gravity write affects every rigidbody in the scene.
	/// </summary>
	public void Update () {
	
	// using the acceleration object to make our objects move in its direction..
	
		float MInX;
		float MInZ;
		
		smooth =GameController.Smoothing;			// latency stuff...
	// this is the main "brain" of the mobile control, its what decides if it uses the accelorometry or mousemove due to the detection of the running platform:
	if (Application.platform == RuntimePlatform.IPhonePlayer) {
	
 	// prevents the acceleration from being too harsh.
 		IphoneAcc = iPhoneInput.acceleration;
 		IphoneAcc = LowPassFilterAccelerometer(IphoneAcc);
	 		Vector3 v = o_script.FixAcceleration(IphoneAcc);		// better fitted for smooth take-off and play sensitivity.
		// Both axes are limited to ±0.225. Device x feeds Z, and device y, negated, feeds X.
		MInZ = Mathf.Clamp (v.x, -0.225f, 0.225f);
		MInX = Mathf.Clamp (v.y, -0.225f, 0.225f) * -1;
		float z = MInX * GameController.Sensib; // main control element
		// moving your 3d pointer in one way will mean that it can turn in that direction.
			Vector3 accGravity = Physics.gravity;
			accGravity.x = z;
			// Only x is replaced, so gravity's y and z stay as they were.
			Physics.gravity = accGravity;
	} else {
		// *-1 will be needed for non-iPad platforms:
  		MInX = Input.GetAxis("Mouse X") * -1;
  		MInZ = Input.GetAxis("Mouse Y") * -1;
		// Sensib needs to be divided by 100 / otherwise moving the mouse pointer is to insensitive locally
		Vector3 mouseGravity = Physics.gravity;
		// With Sensib 100 the factor is 1, so gravity.x equals the negated mouse delta.
		mouseGravity.x = MInX * (GameController.Sensib / 100);
		Physics.gravity = mouseGravity;
	}
		// Smoothing applies only to the marker, because gravity was already set above. Mathf.Lerp
		// clamps t to 1, so when smooth * deltaTime reaches 1 there is no smoothing. Example:
		// smooth 5 at 60 fps gives t ≈ 0.083.
		if (smooth > 0 && lastX != Mathf.Infinity) {
 			MInX = Mathf.Lerp(lastX, MInX, smooth * Time.deltaTime);
 		}
 		lastX = MInX;
 		
 		if (smooth > 0 && lastZ != Mathf.Infinity) { 
 			MInZ = Mathf.Lerp(lastZ, MInZ, smooth * Time.deltaTime);
 		}
 		lastZ = MInZ;
 		
 		Rect inset = gui.pixelInset;
		if (GameController.oniPad) {
 			
 			// Example: iPad with MInX at the 0.225 clamp gives x = -8 + 32.4 = 24.4.
 			inset.x = (-8 + ( MInX * 144));
 			inset.y = (-329 + ( MInZ * 144));
		} else if (GameController.fourthGen) {
 			inset.x = (-8 + ( MInX * 128));
 			 			
 			inset.y = (-282 + ( MInZ * 128));
		} else {
 			inset.x = (-8 + ( MInX * 64));
 			inset.y = (-136 + ( MInZ * 64));
			}
		gui.pixelInset = inset;
	}
   		
 	// smooths a whole bunch of small movements into larger ones:
 	public Vector3 LowPassFilterAccelerometer(Vector3 newSample) {
		// The factor is ≈ 0.167, so each call moves a sixth of the way toward the new sample. It
		// is applied per call, not per second, so the smoothing strength depends on frame rate.
		lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
		return lowPassValue;
	}
}
