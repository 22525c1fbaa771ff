/*
 * Pushes this rigidbody right once in Awake, then again every 10000 frames.
 */
using UnityEngine;

[System.Serializable]
public class Hammerover : MonoBehaviour {
	private int counter = 0;

    
	public void Awake () {
		rigidbody.AddForce( Vector3.right * 100000 );
	}
	public void Update () {
		counter ++;
		if(counter == 10000){
			rigidbody.AddForce( Vector3.right * 25000 );
			counter = 0;
		}
		
    }
}
