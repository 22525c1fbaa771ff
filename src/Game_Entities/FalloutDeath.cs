/*
 * Any collider entering this trigger that has a ThirdPersonStatus gets FalloutDeath called on it.
 * Reset makes sure a trigger box collider exists when the component is added in the editor.
 */
using UnityEngine;

[AddComponentMenu ("Third Person Props/Fallout Death")]
[System.Serializable]
public class FalloutDeath : MonoBehaviour
{
    public void OnTriggerEnter(Collider other)
    {
        ThirdPersonStatus status = null;
        status = (ThirdPersonStatus)other.GetComponent(typeof(ThirdPersonStatus));
        if(status)
            status.FalloutDeath();
    }

    public void Reset ()
    {
        if (collider == null)
            gameObject.AddComponent(typeof(BoxCollider));
        collider.isTrigger = true;
    }

    public void Main ()
    {
    
    }
}
