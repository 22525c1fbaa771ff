/*
 * Keeps this object at the assigned ball's position, raised 2.237 units on y, every frame.
 */
using System;
using UnityEngine;

[Serializable]
public class lightFollow : MonoBehaviour {
	public Transform theBall;
public void Update () {
Vector3 position = transform.position;
position.x = theBall.position.x;
position.y = theBall.position.y+2.237f;
position.z = theBall.position.z;
transform.position = position;
}

public void Main () {}
}
