/*
 * Counts frames to zoom the orthographic camera in, then out, and loads "mainscreen" after 1000
 * frames or on a click.
 */
using UnityEngine;

[System.Serializable]
public class LogoScreen : MonoBehaviour {
	private int camerasize = 100;
	private int timecounter = 0;
	private int sizecounter = 0;

	public void Awake() {
		iPhoneSettings.screenCanDarken = false;
	}
	
	public void Update() {
		timecounter = timecounter + 1;
		sizecounter = sizecounter + 1;
		
		if(sizecounter == 3) {
			if(timecounter < 550) 
				camerasize = camerasize - 1;
			else
				camerasize = camerasize + 1;
			
			sizecounter = 0;
		}
		
		// Sizes of 7 or less are skipped, so the camera holds at 8.
		if(camerasize > 7) camera.orthographicSize = camerasize;
		if(timecounter >= 1000) Application.LoadLevel("mainscreen");
		if(Input.GetMouseButtonDown(0)) Application.LoadLevel("mainscreen");
	}
	
}
