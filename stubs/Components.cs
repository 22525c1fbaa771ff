// Stand-in of the Unity engine's built-in components and assets (physics bodies and colliders, audio, animation,
// lights, cameras, renderers, materials, textures, GUI elements, particles). No physics engine or renderer is rebuilt:
// these hold what the scripts set and read, with the small behaviours noted. Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public float maxAngularVelocity = 7f;
		public bool isKinematic;
		public bool useGravity = true;
		public Quaternion inertiaTensorRotation = Quaternion.identity;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		// No physics engine: a force changes the velocity by force / mass over one fixed step.
		public void AddForce(Vector3 force)
		{
			velocity += force / mass * Time.fixedDeltaTime;
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		public void Sleep()
		{
			velocity = angularVelocity = Vector3.zero;
		}
	}

	public enum PhysicMaterialCombine
	{
		Average,
		Multiply,
		Minimum,
		Maximum
	}

	public class PhysicMaterial : Object
	{
		public float dynamicFriction = 0.6f;
		public float staticFriction = 0.6f;
		public float bouncyness;
		public PhysicMaterialCombine frictionCombine;
		public PhysicMaterialCombine bounceCombine;

		public PhysicMaterial()
		{
		}

		public PhysicMaterial(string name)
		{
			this.name = name;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public PhysicMaterial material = new PhysicMaterial();

		internal virtual float Hit(Vector3 origin, Vector3 direction)
		{
			return -1f;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override float Hit(Vector3 origin, Vector3 direction)
		{
			Vector3 o = transform.InverseTransformPoint(origin) - center;
			Vector3 d = transform.InverseTransformPoint(origin + direction) - center - o;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float half = size[i] / 2f;
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (Math.Abs(o[i]) > half)
					{
						return -1f;
					}
					continue;
				}
				float t1 = (-half - o[i]) / d[i], t2 = (half - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far && far >= 0f ? Math.Max(near, 0f) : -1f;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override float Hit(Vector3 origin, Vector3 direction)
		{
			Vector3 scale = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			Vector3 m = origin - transform.TransformPoint(center);
			float b = Vector3.Dot(m, direction), c = Vector3.Dot(m, m) - r * r;
			float disc = b * b - c;
			if (disc < 0f || (c > 0f && b > 0f))
			{
				return -1f;
			}
			return Math.Max(0f, -b - (float)Math.Sqrt(disc));
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Vector3 relativeVelocity;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// Casts a ray against the box and sphere colliders of the scene on the layers of the mask.
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask)
		{
			Vector3 d = direction.normalized;
			return UnityEngine.Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>()
				.Where(c => c.gameObject.active && !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0)
				.Select(c => c.Hit(origin, d)).Any(t => t >= 0f && t <= distance);
		}
	}

	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public enum AudioVelocityUpdateMode
	{
		Auto,
		Fixed,
		Dynamic
	}

	public class AudioSource : Behaviour
	{
		// What was started since the host last looked: "object: clip".
		public static readonly List<string> played = new List<string>();
		public AudioClip clip;
		public float volume = 1f;
		public float maxVolume = 1f;
		public float pitch = 1f;
		public bool loop;
		public AudioVelocityUpdateMode velocityUpdateMode;
		bool playing;
		float startedAt;

		public bool isPlaying
		{
			// With no clip, Play leaves this source playing until Stop or Pause, whereas Unity
			// plays nothing and isPlaying stays false.
			get { return playing && (loop || clip == null || Time.realtimeSinceStartup - startedAt < clip.length); }
		}

		public void Play()
		{
			playing = true;
			startedAt = Time.realtimeSinceStartup;
			played.Add(name + ": " + (clip ? clip.name : "(no clip)"));
		}

		public void Pause()
		{
			playing = false;
		}

		public void Stop()
		{
			playing = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			played.Add(name + ": " + (clip ? clip.name : "(no clip)"));
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			played.Add("at " + position + ": " + (clip ? clip.name : "(no clip)"));
		}
	}

	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public enum AnimationBlendMode
	{
		Blend,
		Additive
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float length;
		public AnimationBlendMode blendMode;
		internal bool enabled;

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	// Plays its clip at start and stops at the clip's end; states advance with the player loop.
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
				{
					// A name with no state yet gets a new disabled state, 1 long unless it names
					// the clip. Unity returns null for a name the animation has no clip for.
					states[name] = state = new AnimationState { name = name, length = clip && clip.name == name ? clip.length : 1f };
				}
				return state;
			}
		}

		void Start()
		{
			if (playAutomatically && clip)
			{
				Play();
			}
		}

		public bool Play()
		{
			return clip && Play(clip.name);
		}

		/// <summary>
		/// Any name plays and returns true, and other states keep running. Unity returns false for
		/// a name without a clip, and by default stops the other states on the layer.
		/// </summary>
		public bool Play(string name)
		{
			AnimationState state = this[name];
			state.time = 0f;
			state.enabled = true;
			return true;
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.enabled = false;
				state.time = 0f;
			}
		}

		public bool IsPlaying(string name)
		{
			return states.TryGetValue(name, out AnimationState state) && state.enabled;
		}

		internal void Advance(float deltaTime)
		{
			foreach (AnimationState state in states.Values.Where(s => s.enabled))
			{
				state.time += deltaTime;
				// Every state stops at its length whatever the clip's wrap mode, whereas in Unity
				// a looping clip would go on.
				if (state.time >= state.length)
				{
					state.enabled = false;
				}
			}
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 100f;
		public float fieldOfView = 60f;
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		internal byte[] imageBytes = new byte[0];

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		internal readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		internal readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			offsets[propertyName] = offset;
		}

		public void SetTextureScale(string propertyName, Vector2 scale)
		{
			scales[propertyName] = scale;
		}

		public Vector2 GetTextureOffset(string propertyName)
		{
			return offsets.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.zero;
		}

		public Vector2 GetTextureScale(string propertyName)
		{
			return scales.TryGetValue(propertyName, out Vector2 v) ? v : Vector2.one;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		Material instance;

		public Material sharedMaterial
		{
			// With no material assigned, this stub makes one named after the object, whereas Unity
			// returns null.
			get { return shared ?? (shared = new Material { name = name }); }
			set
			{
				shared = value;
				instance = null;
			}
		}

		// Reading material gives this renderer its own copy of the shared material, as Unity does.
		public Material material
		{
			get
			{
				if (instance == null)
				{
					Material source = sharedMaterial;
					instance = new Material { name = source.name + " (Instance)", color = source.color, mainTexture = source.mainTexture };
					foreach (KeyValuePair<string, Vector2> p in source.offsets)
					{
						instance.offsets[p.Key] = p.Value;
					}
					foreach (KeyValuePair<string, Vector2> p in source.scales)
					{
						instance.scales[p.Key] = p.Value;
					}
					shared = instance;
				}
				return instance;
			}
			set { sharedMaterial = instance = value; }
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class MeshFilter : Component
	{
	}

	public class TrailRenderer : Renderer
	{
		public float time = 5f;
		public float startWidth = 1f;
		public float endWidth = 1f;
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Material material = new Material();
		public Font font;
		public Vector2 pixelOffset;
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;
	}

	public struct Particle
	{
		public Vector3 position;
		public Vector3 velocity;
		public float energy;
		public float size;
		public Color color;
	}

	// Holds the particles it emits; they are not simulated or drawn.
	public class ParticleEmitter : Component
	{
		public bool emit = true;
		public Particle[] particles = new Particle[0];

		public void Emit()
		{
			Emit(1);
		}

		public void Emit(int count)
		{
			particles = particles.Concat(Enumerable.Repeat(new Particle { position = transform.position, energy = 1f, size = 1f, color = Color.white }, count)).ToArray();
		}
	}

	public class ParticleAnimator : Component
	{
		public bool autodestruct;
	}
}
