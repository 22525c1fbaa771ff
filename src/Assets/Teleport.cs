/*
 * Spins a teleporter and moves the player to destination after a countdown while the player stays
 * in its trigger. spawnDelay is the shared state: 100 means idle, and each trigger step lowers it
 * by one while freezing the player and holding the camera above. At zero the player and camera
 * jump to destination and the counter resets. Update reads the same counter to spin faster as the
 * countdown runs.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Array = System.Array;

[System.Serializable]
public class Teleport : MonoBehaviour
{
    private int degreesTime;
    private GameObject MainCam;
    private GameObject oplayer;
    private Rigidbody rplayer;
    private float heightChange;
    private float speedstep;
    private int spawnDelay;
    public Transform destination;
    public Teleport()
    {
        degreesTime = 10;
        heightChange = 7f;
        speedstep = 0.5f;
        spawnDelay = 100;
    }
    
    public void Start()
    {
        oplayer = GameObject.Find("Player");
        rplayer = (Rigidbody)oplayer.GetComponent(typeof(Rigidbody));
        MainCam = GameObject.Find("Main Camera");
    }
    
    public void Update()
    {
        if (spawnDelay == 100)
        {
            transform.Rotate(0, degreesTime * Time.deltaTime, 0);
        }
        else
        {
            // Spin speed grows with the steps taken so far: at spawnDelay 40 it is 10 × 60 = 600
            // degrees per second.
            transform.Rotate(0, degreesTime * (100 - spawnDelay) * Time.deltaTime, 0);
        }
    }
    
    public void OnTriggerStay(Collider col)
    {
        if (col == oplayer.collider)
        {
            Vector3 @dest;
            @dest = new Vector3();
            @dest = destination.position;
            if (spawnDelay == 100)
            {
                rplayer.velocity = Vector3.zero;
                rplayer.angularVelocity = Vector3.zero;
                rplayer.useGravity = false;
                audio.Play();
            }
            if (spawnDelay == 0)
            {
                rplayer.isKinematic = true;
                audio.Play();
            }
            // Starting from 100, this branch runs 100 times before the counter reaches zero, and
            // the next stay call teleports.
            if (spawnDelay > 0)
            {
                MainCam.transform.position = oplayer.transform.position + Vector3 .up * 5;
                float @cameraX = MainCam.transform.position.x + 1.5f;
                Vector3 tempVector = MainCam.transform.position;
                tempVector.x = @cameraX;
                MainCam.transform.position = tempVector;
                rplayer.velocity = Vector3.zero;
                rplayer.angularVelocity = Vector3.zero;
                --spawnDelay;
            }
            else
            {
                rplayer.isKinematic = true;
                oplayer.transform.position = @dest + Vector3 .up;
                MainCam.transform.position = @dest + Vector3 .up * 3.5f;
                spawnDelay = 100;
            }
            // Every call ends here, so the player leaves each step non-kinematic with gravity on.
            // The hold comes from zeroing velocity on each step.
            rplayer.isKinematic = false;
            oplayer.rigidbody.useGravity = true;
        }
    }
    
    public void OnBecameVisible()
    {
        enabled = true;
    }
    
    public void OnBecameInvisible()
    {
        enabled = false;
    }
    
    public void Main()
    {
    }
}
