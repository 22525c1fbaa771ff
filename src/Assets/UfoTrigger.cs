/*
 * Starts the UFO spin when the player enters this trigger by setting the static TrigUfo.activated,
 * which affects every TrigUfo, and plays UfoObj's sound.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Array = System.Array;

[System.Serializable]
[AddComponentMenu("Third Person Props/SlavinaTrigger")]
[RequireComponent(typeof(BoxCollider))]
public class UfoTrigger : MonoBehaviour
{
    public Transform UfoObj;
    public UfoTrigger()
    {
    }
    
    public void OnTriggerEnter(Collider col)
    {
        GameObject @Player = null;
        @Player = GameObject.Find("Player");
        if (col.gameObject == @Player)
        {
            TrigUfo @trigUfoObj = null;
            @trigUfoObj = (TrigUfo)UfoObj.GetComponent(typeof(TrigUfo));
            TrigUfo.activated = true;
            UfoObj.audio.Play();
        }
    }
    
    /// <summary>
    /// Called by the editor when the component is added or reset; it makes sure a BoxCollider
    /// exists and marks it as a trigger so OnTriggerEnter fires.
    /// </summary>
    public void Reset()
    {
        if (collider == null)
        {
            gameObject.AddComponent(typeof(BoxCollider));
        }
        collider.isTrigger = true;
    }
    
    public void Main()
    {
    }
}
