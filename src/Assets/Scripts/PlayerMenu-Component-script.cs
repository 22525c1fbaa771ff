/*
 * Counts current collision contacts and keeps the shared static grounded flag set while any
 * remain.
 */
using System;
using UnityEngine;

[Serializable]
public class playermenu : MonoBehaviour {
private int state = 0;

public static bool grounded=false;

public void OnCollisionEnter (Collision collision) {
state++;
if(state > 0)
if(state == 1)
	grounded=true;
}

public void OnCollisionExit () {
state--;

// The count is clamped back to 0, so extra exit calls cannot push it negative.
if(state < 1) {
grounded=false;
state = 0;
}

}

public void Main () {}
}
