/*
 * Draws a small marker whose screen position follows the static RigidController.dir vector. Start
 * sizes and places the marker for one of three device layouts chosen from GameController flags.
 * LateUpdate then offsets it every frame from a per-layout centre, scaled by dir.
 */
using UnityEngine;

[RequireComponent (typeof (GUITexture))]
[System.Serializable]
public class levelXZGUI : MonoBehaviour {
	private GameObject theplayer;
	private RigidController rctrl;
	private GameController o_script;
	private GUITexture gui;
	
	public void Start () {
		o_script = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		theplayer = GameObject.Find("Player");
		rctrl = (RigidController)theplayer.GetComponent(typeof(RigidController)); 

		gui = GetComponent(typeof (GUITexture)) as GUITexture;
		Rect inset = gui.pixelInset;
		// iPad is checked before fourthGen, so if both flags are set the iPad layout wins.
		if (GameController.oniPad) {
			inset.width=21;
			inset.height=21;
			inset.x=443;	//right
			inset.y=312;	//up
		} else if (GameController.fourthGen) {
			inset.width=21;
			inset.height=21;
			inset.x=409;
			inset.y=280;
		} else {
			inset.width=11;
			inset.height=11;
			inset.x=209;
			inset.y=132;
		}
		gui.pixelInset = inset;
	}
	
	/// <summary>
	/// LateUpdate runs after every Update in the frame, so any change made to dir during this
	/// frame's Update calls is already visible here.
	/// </summary>
	public void LateUpdate () {
		Rect inset = gui.pixelInset;

		// With inverted controls the axes swap: x follows dir.z and y follows dir.x negated, so
		// dir.x = 0.5 on the small layout gives y = 132 - 32 = 100.
		if ( RigidController.InvertControls ) {
			if (GameController.oniPad) {
				inset.x = (446 + ( RigidController.dir.z * 144) );
	        		inset.y = (312 - ( RigidController.dir.x * 144));
		} else if (GameController.fourthGen) {
				inset.x = (417 + ( RigidController.dir.z * 128) );
	        		inset.y = (270 - ( RigidController.dir.x * 128));
			} else {
				inset.x = (209 + ( RigidController.dir.z * 64) );		// small
	        		inset.y = (132 - ( RigidController.dir.x * 64));
			}
		} else {
			// Here x follows dir.x and y follows dir.z, at 144, 128 or 64 pixels per unit; iPad
			// dir.x = 0.5 gives x = 446 + 72 = 518.
			if (GameController.oniPad) {
				inset.x = (446 + ( RigidController.dir.x * 144) );
	        	inset.y = (312 + ( RigidController.dir.z * 144));
		} else if (GameController.fourthGen) {
				inset.x = (417 + ( RigidController.dir.x * 128) );
	        	inset.y = (270 + ( RigidController.dir.z * 128));
			} else {
				inset.x = (209 + ( RigidController.dir.x * 64) );
	        	inset.y = (132 + ( RigidController.dir.z * 64));
			}
	    }
		gui.pixelInset = inset;
	}
}
