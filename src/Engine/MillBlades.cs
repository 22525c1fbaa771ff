/*
 * Moves a platform along world X when movaxis is 0, or along Z for any other value, while the
 * player is in contact with it. Collision enter and exit toggle activated, and Update moves the
 * platform only while that flag is set. Inside the range limitmin to limitmax, each frame adds the
 * matching component of the static RigidController.dir times speedstep per second. Once outside
 * the range, the platform is only nudged back, by 0.05 per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class LiftMoverZXtrigger : MonoBehaviour
{
    private bool activated;

    // The Camera Follow Script
    private SpecialFollow CameraMono;
    private GameObject oplayer;
    private RigidController ocplayer;
    private GameObject cam;
    private Rigidbody rplayer;
    private float heightChange;

    public int movaxis;
    public Vector3 startingpos;
    public float limitmin;
    public float limitmax;
    public float speedstep;

    public LiftMoverZXtrigger()
    {
       activated = false;
       heightChange = 5;

       movaxis=0;
       limitmin=0f;
       limitmax=0f;
       speedstep = 10;
    }

    // Use this for initialization
    public void Start()
    {
       oplayer = GameObject.Find("Player");
       ocplayer = (RigidController)oplayer.GetComponent(typeof(RigidController));
       rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
       cam = GameObject.Find("Main Camera");
       CameraMono = (SpecialFollow)this.GetComponent(typeof(SpecialFollow));
       startingpos = new Vector3(this.transform.position.x,this.transform.position.y,	this.transform.position.z);
    }

    public void Awake ()
    {
    
    }

    public void Update ()
    {
       if(activated==true)
       {
       	if(movaxis==0)
	{
       	 // The range test is written as "not below and not above", so a position exactly on a
       	 // limit counts as inside. The early return skips the correction below.
       	 if(!(this.transform.position.x<limitmin) && !(this.transform.position.x>limitmax))
       	 {
       		Vector3 pos = this.transform.position;
       		pos.x += RigidController.dir.x * speedstep * Time.deltaTime;
       		this.transform.position = pos;
       		return;
       	 }

		// Recovery step, not scaled by deltaTime. For example, with limits 0 and 10, a position of
		// 10.01 gets no input movement that frame and drops to 9.96, so input moves it again on
		// the next frame.
		if(this.transform.position.x<limitmin)
		{
		 Vector3 pos = this.transform.position;
		 pos.x += (0.05f);
		 this.transform.position = pos;
		}
		if(this.transform.position.x>limitmax)
		{
		 Vector3 pos = this.transform.position;
		 pos.x -= (0.05f);
		 this.transform.position = pos;
		}
	}
	else
	{
	  // Same logic on Z. The one pair limitmin and limitmax serves whichever axis is selected.
	  if(!(this.transform.position.z<limitmin) && !(this.transform.position.z>limitmax))
	  {
       		Vector3 pos = this.transform.position;
       		pos.z += RigidController.dir.z * speedstep * Time.deltaTime;
       		this.transform.position = pos;
       		return;
	  }

		if(this.transform.position.z<limitmin)
		{
		 Vector3 pos = this.transform.position;
		 pos.z += (0.05f);
		 this.transform.position = pos;
		}
		if(this.transform.position.z>limitmax)
		{
		 Vector3 pos = this.transform.position;
		 pos.z -= (0.05f);
		 this.transform.position = pos;
		}
	}
       }
    }

    /// <summary>
    /// Activation follows physical contact with the player found in Start; contact from any other
    /// object is ignored.
    /// </summary>
    public void OnCollisionEnter(Collision col)
    {
       if(col.gameObject==oplayer)
           activated = true;
    }

    public void OnCollisionExit(Collision col)
    {
       if(col.gameObject==oplayer)
       	   activated = false;
    }

    public void Main ()
    {
    
    }
}
