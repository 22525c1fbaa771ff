/*
 * Spawns a one-shot ring of particles around this object. SpawnRing instantiates a particle prefab
 * as a child and emits a batch. It then places each particle along a random direction from the
 * effect and sends it outward, with RandomUnitVectorInPlane supplying the directions by spinning
 * the effect's transform.
 */
using UnityEngine;

[System.Serializable]
public class SingleRing : MonoBehaviour
{
    private GameObject ringEffect;
    public float speed;
    public float innerRadius;
    public float outerRadius;
    private int numberOfRings;
    private float spawnRate;
    private float timeOfLastSpawn;
    private int spawnCount;
    public bool autoDestruct;
    public SingleRing()
    {
        speed = 2f;
        innerRadius = 0.5f;
        outerRadius = 1.5f;
        numberOfRings = 1;
        spawnRate = 1f;
        timeOfLastSpawn = 0f;
        spawnCount = 0;
        autoDestruct = true;
    }
    
    public void Awake()
    {
    }
    
    /// <summary>
    /// Emit fills the particle array first. The loop edits a fetched copy, so the final assignment
    /// back to the emitter is what applies the new positions and velocities.
    /// </summary>
    public void SpawnRing()
    {
        GameObject @effect = (GameObject)Instantiate(Resources.Load("ParticleRing"), transform.position, transform.rotation)
        ;
        @effect.transform.parent = gameObject.transform;
        ParticleAnimator @animator = (ParticleAnimator)@effect.GetComponent(typeof(ParticleAnimator));
        if ((bool)@animator)
        {
            @animator.autodestruct = autoDestruct;
        }
        ParticleEmitter @emitter = (ParticleEmitter)@effect.GetComponent(typeof(ParticleEmitter))
        ;
        @emitter.Emit();
        Particle[] @particles = @emitter.particles;
        int i = 0;
        while (i < @particles.Length)
        {
            Vector3 @direction = RandomUnitVectorInPlane(@effect.transform, @effect.transform.up);
            // The offset is innerRadius plus a random value between innerRadius and outerRadius,
            // so with the defaults 0.5 and 1.5 each particle starts 1.0 to 2.0 units from the
            // center.
            Vector3 @position = @effect.transform.position + @direction * innerRadius + @direction * UnityEngine.Random.Range(innerRadius, outerRadius);
            @particles[i].position = @position;
            @particles[i].velocity = @direction * speed;
            i++;
        }
        @emitter.particles = @particles;
    }
    
    public Vector3 RandomUnitVectorInPlane(Transform xform, Vector3 axis)
    {
        // The spin stays on the transform, so each call starts from the previous call's
        // orientation.
        xform.Rotate(axis, UnityEngine.Random.Range(0f, 360f));
        Vector3 @worldUp = new Vector3(xform.right.x, xform.right.y, xform.right.z);
        @worldUp.Normalize();
        return @worldUp;
    }
    
    public void Main()
    {
    }
}
