/*
 * Keeps the camera a set distance behind the target and a set height above it. Each late frame it
 * eases the yaw and the height toward the target's, then aims at the target.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	
	public float distance;
	
	public float height;
	
	public float heightDamping;
	
	public float rotationDamping;
	
	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}

	public void LateUpdate()
	{
		if (!target)
		{
			return;
		}
		float wantedAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The lerp factor is damping times deltaTime. With rotationDamping 3 at 60 fps, about 5%
		// of the remaining angle is covered per frame. LerpAngle takes the short way across 0/360.
		currentAngle = Mathf.LerpAngle(currentAngle, wantedAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0, currentAngle, 0);
		transform.position = target.position;
		// The camera starts at the target and backs off along the eased yaw by distance. Its Y is
		// then replaced with the eased height.
		transform.position -= rotation * Vector3.forward * distance;
		Vector3 pos = transform.position;
		pos.y = currentHeight;
		transform.position = pos;
		transform.LookAt(target);
	}

	public void Main()
	{
	}
}
