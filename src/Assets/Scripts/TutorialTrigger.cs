/*
 * Marks a tutorial step when the Player object enters this box trigger. The value of typeoftrigger
 * chooses which static RigidController flag is set to 1. The sound plays only when that flag is
 * below 2. Reset adds a BoxCollider if needed and makes it a trigger.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(BoxCollider))]
[AddComponentMenu("Tutorial/Trigger")]
public class TutorialTrigger : MonoBehaviour {
/// <summary>
/// Values 0 to 8 each select a case, and any other value does nothing. Cases 2 and 8 both set
/// tutCurve.
/// </summary>
public int typeoftrigger = 0;
private GameObject pl;
private RigidController rc;

public void Awake () {
pl = GameObject.Find("Player");
}

public void OnTriggerEnter(Collider col) {
    if(col.gameObject == pl)
        	switch(typeoftrigger) {
		case 0:
		// A flag of 2 or more blocks the trigger. A flag of 0 or 1 is set to 1 again, so the sound
		// plays on every entry.
		if (RigidController.tutStarted<2)
		{
		RigidController.tutStarted = 1;
		audio.Play();
		}
		break;
		case 1:
		if (RigidController.tutHud<2)
		{
		RigidController.tutHud = 1;
		audio.Play();
		}
		break;
		case 2:
		if (RigidController.tutCurve<2)
		{
		RigidController.tutCurve = 1;
		audio.Play();
		}
		break;
		case 3:
		if (RigidController.tutCheck<2)
		{
		RigidController.tutCheck = 1;
		audio.Play();
		}
		break;
		case 4:
		if (RigidController.tutDanger<2)
		{
		RigidController.tutDanger = 1;
		audio.Play();
		}
		break;
		case 5:
		if (RigidController.tutSlope<2)
		{
		RigidController.tutSlope = 1;
		audio.Play();
		}
		break;
		case 6:
		if (RigidController.tutTimeBonus<2)
		{
		RigidController.tutTimeBonus = 1;
		audio.Play();
		}
		break;
		case 7:
		if (RigidController.tutHole<2)
		{
		RigidController.tutHole = 1;
		audio.Play();
		}
		break;
		case 8:
		if (RigidController.tutCurve<2)
		{
		RigidController.tutCurve = 1;
		audio.Play();
		}
		break;
		}
}

public void Reset () {
/// resets the component
	if(collider == null)
		gameObject.AddComponent( typeof(BoxCollider) );
	collider.isTrigger = true;
}

public void Main () {}
}
