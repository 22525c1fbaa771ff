/*
 * Moves the object back and forth along world X between xlimitmin and xlimitmax at speedstep units
 * per second. ldirection records whether it is heading towards the maximum (0) or the minimum (1).
 */
using System;
using UnityEngine;

[Serializable]
public class CloudMover : MonoBehaviour
{
    private int ldirection;

    public int xlimitmin;
    public int xlimitmax;
    public int speedstep;

    public CloudMover()
    {
       this.ldirection=0;
       this.xlimitmin=-24;
       this.xlimitmax=24;
       this.speedstep=10;
    }

    public void Update ()
    {
     	
       if (this.transform.position.x < xlimitmax && ldirection == 0)
       {
		   Vector3 pos = this.transform.position;
		   pos.x += speedstep * Time.deltaTime;
		   this.transform.position = pos;
       }
       else
       	  ldirection = 1;
       // Both checks run every frame. When the maximum is reached, ldirection flips to 1 and this
       // block starts moving left in that same frame.
       if (this.transform.position.x > xlimitmin && ldirection == 1)
       {
       	   Vector3 pos = this.transform.position;
       	   pos.x -= speedstep * Time.deltaTime;
       	   this.transform.position = pos;
       }
       else
       	  ldirection = 0;

    }

    public void Main ()
    {
    
    }
}
