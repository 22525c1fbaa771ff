/*
 * Slides this object toward negative z at 30 units per second. Once it passes z -29, or the player
 * clicks, presses Jump or touches while z is below 67, it loads "DummyMenu". Before loading, it
 * picks a loading picture sized for iPad, fourth-gen or older iPhone from GameController's static
 * flags. OnGUI draws that picture while the level loads and then destroys it.
 */
using UnityEngine;

[System.Serializable]
public class IntroScreenLightMover : MonoBehaviour {
	private GameController o_script;
	
	public void Awake() {
		// Needs a scene object named "GameControllerObj" that carries a GameController, or
		// o_script stays null and the next call throws.
		o_script = (GameController) GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		
		o_script.CalibrateAccelerometer();
	}

	
	// Update is called once per frame
	private bool isLoading_gone = false;
	private Texture2D DeviceLoadPic; 
	
	public void Update () {
		
		int fingers = 0;
		
		// Off iPhone, a click or Jump press counts as one finger; on iPhone the live touch count
		// is used.
		if(Application.platform != RuntimePlatform.IPhonePlayer) {
			if(Input.GetMouseButtonDown(0) || Input.GetButtonDown("Jump")) fingers = 1;
		}
		else {
			fingers = iPhoneInput.touchCount;	
		}
		
		
		if(fingers != 0) {
			// Input is ignored until z drops below 67; from z 97 that takes about one second.
			if(this.transform.position.z < 67) {
				DeviceLoadPic = null;
				
				if(GameController.oniPad) {
					DeviceLoadPic = new Texture2D(1024, 768);
					DeviceLoadPic = (Texture2D) Resources.Load("loading_ipad");
				}
				else if(GameController.fourthGen) {
					DeviceLoadPic = new Texture2D(960, 640);
					DeviceLoadPic = (Texture2D) Resources.Load("loading_iphone4");	
				}
				else {
					DeviceLoadPic = new Texture2D(480, 320);
					DeviceLoadPic = (Texture2D) Resources.Load("loading_iphone");	
				}
				
				Application.LoadLevel("DummyMenu");
			}
		}
		
		Vector3 position = this.transform.position;
		// Scaled by frame time, so at 60 fps each frame moves 0.5 units.
		position.z = this.transform.position.z - 30 * Time.deltaTime;
		this.transform.position = position;	
		
		if(this.transform.position.z < -29) {
			
			if(GameController.oniPad) {
				DeviceLoadPic = new Texture2D(1024, 768);
				DeviceLoadPic = (Texture2D) Resources.Load("loading_ipad");
			}
			else if(GameController.fourthGen) {
				DeviceLoadPic = new Texture2D(960, 640);
				DeviceLoadPic = (Texture2D) Resources.Load("loading_iphone4");	
			}
			else {
				DeviceLoadPic = new Texture2D(480, 320);
				DeviceLoadPic = (Texture2D) Resources.Load("loading_iphone");	
			}
			
			Application.LoadLevel("DummyMenu");
		}
		
	}
	
	// Screen Display
	public void OnGUI () {
		// isLoading_gone records that the picture was shown, so it is freed only after loading
		// ends.
		if(Application.isLoadingLevel) {
			
			if(GameController.oniPad) GUI.DrawTexture(new Rect(0, 0, 1024, 768), DeviceLoadPic);
			else if(GameController.fourthGen) GUI.DrawTexture(new Rect(0, 0, 960, 640), DeviceLoadPic);
			else GUI.DrawTexture(new Rect(0,0,480,320), DeviceLoadPic);
			isLoading_gone = true;
		}
		else if(isLoading_gone) {
			Destroy(DeviceLoadPic);
			DeviceLoadPic = null;
		}
	}
}
