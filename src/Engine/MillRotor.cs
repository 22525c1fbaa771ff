/*
 * Rotates the object around Y at rotationspeed degrees per second. While the player touches it,
 * the player's rigidbody is slowed and SpecialFollow.altezza is set to heightChange; on exit,
 * fixed defaults are written back. When the renderer becomes visible or invisible, the component
 * enables or disables itself and switches emission of the first ParticleEmitter found under it.
 * Both rotation and particles therefore stop off screen.
 */
using System;
using UnityEngine;

[Serializable]
public class MillRotor : MonoBehaviour
{
    public int rotationspeed;

    // The Camera Follow Script
    private SpecialFollow CameraMono;
    private GameObject oplayer;
    private GameObject cam;
    private Rigidbody rplayer;
    private float heightChange;

    public MillRotor()
    {
       rotationspeed = 15;
       heightChange = 6;
    }

    // Use this for initialization
    public void Start ()
    {
       oplayer = GameObject.Find("Player");
       rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
       CameraMono = (SpecialFollow) this.GetComponent(typeof(SpecialFollow));
    }

    public void Update ()
    {
//***ROTATION***
       this.transform.Rotate(0,rotationspeed * Time.deltaTime,0);
    }

    public void OnCollisionStay(Collision col)
    {
       if(col.gameObject == oplayer)
       {
		  // While in contact, angular speed is capped at 5 and drag is raised, so the player rolls
		  // less freely on the rotor. These values are reapplied on every physics step.
		  rplayer.maxAngularVelocity=5;
          rplayer.drag = 0.5f;
          rplayer.angularDrag=1f;
          SpecialFollow.altezza = heightChange;
       }
    }

    public void OnCollisionExit(Collision col)
    {
       if(col.gameObject == oplayer)
       {
		  // These are fixed values, not the ones the rigidbody had before contact.
		  rplayer.maxAngularVelocity=17;
          rplayer.drag = 0.05f;
          rplayer.angularDrag=0.5f;
          SpecialFollow.altezza = 3;
       }
    }

    public void OnBecameVisible ()
    {
       enabled = true;
       ParticleEmitter emit = null;
       // GetComponentInChildren also searches this object itself and returns the first emitter it
       // finds.
       emit = (ParticleEmitter)this.transform.GetComponentInChildren(typeof(ParticleEmitter));
       emit.emit = true;
           
    }
    
    public void OnBecameInvisible ()
    {

    	ParticleEmitter emit = null;
    	emit = (ParticleEmitter)this.transform.GetComponentInChildren(typeof(ParticleEmitter));
    	emit.emit = false;
    	enabled = false;
    }

    public void Main ()
    {
    
    }
}
