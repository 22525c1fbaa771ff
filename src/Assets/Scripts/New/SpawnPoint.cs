/*
 * Marks this point in the editor view with a player icon gizmo.
 */
using UnityEngine;

[System.Serializable]
public class SpawnPoint : MonoBehaviour {


	public void OnDrawGizmos () {
		Gizmos.DrawIcon (transform.position, "playerIcon.tiff");
	}
}
