/*
 * Each frame after Update, copies the target's position, when one is set, onto this object.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;

	public void LateUpdate()
	{
		if (targetTransform)
		{
			transform.position = targetTransform.position;
		}
	}
}
