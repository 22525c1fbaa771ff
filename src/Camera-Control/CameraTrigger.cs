/*
 * When the object named "Player" enters this box trigger, the static camera settings
 * SpecialFollow.altezza and SpecialFollow.distanza take this trigger's heightChange and
 * distanceChange. When the player leaves, they are set to the fixed values 2 and 0. Because these
 * fields are static, this trigger and any other script that writes them share one value, so the
 * last write wins.
 */
using UnityEngine;

[RequireComponent (typeof(BoxCollider))]
[AddComponentMenu ("Camera-Control/CameraTrigger")]
[System.Serializable]
public class MillCameraTrigger : MonoBehaviour
{
    // The Camera Follow Script
    private SpecialFollow CameraMono;
    private GameObject pl;
    private GameObject cam;	
    public float heightChange;
    public float distanceChange;
	
	public MillCameraTrigger()
	{
		this.heightChange=3;
		this.distanceChange=5;
	}
	
    public void Awake ()
    {
        // The trigger handlers compare colliders against this reference, so the match depends on
        // an object named "Player" existing when Awake runs.
        this.pl = GameObject.Find("Player");
        this.cam = GameObject.Find("Main Camera");
        this.CameraMono = (SpecialFollow)this.GetComponent(typeof(SpecialFollow));
    }

    public void OnTriggerEnter( Collider col )
    {
        if(col.gameObject == pl)
        {
	       SpecialFollow.altezza  = this.heightChange;
	       SpecialFollow.distanza = this.distanceChange;
        }
    }

    public void OnTriggerExit( Collider col )
    {
        if(col.gameObject == pl)
        {
		  SpecialFollow.altezza = 2f;
		  SpecialFollow.distanza = 0f;
        }
    }

    public void Reset ()
    {
        if (collider == null)
           gameObject.AddComponent(typeof(BoxCollider));
        // Reset runs when the component is added or reset in the editor. It makes the box collider
        // a trigger, so the enter and exit events fire.
        collider.isTrigger = true;
    }

    public void Main ()
    {
    
    }
}
