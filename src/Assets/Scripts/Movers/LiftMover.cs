/*
 * Moves a platform up and down between ylimitmin and ylimitmax at 0.5 units per second and pauses
 * 151 frames at each end with a clang. While the player touches it, the player's rigidbody turns
 * slower and heavier and the camera height static is raised.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(BoxCollider))]
public class LiftMover : MonoBehaviour {

	private int ldirection = 0;

	private SpecialFollow CameraMono;
	
	private GameObject oplayer;
	private GameObject cam;
	private Rigidbody  rplayer;
	private float heightChange = 7;
	private int stopTimer;
	public AudioClip ClangSfx;
	
	public float ylimitmin = 0;
	public float ylimitmax = 0;
	private float speedstep = 0.5f;
	
	public void Start(){
		oplayer = GameObject.Find("Player");
		rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
		
		cam = GameObject.Find("Main Camera");
		
		CameraMono = (SpecialFollow)GetComponent(typeof(SpecialFollow));
		
	}
	
	public void Update () {
		if(ldirection == 0){
			if ((transform.position.y < ylimitmax)){
      			float newY = transform.position.y + speedstep * Time.deltaTime;
      			Vector3 pos = transform.position;
      			pos.y = newY;
      			transform.position = pos;
   			}
   			else{
   				// stopTimer counts frames at the end: count 0 pauses the looping audio, count 1
   				// plays the clang once, and past 150 the loop resumes and the direction flips.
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
   					ldirection = 1;
   				}
   			}
		}
		
		// Being a separate if, not else-if, the downward branch runs in the same frame the
		// direction flips to 1.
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
	
public void OnCollisionStay(Collision col)
{
    // While touching, the player's angular speed cap drops to 4, drag rises to 1 and angular drag
    // to 2, and camera height becomes 7.
    if (col.gameObject == oplayer)
    {
    	rplayer.maxAngularVelocity = 4;
    	rplayer.drag = 1;
    	rplayer.angularDrag = 2;
    	SpecialFollow.altezza = heightChange;
    	gameObject.layer = 0;
    }		
}

public void OnCollisionExit(Collision col)
{
    if (col.gameObject == oplayer)
    {
    	// Exit restores layer 10, angular cap 17, drag 0.05, angular drag 0.5 and camera height 3.
    	gameObject.layer = 10;
    	rplayer.maxAngularVelocity = 17;
    	rplayer.drag = 0.05f;
    	rplayer.angularDrag = 0.5f;
    	SpecialFollow.altezza = 3;
    }		
}





}
