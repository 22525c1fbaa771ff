/*
 * Shows the x and z of RigidController.dir in this object's GUIText, refreshing once every
 * updateInterval seconds rather than every frame; Start disables the script when no GUIText is
 * attached.
 */
using UnityEngine;

[RequireComponent (typeof (GUIText))]
[System.Serializable]
public class scoreGUI : MonoBehaviour {
	public float updateInterval = 0.5f;
	
	public Transform theplayerobj;
	private float accum = 0.0f;
	private int frames = 0;
	private float timeleft;


	
	public void Start()
	{
		if( !guiText )
		{
			print("Score needs a GUIText component!");
			enabled = false;
			return;
		}
		
		timeleft = updateInterval;
	}
	
	public void Update() {
		timeleft -= Time.deltaTime;
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		ThirdPersonStatus status = (ThirdPersonStatus)theplayerobj.GetComponent(typeof(ThirdPersonStatus));

		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f )
		{
			RigidController rcs = (RigidController)GameObject.Find("Player").GetComponent(typeof(RigidController));
			guiText.text = "x: " + RigidController.dir.x + " | z:"  + RigidController.dir.z;

			// Resetting the countdown starts the next interval; with the default 0.5 s the text
			// changes about twice a second.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}

	}
}
