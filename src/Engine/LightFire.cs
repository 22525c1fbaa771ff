/*
 * Pulses the attached Light's range between about 5 and 25 at 25 units per second. ldirection is
 * the grow (0) or shrink (1) flag, so one full cycle takes roughly 1.6 seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class LightFire : MonoBehaviour
{
    private int ldirection;

    public LightFire()
    {
       ldirection=0;
    }

    public void Update ()
    {
     	
//***LIGHT MOVES***

     	if (this.light.range < 25 && ldirection == 0)
       	   this.light.range += 25 * Time.deltaTime;
    	else
       	   ldirection = 1;
     	if (this.light.range > 5 && ldirection == 1)
       	   this.light.range -= 25 * Time.deltaTime;
     	else
       	   ldirection = 0;

    }

    public void Main ()
    {
    
    }
}
