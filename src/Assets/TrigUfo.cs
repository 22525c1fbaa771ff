/*
 * Spins the UFO about its Y axis at rotationspeed degrees per second once activated is set, either
 * by a collision here or by another script.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Array = System.Array;

[System.Serializable]
public class TrigUfo : MonoBehaviour
{
    /// <summary>
    /// Static, so one activation makes every instance spin, and nothing here clears it.
    /// </summary>
    public static bool activated = false;
    public int rotationspeed;
    private SpecialFollow CameraMono;
    private GameObject oplayer;
    private GameObject cam;
    private Rigidbody rplayer;
    private float heightChange;
    public TrigUfo()
    {
        rotationspeed = 15;
        heightChange = 6f;
    }
    
    public void Start()
    {
    }
    
    public void Update()
    {
        if (activated)
        {
            transform.Rotate(0, rotationspeed * Time.deltaTime, 0);
        }
    }
    
    public void OnCollisionEnter(Collision col)
    {
        activated = true;
    }
    
    public void OnCollisionExit(Collision col)
    {
    }
    
    public void OnBecameVisible()
    {
        enabled = true;
    }
    
    public void OnBecameInvisible()
    {
        // The object named UFOsel keeps updating while off screen.
        if (transform.name != "UFOsel")
        {
            enabled = false;
        }
    }
    
    public void Main()
    {
    }
}
