/*
 * Ends the level when a collider that carries a RigidController enters this trigger, by calling
 * that controller's LevelCompleted. Colliders without one are ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class EndLevelObject : MonoBehaviour
{
    private RigidController playerLinka;

    public void OnTriggerEnter(Collider col)
    {
        this.playerLinka = (RigidController)col.GetComponent(typeof(RigidController));
        if(!this.playerLinka)
        {
            return;
        }
        this.playerLinka.LevelCompleted();
    }

    public void Main ()
    {
    
    }
}
