/*
 * Moves the "Take 001" animation by hand, adding 1/24 second to its time on each physics step and
 * resetting it to 0 once it passes 8.5 seconds.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Traffic Anim Manager")]
public class trafficAnimMan : MonoBehaviour {
private float click=0.0f;
private float oldtime; 
public void Awake()
{
oldtime=Time.deltaTime;
animation.Play();
animation["Take 001"].blendMode  = AnimationBlendMode.Blend;
Debug.Log ("animlen:" + animation["Take 001"].length);
}

public void FixedUpdate()
{

click+= 0.041666668f;
// The test reads the time set on the previous step, so time goes a little past 8.5 before the next
// step resets it to 0.
if (animation["Take 001"].time > 8.5f)
click = 0;

 animation["Take 001"].time = click;

}

public void Main () {}
}
