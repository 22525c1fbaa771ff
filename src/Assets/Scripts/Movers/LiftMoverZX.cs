/*
 * Slides a platform back and forth along world X or Z, chosen by movaxis, between limitmin and
 * limitmax at 0.5 units per second, reversing at each end with no pause. While the player touches
 * it, the player's drag rises and the camera height static is set.
 */
using UnityEngine;

[System.Serializable]
public class LiftMoverZX : MonoBehaviour {

	private int ldirection = 0;

	private SpecialFollow CameraMono;
	
	private GameObject oplayer;
	private GameObject cam;
	private Rigidbody  rplayer;
	private float heightChange = 5;
	
	public int movaxis = 0; // can be X OR Z: 0 = X, 1 = Z
	public float limitmin = 0;
	public float limitmax = 0;
	private float speedstep = 0.5f;
	
	public void Start(){
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		
		cam = GameObject.Find("Main Camera");
		
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		
	}
	
	public void Update () {
	
		// Any movaxis other than 0 selects Z.
		if(movaxis == 0){ //moves on X axis
			if(ldirection == 0){
				// Reaching limitmax flips to direction 1, and the following if moves back in that
				// same frame; at 60 fps each step is about 0.0083 units. With equal limits and the
				// platform sitting on them, both checks fail and it stays put.
				if ((transform.position.x < limitmax)){
	      			float newX = transform.position.x + speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.x = newX;
	      			transform.position = pos;
	   			}
	   			else ldirection = 1;
			}
			
			if(ldirection == 1){
				if ((transform.position.x > limitmin)){
	      			float newX = transform.position.x - speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.x = newX;
	      			transform.position = pos;
	   			}
	   			else ldirection = 0;
			}
		}
		else{ //moves on Z axis
			if(ldirection == 0){
				if ((transform.position.z < limitmax)){
	      			float newZ = transform.position.z + speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.z = newZ;
	      			transform.position = pos;
	   			}
	   			else ldirection = 1;
			}
			
			if(ldirection == 1){
				if ((transform.position.z > limitmin)){
	      			float newZ = transform.position.z - speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.z = newZ;
	      			transform.position = pos;
	   			}
	   			else ldirection = 0;
			}
		}
		

	}
	
/// <summary>
/// Unlike the vertical lifts, this leaves maxAngularVelocity and the layer alone, only setting drag
/// 1, angular drag 2 and camera height 5.
/// </summary>
public void OnCollisionStay(Collision col)
{
    if (col.gameObject == oplayer)
    {

    	rplayer.drag = 1;
    	rplayer.angularDrag = 2;
    	SpecialFollow.altezza = heightChange;
    }		
}

public void OnCollisionExit(Collision col)
{
    // Exit restores drag 0.05, angular drag 0.5 and camera height 3.
    if (col.gameObject == oplayer)
    {
    	rplayer.drag = 0.05f;
    	rplayer.angularDrag = 0.5f;
    	SpecialFollow.altezza = 3;
    }		
}





}
