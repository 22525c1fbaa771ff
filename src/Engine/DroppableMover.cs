/*
 * Simulates a simple ballistic fall. Bounce sets the start position and initial velocity. Each
 * frame, gravity then reduces the vertical velocity, and a ray is cast along that frame's step
 * against collisionMask. The component disables itself on a hit; otherwise the object moves.
 */
using System;
using UnityEngine;

	[Serializable]
public class DroppableMover : MonoBehaviour
{
    public float gravity;
    public LayerMask collisionMask;
    private Vector3 velocity;
    private Vector3 position;

    public DroppableMover()
    {
       this.gravity = 10.0f;
       this.velocity = Vector3.zero;
    }

    public void Bounce (Vector3 force)
    {
       this.position = this.transform.position;
       this.velocity = force;
    }

    public void Update ()
    {
       this.velocity.y -= this.gravity * Time.deltaTime;
       // With gravity 10 and deltaTime 0.02, velocity.y drops by 0.2 each frame.
       Vector3 step = this.velocity * Time.deltaTime;
       float distance = step.magnitude;
       if(Physics.Raycast(this.position, step, distance, this.collisionMask))
       {
          this.enabled = false;
       }
       else
       {
          this.position += step;
          // The 0.75 offset is applied only to the transform, not to position, so the ray keeps
          // starting from the unraised path.
          this.transform.position = new Vector3(this.position.x, this.position.y + 0.75f, this.position.z);
       }
    }

    public void Main ()
    {
    
    }
}
