using UnityEngine;

	[System.Serializable]
	[AddComponentMenu("Rendering/Tom Rotating Trail")]
	public class TomTrail : MonoBehaviour {
		public bool emit = true;
		public float emitTime = 0.0f;
		
		public Material material;
		public float lifeTime = 1.0f;
		
		public Color[] colors;
		public float[] sizes;
		
		public float uvLengthScale = 0.01F;
		public bool higherQualityUVs = true;
		
		public int movePixelsForRebuild = 6;
		public float maxRebuildTime = 0.1F;
		
		public float minVertexDistance = 0.1f;
		public float maxVertexDistance = 10.0f;
		public float maxAngle = 3.0f;
		
		// Kill the trail object automatically or not?
		public bool autoDestruct = false;
		
		// Trail renderer (GameObject) we're using
		private GameObject o;
		// Last know position of trail
		private Vector3 lastPosition;
		// Last known position of camera
		private Vector3 lastCameraPosition1;
		// Last known position of camera (used for distance checks)
		private Vector3 lastCameraPosition2;
		// How long ago last geometry rebuild was done
		private float lastRebuildTime = 0.0f;
		// Was last frame emitting or not
		private bool lastFrameEmit = true;
		
		private Point[] points;
		
		private UnityScript.Lang.Array tempPoints = new UnityScript.Lang.Array();

		public void Start () {
				points = (Point[])new UnityScript.Lang.Array().ToBuiltin(typeof(Point));
				lastPosition = transform.position;
			// OnEnable runs before Start and has already made a Trail object; without this destroy
			// two would exist.
			Destroy(o);
			o = new GameObject("Trail");
			// Unparented, with an identity transform, so mesh vertices are in world coordinates
			// and do not move with this object.
			o.transform.parent = null;
			o.transform.position = Vector3.zero;
			o.transform.rotation = Quaternion.identity;
			o.transform.localScale = Vector3.one;
			o.AddComponent(typeof(MeshFilter));
			o.AddComponent(typeof(MeshRenderer));
			o.renderer.material = material;
		}

		public void OnEnable() {
			lastPosition = transform.position;
			// Every enable builds a new Trail object, and OnDisable destroys it, so toggling the
			// component leaves no extra objects.
			o = new GameObject("Trail");
			o.transform.parent = null;
			o.transform.position = Vector3.zero;
			o.transform.rotation = Quaternion.identity;
			o.transform.localScale = Vector3.one;
			o.AddComponent(typeof(MeshFilter));
			o.AddComponent(typeof(MeshRenderer));
			o.renderer.material = material;
		}
		
		public void OnDisable() {
			Destroy(o);
		}
		
		public void Main () {}

	}
