/*
 * Warns the player about a hazard. On entering the box trigger, the GUITexture chosen by
 * dangerType is shown and the attached audio plays. Update then counts frames in elapsedTime,
 * hides the balloon after about messageTime frames, and allows a new warning after resetTime
 * frames. In the editor, OnDrawGizmos draws a matching icon at the trigger position. Awake
 * resolves the player, the balloon texture and the volume, which the other methods then use.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
[AddComponentMenu ("Third Person Props/DangerTrigger")]
[System.Serializable]
public class DangerTrigger : MonoBehaviour
{
    public DangerType  dangerType;

    public DangerTrigger()
    {
       this.dangerType = DangerType.Hole;
       // These counts are frames, not seconds. Update adds one per frame, so the real durations
       // depend on frame rate.
       this.messageTime = 50;
       this.elapsedTime = 0;
       this.resetTime = 500;
    }

    public void OnDrawGizmos ()
    {    
        // Each danger type maps to a named gizmo icon; any other value draws nothing.
        switch(this.dangerType)
        {
            case DangerType.Hole:
            	Gizmos.DrawIcon(this.transform.position, "fall_ballon");
                break;
            case DangerType.Slope:
            	Gizmos.DrawIcon(this.transform.position, "slope_balloon");
                break;
            case DangerType.Curve:
            	Gizmos.DrawIcon(this.transform.position, "curve_ballon");
                break;
            case DangerType.Generic:
            	Gizmos.DrawIcon(this.transform.position, "generic_ballon");
		break;
        	default:
            break;
        }
    }

    int   messageTime;
    private GUITexture  guitext;
    public  int         elapsedTime;
    int   resetTime;
    private GameObject  pl;

    public void Awake ()
    {
       GameObject guiHolder = null;
       GameController gameControllerLinka = null;
       pl = GameObject.Find("Player");

       gameControllerLinka = (GameController)FindObjectOfType(typeof(GameController));
       if(!gameControllerLinka)
           Debug.Log("No link to Game Status");
        // The volume is read from the static GameController.SoundLevel only here, in Awake.
        this.audio.maxVolume=GameController.SoundLevel;
	   // Each danger type is matched to a scene object by a fixed name. That object's GUITexture
	   // is the balloon shown on entry.
	   switch(this.dangerType)
	   {
	   	case DangerType.Hole:
	   		guiHolder = GameObject.Find("BalloonHoleDanger");
	   		break;
	   	case DangerType.Slope:
	   		guiHolder = GameObject.Find("BalloonSlopeDanger");
	   		break;
	   	case DangerType.Curve:
	   		guiHolder = GameObject.Find("BalloonCurveDanger");
	   		break;
	   	case DangerType.Generic:
	   		guiHolder = GameObject.Find("BalloonGenericDanger");
	   		break;
	   	default:
	   		break;
	   }

       this.guitext = (GUITexture)guiHolder.GetComponent(typeof(GUITexture));
    }

    public void OnTriggerEnter (Collider col)
    {
       if(col.gameObject == this.pl)
       {
		  // An elapsedTime of 0 means idle. Setting it to 1 starts the timer, and re-entering
		  // while it runs does not replay the warning.
		  if(this.elapsedTime==0)
          {
		     this.guitext.enabled = true;
		     this.audio.Play();
		     this.elapsedTime=1;
          }
	   }
    }
    
    public void Update ()
    {
       if(this.elapsedTime > 0)
       {
          this.elapsedTime++;
          // The count goes up by one each frame, so the first value to match is messageTime-1.
          // With 50, the balloon hides when the count reaches 49, which is 48 updates after entry.
          if(this.elapsedTime == this.messageTime
          		|| this.elapsedTime == (this.messageTime+1)
          		|| this.elapsedTime == (this.messageTime-1))
          {
             this.guitext.enabled = false;
          }
          // With resetTime 500, the count goes from 1 past 500 after 500 updates. It then returns
          // to 0, and the next entry warns again.
          if(this.elapsedTime > this.resetTime)
          {

       		 this.guitext.enabled = false;
             this.elapsedTime=0;            
          }
       }
    }

    public void Reset ()
    {
        if (collider == null)
            gameObject.AddComponent(typeof(BoxCollider));
        // Makes the required box collider a trigger when the component is added or reset in the
        // editor.
        collider.isTrigger = true;
    }

    public void Main ()
    {
    
    }
}
