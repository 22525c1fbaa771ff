// Stand-in of the Unity engine's scene objects (Object, GameObject, Component, Behaviour, MonoBehaviour, Transform)
// for running the game's scripts without Unity: a scene registry, components, messages and a transform hierarchy.
// Written for this project from the scripts' calls; it is not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = !a, bNull = !b;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && !this;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is GameObject go)
			{
				return GameObject.Clone(go, position, rotation);
			}
			// Any Object that is neither a GameObject nor a Component fails this cast with an
			// InvalidCastException. Unity's Instantiate also copies other Object types, such as
			// ScriptableObjects.
			Component component = (Component)original;
			GameObject copy = GameObject.Clone(component.gameObject, position, rotation);
			return copy.components[component.gameObject.components.IndexOf(component)];
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj)
			{
				PlayerLoop.delayedDestroys.Add(new KeyValuePair<float, Object>(Time.time + t, obj));
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj)
			{
				return;
			}
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyNow(child.gameObject);
				}
				go.transform.Attach(null);
				foreach (Component c in go.components.Skip(1).ToArray())
				{
					DestroyNow(c);
				}
				go.destroyed = go.transform.destroyed = true;
				GameObject.scene.Remove(go);
			}
			else if (obj is Component c)
			{
				// A Transform passed here directly is marked destroyed and removed from the
				// component list like any other component. Unity refuses to destroy a Transform on
				// its own.
				if (c is Behaviour b)
				{
					if (b.enabled && c.gameObject.active)
					{
						b.Message("OnDisable");
					}
					b.Message("OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
			{
				obj.destroyed = true;
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keptOnLoad = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			return FindObjectsOfType(type).FirstOrDefault();
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return GameObject.scene.Where(go => go.active).SelectMany(go => go.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool keptOnLoad;
		internal bool isAsset;
		bool isActive = true;
		internal static bool deferAwake;
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			if (!asset)
			{
				scene.Add(this);
			}
			AddComponent(typeof(Transform));
		}

		public bool active
		{
			get { return isActive; }
			set
			{
				if (value != isActive)
				{
					isActive = value;
					foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
					{
						if (!value && b.awoken && b.enabled)
						{
							b.Message("OnDisable");
						}
						else if (value && !b.awoken && !deferAwake && !isAsset)
						{
							b.Awake();
						}
						else if (value && b.enabled)
						{
							b.Message("OnEnable");
						}
					}
				}
			}
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }
		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Light light { get { return (Light)GetComponent(typeof(Light)); } }
		public Camera camera { get { return (Camera)GetComponent(typeof(Camera)); } }
		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }
		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }
		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }
		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!active)
			{
				return null;
			}
			Component found = GetComponent(type);
			foreach (Transform child in transform.children)
			{
				found = found ?? child.gameObject.GetComponentInChildren(type);
			}
			return found;
		}

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				foreach (Type t in new[] { required.m_Type0, required.m_Type1 })
				{
					if (t != null && GetComponent(t) == null)
					{
						AddComponent(t);
					}
				}
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (component is Behaviour b && !isAsset)
			{
				// Reset is sent at run time whenever a behaviour is added to a scene object,
				// whereas Unity calls Reset only in the editor.
				b.Message("Reset");
				if (active && !deferAwake)
				{
					b.Awake();
				}
			}
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no behaviour answers is dropped silently. Unity's SendMessage by
			// default logs an error when no receiver is found.
			foreach (Behaviour b in components.OfType<Behaviour>().ToArray())
			{
				b.Message(methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			foreach (GameObject go in scene.ToArray())
			{
				if (go.active && go.name == path[0] && (path.Length == 1 || !go.transform.parent))
				{
					Transform found = go.transform;
					for (int i = 1; found && i < path.Length; i++)
					{
						found = found.Find(path[i]);
					}
					if (found && found.gameObject.active)
					{
						return found.gameObject;
					}
				}
			}
			return null;
		}

		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component source && !(source is Transform))
				{
					for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
					{
						foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							object value = field.GetValue(source);
							if (value is Object o && map.TryGetValue(o, out Object mapped))
							{
								value = mapped;
							}
							field.SetValue(pair.Value, value);
						}
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Behaviour b in map.Values.OfType<Behaviour>())
			{
				b.awoken = b.started = false;
				if (b.gameObject.active)
				{
					b.Awake();
				}
			}
			return copy;
		}

		static GameObject CloneTree(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name + (original.transform.parent ? "" : "(Clone)"), false);
			copy.active = original.active;
			copy.tag = original.tag;
			copy.layer = original.layer;
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Skip(1))
			{
				Component made = (Component)Activator.CreateInstance(c.GetType());
				made.owner = copy;
				copy.components.Add(made);
				map[c] = made;
			}
			foreach (Transform child in original.transform.children)
			{
				CloneTree(child.gameObject, map).transform.Attach(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Light light { get { return owner.light; } }
		public Camera camera { get { return owner.camera; } }
		public Animation animation { get { return owner.animation; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
		public GUIText guiText { get { return owner.guiText; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponentInChildren(Type type)
		{
			return owner.GetComponentInChildren(type);
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (value != isEnabled)
				{
					isEnabled = value;
					if (awoken && gameObject.active)
					{
						Message(value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}

		internal bool Running
		{
			get { return isEnabled && !destroyed && owner.active && !owner.isAsset && !owner.destroyed; }
		}

		internal void Awake()
		{
			if (awoken)
			{
				return;
			}
			awoken = true;
			Message("Awake");
			if (enabled)
			{
				Message("OnEnable");
			}
		}

		internal object Message(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.Where(m => m.Name == methodName && m.GetParameters().Length <= Math.Max(args.Length, 1))
				.OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
			if (method == null)
			{
				return null;
			}
			int count = method.GetParameters().Length;
			object[] passed = args.Length == 1 && args[0] == null && count == 1 ? new object[] { null } : args.Take(count).ToArray();
			if (passed.Length < count)
			{
				return null;
			}
			object result = method.Invoke(this, passed);
			if (result is IEnumerator routine)
			{
				routine.MoveNext();
			}
			return result;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				// Only world position and rotation are kept across the reparenting. localScale is
				// left as it was, so lossyScale changes under a scaled parent; Unity also keeps
				// the world scale as far as it can.
				Attach(value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void Attach(Transform newParent)
		{
			if (parentTransform)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent)
			{
				newParent.children.Add(this);
			}
		}

		public Transform root
		{
			get { return parentTransform ? parentTransform.root : this; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}

		public Vector3 position
		{
			get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
			set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 point)
		{
			// Scale is applied as a per-axis lossyScale before a single rotation. This matches
			// Unity only while no rotated ancestor has non-uniform scale; Unity goes through the
			// full local-to-world matrix, which can also shear.
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(local.x / scale.x, local.y / scale.y, local.z / scale.z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position, Vector3.up);
		}

		public void LookAt(Transform target, Vector3 worldUp)
		{
			LookAt(target.position, worldUp);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0f)
			{
				rotation = Quaternion.LookRotation(direction, worldUp);
			}
		}

		public Transform Find(string name)
		{
			Transform found = this;
			foreach (string part in name.Split('/'))
			{
				found = found ? found.children.FirstOrDefault(c => c.name == part) : null;
			}
			return found;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;
		public Type m_Type1;

		public RequireComponent(Type requiredComponent)
		{
			m_Type0 = requiredComponent;
		}

		public RequireComponent(Type requiredComponent, Type requiredComponent2)
		{
			m_Type0 = requiredComponent;
			m_Type1 = requiredComponent2;
		}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
