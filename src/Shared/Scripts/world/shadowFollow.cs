/*
 * Places this object at the Player's position raised 1.507 on y. It runs in LateUpdate, after this
 * frame's Update calls have moved the Player.
 */
using UnityEngine;

	[System.Serializable]
	public class shadowFollow : MonoBehaviour {
		private GameObject theBall;
		
		public void Start () {
			theBall = GameObject.Find("Player");
		}

		public void LateUpdate () {
			Vector3 position = transform.position;
			position.x = theBall.transform.position.x;
			position.y = theBall.transform.position.y + 1.507f;
			position.z = theBall.transform.position.z;
			transform.position = position;
		}

		public void Main () {}

}
