// Stand-in of the Unity player: the frame loop, time, scene loading, the device (screen, input, iPhone settings),
// PlayerPrefs, Resources, WWW and logging, so that the game's scripts run without Unity. The host (example/) and the
// tests drive it through PlayerLoop. Written for this project from the scripts' calls; it is not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<KeyValuePair<float, Object>> delayedDestroys = new List<KeyValuePair<float, Object>>();
		static float fixedTimeDue;

		// Builds the objects of a scene (the scene files are not written): set by the host.
		public static Action<string> SceneBuilder;

		public static IEnumerable<GameObject> Objects
		{
			get { return GameObject.scene.ToArray(); }
		}

		static IEnumerable<Behaviour> Running()
		{
			return GameObject.scene.ToArray().SelectMany(go => go.components.OfType<Behaviour>().ToArray()).Where(b => b.Running);
		}

		public static void Reset()
		{
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				Object.DestroyNow(go);
			}
			delayedDestroys.Clear();
			Time.time = Time.realtimeSinceStartup = 0f;
			Time.deltaTime = FrameTime;
			Time.timeScale = 1f;
			Time.fixedDeltaTime = 0.02f;
			Time.frameCount = 0;
			fixedTimeDue = 0f;
			Physics.gravity = new Vector3(0f, -9.81f, 0f);
			Application.pendingLevel = null;
			Application.loadedLevelName = "";
			Application.openedUrls.Clear();
			Input.Clear();
			iPhoneInput.acceleration = Vector3.zero;
			iPhoneInput.touches = new iPhoneTouch[0];
			iPhoneSettings.internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
			GUI.Reset();
			AudioSource.played.Clear();
		}

		// Runs the first scene of a start, as the player does.
		public static void LoadFirstScene(string name)
		{
			Application.loadedLevelName = name;
			if (SceneBuilder != null)
			{
				GameObject.deferAwake = true;
				try
				{
					SceneBuilder(name);
				}
				finally
				{
					GameObject.deferAwake = false;
				}
				foreach (Behaviour b in GameObject.scene.ToArray().Where(go => go.active).SelectMany(go => go.components.OfType<Behaviour>().ToArray()).Where(b => !b.awoken))
				{
					b.Awake();
				}
			}
		}

		// One frame of the player: Start, FixedUpdate steps, Update, LateUpdate, OnGUI, then a pending level load.
		public static void RunFrame()
		{
			Time.frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			foreach (Behaviour b in Running().Where(b => !b.started))
			{
				b.started = true;
				b.Message("Start");
			}
			fixedTimeDue += Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && fixedTimeDue >= Time.fixedDeltaTime - 0.0001f)
			{
				fixedTimeDue -= Time.fixedDeltaTime;
				foreach (Behaviour b in Running().Where(b => b.started))
				{
					b.Message("FixedUpdate");
				}
			}
			if (Time.fixedDeltaTime <= 0f)
			{
				fixedTimeDue = 0f;
			}
			foreach (Behaviour b in Running().Where(b => b.started))
			{
				b.Message("Update");
			}
			foreach (Animation a in Running().OfType<Animation>())
			{
				a.Advance(Time.deltaTime);
			}
			foreach (Behaviour b in Running().Where(b => b.started))
			{
				b.Message("LateUpdate");
			}
			// OnGUI runs for the frame's input event and again to repaint, so what a click starts is drawn.
			int passes = GUI.BeginFrame() ? 2 : 1;
			for (int pass = 1; pass <= passes; pass++)
			{
				if (pass == 2)
				{
					GUI.BeginFrame();
				}
				foreach (Behaviour b in Running().Where(b => b.started))
				{
					b.Message("OnGUI");
				}
			}
			GUI.EndFrame();
			Input.EndFrame();
			foreach (KeyValuePair<float, Object> due in delayedDestroys.Where(d => d.Key <= Time.time).ToList())
			{
				delayedDestroys.Remove(due);
				Object.DestroyNow(due.Value);
			}
			if (Application.pendingLevel != null)
			{
				string level = Application.pendingLevel;
				foreach (GameObject go in GameObject.scene.ToArray().Where(go => !go.transform.root.gameObject.keptOnLoad))
				{
					Object.DestroyNow(go);
				}
				Application.pendingLevel = null;
				LoadFirstScene(level);
			}
		}

		// Sends a message to every behaviour of one object, or of all objects when target is null.
		public static void Send(GameObject target, string methodName, params object[] args)
		{
			foreach (Behaviour b in (target ? target.components.OfType<Behaviour>().ToArray() : Running().ToArray()))
			{
				b.Message(methodName, args);
			}
		}

		// The application quits: OnApplicationQuit to every behaviour, then PlayerPrefs saved.
		public static void Quit()
		{
			Send(null, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}

	public static class Time
	{
		/// <summary>
		/// Plain writable fields in this stub, moved on only by PlayerLoop.RunFrame in fixed steps;
		/// in Unity time, deltaTime, realtimeSinceStartup and frameCount are read-only and follow
		/// the real clock.
		/// </summary>
		public static float time;
		public static float deltaTime = PlayerLoop.FrameTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup;
		public static int frameCount;
	}

	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer
	}

	public static class Application
	{
		internal static string pendingLevel;
		internal static readonly List<string> openedUrls = new List<string>();
		public static string loadedLevelName = "";

		public static RuntimePlatform platform
		{
			// Always IPhonePlayer in this stub, whatever machine runs it; Unity reports the
			// platform actually running.
			get { return RuntimePlatform.IPhonePlayer; }
		}

		public static bool isEditor
		{
			// Always false here; Unity gives true when running in the Editor.
			get { return false; }
		}

		public static bool isLoadingLevel
		{
			get { return pendingLevel != null; }
		}

		public static IList<string> OpenedUrls
		{
			get { return openedUrls; }
		}

		public static void LoadLevel(string name)
		{
			pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			// Only records the url in OpenedUrls; Unity opens it with the system's browser or
			// handler.
			openedUrls.Add(url);
		}
	}

	public static class Debug
	{
		public static bool quiet;

		public static void Log(object message)
		{
			if (!quiet)
			{
				Console.WriteLine(message);
			}
		}
	}

	public static class Gizmos
	{
		public static readonly List<string> icons = new List<string>();

		public static void DrawIcon(Vector3 center, string name)
		{
			// Records the icon's name and position as text, unlike Unity, which draws the icon in
			// the Scene view.
			icons.Add(name + " " + center);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, assignable values here; Unity's Screen.width and height report the real display
		/// size and cannot be assigned.
		/// </summary>
		public static int width = 480;
		public static int height = 320;
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector2 mouseAxis;
		static readonly HashSet<string> keysDown = new HashSet<string>();
		static bool mouseHeld, mouseDown, mouseUp;

		internal static void Clear()
		{
			keysDown.Clear();
			mouseHeld = mouseDown = mouseUp = false;
			mouseAxis = Vector2.zero;
		}

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = mouseUp = false;
			mouseAxis = Vector2.zero;
		}

		// The host's hands: a key pressed, the mouse pressed or released at a point (bottom-left origin) in the next frame.
		public static void PressKey(string name)
		{
			keysDown.Add(name);
		}

		public static void SetMouse(bool held, Vector3 position)
		{
			mouseDown |= held && !mouseHeld;
			mouseUp |= !held && mouseHeld;
			mouseHeld = held;
			mousePosition = position;
		}

		public static float GetAxis(string axisName)
		{
			// Only "Mouse X" and "Mouse Y" are known, read from mouseAxis as set by the host; any
			// other name gives 0 in this stub.
			return axisName == "Mouse X" ? mouseAxis.x : axisName == "Mouse Y" ? mouseAxis.y : 0f;
		}

		public static bool GetKeyDown(string name)
		{
			return keysDown.Contains(name);
		}

		public static bool GetButtonDown(string buttonName)
		{
			// Only "Jump", tied to the space key, can be down; every other button gives false
			// here, rather than being read from Unity's input settings.
			return buttonName == "Jump" && keysDown.Contains("space");
		}

		public static bool GetMouseButton(int button)
		{
			// Only the left button (0) is tracked; buttons 1 and 2 always give false here, unlike
			// Unity.
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public enum iPhoneTouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct iPhoneTouch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public int tapCount;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput
	{
		public static Vector3 acceleration;
		public static iPhoneTouch[] touches = new iPhoneTouch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}
	}

	public enum iPhoneGeneration
	{
		Unknown,
		iPhone,
		iPhone3G,
		iPhone3GS,
		iPodTouch1Gen,
		iPodTouch2Gen,
		iPodTouch3Gen,
		iPad1Gen,
		iPhone4,
		iPodTouch4Gen
	}

	public enum iPhoneScreenOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		Landscape = LandscapeLeft,
		LandscapeRight
	}

	public enum iPhoneNetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork
	}

	public static class iPhoneSettings
	{
		public static iPhoneGeneration generation = iPhoneGeneration.iPhone3GS;
		public static string systemName = "iPhone OS";
		public static string systemVersion = "4.2";
		public static iPhoneScreenOrientation screenOrientation;
		public static bool screenCanDarken = true;
		public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
	}

	public static class iPhoneKeyboard
	{
		public static bool autorotateToPortrait = true;
		public static bool autorotateToPortraitUpsideDown = true;
		public static bool autorotateToLandscapeRight = true;
		public static bool autorotateToLandscapeLeft = true;
	}

	public static class iPhoneUtils
	{
		// The game's licence check: this stand-in build is never the genuine App Store binary.
		public static bool isApplicationGenuine
		{
			get { return false; }
		}

		// The device's vibrator is not rebuilt.
		public static void Vibrate()
		{
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		// The file the prefs are kept in; setting it reads what it holds.
		public static string FilePath
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file != null && File.Exists(file))
				{
					foreach (string[] row in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(r => r.Length == 3))
					{
						values[row[0]] = row[1] == "i" ? int.Parse(row[2]) : row[1] == "f" ? float.Parse(row[2], CultureInfo.InvariantCulture) : (object)row[2].Replace("\\n", "\n");
					}
				}
			}
		}

		public static void Save()
		{
			// Nothing is written until FilePath has been set; Unity keeps prefs in the platform's
			// own storage.
			if (file != null)
			{
				File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i\t" + p.Value : p.Value is float f ? "f\t" + f.ToString("R", CultureInfo.InvariantCulture) : "s\t" + ((string)p.Value).Replace("\n", "\\n"))));
			}
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
	}

	public static class Resources
	{
		static Dictionary<string, string[]> manifest;
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		// The game's art is not in this repository: every path the scripts load is named in Resources/manifest.txt with
		// its kind, and loads as a blank placeholder of that kind.
		public static Object Load(string path)
		{
			if (manifest == null)
			{
				manifest = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "manifest.txt"))
					.Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)).Where(r => r.Length >= 2 && !r[0].StartsWith("#"))
					.ToDictionary(r => r[0], r => r.Skip(1).ToArray());
			}
			if (loaded.TryGetValue(path, out Object asset) && asset)
			{
				return asset;
			}
			if (!manifest.TryGetValue(path, out string[] entry))
			{
				return null;
			}
			string leaf = path.Split('/').Last();
			switch (entry[0])
			{
				case "texture":
					asset = new Texture2D(64, 64);
					break;
				case "material":
					asset = new Material();
					break;
				case "font":
					asset = new Font();
					break;
				case "audio":
					asset = new AudioClip();
					break;
				default:
					GameObject prefab = new GameObject(leaf, true);
					foreach (string component in entry.Skip(1))
					{
						prefab.AddComponent(Type.GetType("UnityEngine." + component) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(component)).First(t => t != null));
					}
					asset = prefab;
					break;
			}
			asset.name = leaf;
			loaded[path] = asset;
			return asset;
		}
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		public readonly string url;
		public readonly string error;
		readonly byte[] bytes;

		// A real GET of the url (http:// or file://), done before the constructor returns.
		public WWW(string url)
		{
			this.url = url;
			try
			{
				Uri uri = new Uri(url);
				bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
			}
			catch (Exception e)
			{
				error = e.Message;
				bytes = new byte[0];
			}
		}

		public bool isDone
		{
			// Always true, since the constructor finishes the request; Unity's WWW downloads in
			// the background and is not done at first.
			get { return true; }
		}

		public string data
		{
			get { return System.Text.Encoding.UTF8.GetString(bytes); }
		}

		public void LoadImageIntoTexture(Texture2D tex)
		{
			// Stores the raw bytes without decoding them; Unity decodes PNG or JPG data into the
			// texture's pixels.
			tex.imageBytes = bytes;
		}
	}
}
