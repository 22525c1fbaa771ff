/*
 * Raises the parent lift's speedstep as the player nears this object and plays this object's sound
 * when the player collides with it. Start needs a Player object and a LiftMoverZXtrigger on the
 * parent.
 */
using UnityEngine;

[System.Serializable]
public class metroSponda : MonoBehaviour
{
    private GameObject oplayer;
    private Collider cplayer;
    private LiftMoverZXtrigger metrop;
    public metroSponda()
    {
    }
    
    public void Start()
    {
        oplayer = GameObject.Find("Player");
        cplayer = (Collider)oplayer.GetComponent(typeof(Collider));
        Transform @tparent = transform.parent;
        metrop = (LiftMoverZXtrigger)@tparent.GetComponent(typeof(LiftMoverZXtrigger));
    }
    
    public void Update()
    {
        float @dist = Vector3.Distance(oplayer.transform.position, transform.position);
        if (@dist < 1)
        {
            // Within one unit, speedstep runs from 10 at the edge to 20 at the center; at distance
            // 0.5 it is 15.
            metrop.speedstep = 10f + (1f - @dist) * 10;
        }
    }
    
    public void OnCollisionEnter(Collision col)
    {
        RigidController @ridcon = (RigidController)oplayer.GetComponent(typeof(RigidController)
        );
        if (col.collider == cplayer)
        {
            audio.Play();
        }
    }
    
    public void OnCollisionExit(Collision col)
    {
    }
    
    public void Main()
    {
    }
}
