/*
 * Plays this object's AudioSource when a collider whose object has a RigidController enters the
 * box trigger. Reset adds a BoxCollider if needed and marks it as a trigger.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Third Person Props/WhooArea")]
public class WhooArea : MonoBehaviour {
public void OnTriggerEnter(Collider col) {
RigidController rc = null;
rc = (RigidController)col.GetComponent(typeof(RigidController));
if(rc!=null)
if(audio)
audio.Play();
}
public void OnTriggerExit(Collider col) {

}
public void Reset () {
/// resets the component
	if(collider == null)
		gameObject.AddComponent( typeof(BoxCollider) );
	collider.isTrigger = true;
}

public void Main () {}
}
