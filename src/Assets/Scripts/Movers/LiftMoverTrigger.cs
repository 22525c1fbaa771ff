/*
 * Runs a lift only while the player is inside its trigger volume. It uses the same up-and-down
 * cycle as the collision lift, but at 1.5 units per second, with a 501-frame wait at the top and
 * 151 frames at the bottom.
 */
using UnityEngine;

[System.Serializable]
public class LiftMoverTrigger : MonoBehaviour {

	private bool activated = false;
	private int ldirection = 0;

	private SpecialFollow CameraMono;
	
	private GameObject oplayer;
	private GameObject cam;
	private Rigidbody  rplayer;
	private float heightChange = 6;
	private int stopTimer;
	public Vector3 startingpos;
	public AudioClip ClangSfx;
	
	public float ylimitmin = 0;
	public float ylimitmax = 0;
	private float speedstep = 1.5f;
	
	public void Start(){
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		
		cam = GameObject.Find("Main Camera");
		
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		
		startingpos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}
	
	public void Update () {
		// Leaving the trigger clears activated and freezes the lift where it is; direction and
		// stopTimer are kept, so it resumes mid-cycle on the next entry.
		if(activated == true){
			if(ldirection == 0){
				if ((transform.position.y < ylimitmax)){
	      			float newY = transform.position.y + speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.y = newY;
	      			transform.position = pos;
	   			}
	   			else{
	   				if(stopTimer == 0){
	   					audio.Pause();
	   				}
	   				if(stopTimer == 1){
	   					audio.PlayOneShot(ClangSfx);
	   				}
	   				stopTimer ++;
	   				// The top wait is longer than the bottom one: the count runs past 500 here,
	   				// against 150 on the way down.
	   				if(stopTimer > 500){
	   					stopTimer = 0;
	   					audio.Play();
	   					ldirection = 1;
	   				}
	   			}
			}
			
			if(ldirection == 1){
				if ((transform.position.y > ylimitmin)){
	      			float newY = transform.position.y - speedstep * Time.deltaTime;
	      			Vector3 pos = transform.position;
	      			pos.y = newY;
	      			transform.position = pos;
	   			}
	   			else{
	   				if(stopTimer == 0){
	   					audio.Pause();
	   				}
	   				if(stopTimer == 1){
	   					audio.PlayOneShot(ClangSfx);
	   				}
	   				stopTimer ++;
	   				if(stopTimer > 150){
	   					stopTimer = 0;
	   					audio.Play();
	   					ldirection = 0;
	   				}
	   			}
			}
		}

	}
	
public void OnTriggerEnter(Collider col)
{
    // Entry sets activated and the same player tweaks as the collision lift: angular cap 4, drag
    // 1, angular drag 2, and camera height 6.
    if (col.gameObject == oplayer)
    {
    	activated = true;
    	rplayer.maxAngularVelocity = 4;
    	rplayer.drag = 1;
    	rplayer.angularDrag = 2;
    	SpecialFollow.altezza = heightChange;
    	gameObject.layer = 0;
    }		
}

public void OnTriggerExit(Collider col)
{
    if (col.gameObject == oplayer)
    {
    	// Exit restores layer 10, angular cap 17, drag 0.05, angular drag 0.5 and camera height 3,
    	// and stops the lift.
    	gameObject.layer = 10;
    	rplayer.maxAngularVelocity = 17;
    	rplayer.drag = 0.05f;
    	rplayer.angularDrag = 0.5f;
    	SpecialFollow.altezza = 3;
    	activated = false;
    }		
}





}
