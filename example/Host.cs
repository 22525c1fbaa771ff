// The short host that stands in for the Unity player on the iPhone: it builds the objects of each scene (Scenes),
// runs the stand-in's player loop and turns typed commands into the player's hands (touches, clicks, tilt, keys)
// and into the events the physics engine would deliver (triggers and collisions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace MadOBall3D.Example
{
	/// <summary>
	/// Commands typed into Run only queue inputs; Frames then applies at most one queued input at
	/// the start of each frame, before PlayerLoop.RunFrame, so one command can span several frames.
	/// </summary>
	public class Host
	{
		readonly TextWriter output;
		/// <summary>
		/// Each action sets the input state for exactly one frame. A tap queues two actions: Began
		/// in the first frame, Ended in the second.
		/// </summary>
		readonly Queue<Action> frameInputs = new Queue<Action>();
		/// <summary>
		/// The one touch still down after the last applied input. It is null after an Ended phase
		/// or when several fingers touch at once.
		/// </summary>
		iPhoneTouch? heldTouch;

		public Host(TextWriter output)
		{
			this.output = output;
		}

		// A new start of the game at the given scene, with the device's screen, the PlayerPrefs file and the news URL.
		public void Start(string scene, int width = 480, int height = 320, string prefsFile = null, string newsUrl = null)
		{
			// Screen, device generation, prefs file, news URL and scene builder are all set before
			// LoadFirstScene, so the first scene's scripts already see them.
			PlayerLoop.Reset();
			Screen.width = width;
			Screen.height = height;
			// Only the width picks the device: 1024 gives iPad1Gen, 960 gives iPhone4, and any
			// other width (the default 480, for instance) gives iPhone3GS.
			iPhoneSettings.generation = width == 1024 ? iPhoneGeneration.iPad1Gen : width == 960 ? iPhoneGeneration.iPhone4 : iPhoneGeneration.iPhone3GS;
			PlayerPrefs.FilePath = prefsFile;
			// A null URL leaves GameController.NewsUrl as it already is.
			if (newsUrl != null)
			{
				GameController.NewsUrl = newsUrl;
			}
			PlayerLoop.SceneBuilder = Scenes.Build;
			PlayerLoop.LoadFirstScene(scene);
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				// Touches are cleared every frame, so a touch lasts only for the frame its input
				// runs unless it is repeated as held below.
				iPhoneInput.touches = new iPhoneTouch[0];
				if (frameInputs.Count > 0)
				{
					frameInputs.Dequeue()();
				}
				else if (heldTouch.HasValue)
				{
					// With no queued input, a held finger is repeated as Stationary with zero
					// movement. Touch stores it as held again because its phase is not Ended.
					iPhoneTouch held = heldTouch.Value;
					held.phase = iPhoneTouchPhase.Stationary;
					held.deltaPosition = Vector2.zero;
					Touch(held);
				}
				PlayerLoop.RunFrame();
			}
		}

		/// <summary>
		/// Needs at least one touch, since the mouse mirrors touches[0]. The mouse is down only
		/// while a single unfinished touch is held, so the two-finger tap reports the mouse up.
		/// </summary>
		void Touch(params iPhoneTouch[] touches)
		{
			iPhoneInput.touches = touches;
			heldTouch = touches.Length == 1 && touches[0].phase != iPhoneTouchPhase.Ended ? touches[0] : (iPhoneTouch?)null;
			Input.SetMouse(heldTouch.HasValue, touches[0].position);
		}

		// Touches are typed in GUI coordinates (top-left origin); iPhoneInput delivers them from the bottom-left.
		static iPhoneTouch At(float x, float y, iPhoneTouchPhase phase, int finger = 0)
		{
			// The y axis is flipped: on a 320-high screen, typed (100, 20) becomes (100, 300).
			return new iPhoneTouch { fingerId = finger, position = new Vector2(x, Screen.height - y), phase = phase, tapCount = 1, deltaTime = PlayerLoop.FrameTime };
		}

		// Runs one typed command; returns false for quit.
		public bool Run(string line)
		{
			string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without running anything.
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				return true;
			}
			string rest = line.Trim().Substring(words[0].Length).Trim();
			// Every word after the command becomes a float, or NaN when it is not a number. For
			// example, "click Play 2" gives [NaN, 2].
			float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
			try
			{
				switch (words[0])
				{
					case "frames":
						// Without a number one frame runs; "frames 2.7" runs 2 because the cast
						// truncates.
						Frames(n.Length > 0 ? (int)n[0] : 1);
						PrintScreen();
						return true;
					case "screen":
						PrintScreen();
						return true;
					case "click":
						Click(rest, n);
						return true;
					case "tap":
						Expect(n, 2);
						frameInputs.Enqueue(() => Touch(At(n[0], n[1], iPhoneTouchPhase.Began)));
						frameInputs.Enqueue(() => Touch(At(n[0], n[1], iPhoneTouchPhase.Ended)));
						return true;
					case "hold":
						Expect(n, 2);
						frameInputs.Enqueue(() => Touch(At(n[0], n[1], iPhoneTouchPhase.Began)));
						return true;
					case "drag":
						Expect(n, 4);
						frameInputs.Enqueue(() => Touch(At(n[0], n[1], iPhoneTouchPhase.Began)));
						frameInputs.Enqueue(() =>
						{
							// The typed offset is in GUI coordinates, so the y delta is negated
							// for iPhoneInput. For drag 100 100 50 20 on a 320-high screen, the
							// finger lands at (100, 220), moves to (150, 200) and reports a delta
							// of (50, -20).
							iPhoneTouch moved = At(n[0] + n[2], n[1] + n[3], iPhoneTouchPhase.Moved);
							moved.deltaPosition = new Vector2(n[2], -n[3]);
							Touch(moved);
						});
						// A drag leaves the finger held, so later frames repeat it as Stationary
						// until release.
						return true;
					case "release":
						frameInputs.Enqueue(() =>
						{
							// The held touch is read when this frame runs, not when release is
							// typed. Without one, an Ended touch at GUI (0, 0) is sent.
							iPhoneTouch ended = heldTouch ?? At(0f, 0f, iPhoneTouchPhase.Ended);
							ended.phase = iPhoneTouchPhase.Ended;
							Touch(ended);
						});
						return true;
					case "tap2":
						frameInputs.Enqueue(() => Touch(At(200f, 160f, iPhoneTouchPhase.Began), At(280f, 160f, iPhoneTouchPhase.Began, 1)));
						frameInputs.Enqueue(() => Touch(At(200f, 160f, iPhoneTouchPhase.Ended), At(280f, 160f, iPhoneTouchPhase.Ended, 1)));
						return true;
					case "tilt":
						// Tilt takes effect at once, not in a queued frame; a missing number
						// throws and is reported below.
						iPhoneInput.acceleration = new Vector3(n[0], n[1], n[2]);
						return true;
					case "key":
						Input.PressKey(rest);
						return true;
					case "login":
						OpenFeint.LogInForTest(words[1], words.Skip(2).ToArray());
						return true;
					case "network":
						// "none" and "carrier" are recognised; any other text, including none at
						// all, means WiFi.
						iPhoneSettings.internetReachability = rest == "none" ? iPhoneNetworkReachability.NotReachable : rest == "carrier" ? iPhoneNetworkReachability.ReachableViaCarrierDataNetwork : iPhoneNetworkReachability.ReachableViaWiFiNetwork;
						return true;
					case "show":
						output.WriteLine(rest + " = " + Format(Show(rest)));
						return true;
					case "quit":
						PlayerLoop.Quit();
						return false;
					default:
						// Commands not handled here go to the scene's handlers; only when none
						// claims the word is it reported as unknown.
						if (!Scenes.Command(words, n, output))
						{
							output.WriteLine("unknown command: " + words[0]);
						}
						return true;
				}
			}
			catch (IndexOutOfRangeException)
			{
				// Any IndexOutOfRangeException thrown while the command runs, including inside
				// Scenes.Command or a frame, ends up here as this message.
				output.WriteLine("missing numbers: " + line.Trim());
				return true;
			}
		}

		// Touches read their numbers in the frame they run: a command short of numbers is refused when it is typed.
		static void Expect(float[] n, int count)
		{
			if (n.Length < count)
			{
				throw new IndexOutOfRangeException();
			}
		}

		void Click(string text, float[] n)
		{
			Vector2 point;
			// Two parseable numbers are a GUI point. Anything else, such as "click 10 x", is
			// looked up as a control's text.
			if (n.Length == 2 && !n.Any(float.IsNaN))
			{
				point = new Vector2(n[0], n[1]);
			}
			else
			{
				// Prefers the last clickable control in GUI.Drawn whose text is the text itself or
				// ends with "] " and the text. Failing that, it takes the last drawn item of any
				// kind whose trimmed text matches.
				GUIDrawn control = GUI.Drawn.LastOrDefault(d => d.kind != "Label" && d.kind != "Texture" && d.kind != "Window" && d.text != null && (d.text == text || d.text.EndsWith("] " + text)))
					?? GUI.Drawn.LastOrDefault(d => d.text != null && d.text.Trim() == text);
				if (control == null)
				{
					output.WriteLine("no control drawn with the text: " + text);
					return;
				}
				// Clicks the centre of the control: a rect at (10, 20) sized 100x40 gives (60,
				// 40).
				point = new Vector2(control.rect.x + control.rect.width / 2f, control.rect.y + control.rect.height / 2f);
			}
			// The press takes one frame (GUI click plus mouse down) and the release the next. The
			// mouse point uses the bottom-left origin.
			frameInputs.Enqueue(() =>
			{
				GUI.PostClick(point);
				Input.SetMouse(true, new Vector3(point.x, Screen.height - point.y, 0f));
			});
			frameInputs.Enqueue(() => Input.SetMouse(false, new Vector3(point.x, Screen.height - point.y, 0f)));
		}

		void PrintScreen()
		{
			output.WriteLine("scene " + Application.loadedLevelName + ", frame " + Time.frameCount + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture));
			foreach (GUIDrawn drawn in GUI.Drawn)
			{
				output.WriteLine("  " + drawn);
			}
			// Only active objects are listed, and GUIText only when it is enabled and not empty.
			foreach (GameObject go in PlayerLoop.Objects.Where(go => go.active))
			{
				if (go.guiText && go.guiText.enabled && go.guiText.text != "")
				{
					output.WriteLine("  GUIText " + go.name + ": " + go.guiText.text.Replace("\n", " / "));
				}
				if (go.guiTexture && go.guiTexture.enabled)
				{
					Rect r = go.guiTexture.pixelInset;
					output.WriteLine("  GUITexture " + go.name + " [" + r.x + "," + r.y + " " + r.width + "x" + r.height + "]");
				}
			}
			// Clearing the list after printing makes each screen list only the sounds played since
			// the previous print.
			foreach (string sound in AudioSource.played)
			{
				output.WriteLine("  sound " + sound);
			}
			AudioSource.played.Clear();
		}

		// A member of an object's component (object.Component.member) or a static member (Type.member).
		public static object Show(string expression)
		{
			// The first part is tried as an object name, then as a type whose static member is the
			// second part. Each further part is a component of a GameObject, or else a field or
			// property. For example, "Player.Rigidbody.velocity" goes from the object to its
			// Rigidbody to its velocity.
			string[] parts = expression.Split('.');
			object value = PlayerLoop.Objects.FirstOrDefault(go => go.name == parts[0]);
			int next = 1;
			if (value == null)
			{
				Type type = TypeNamed(parts[0]);
				if (type == null)
				{
					return "no object or type named " + parts[0];
				}
				value = Member(type, null, parts[1]);
				next = 2;
			}
			for (int i = next; i < parts.Length && value != null; i++)
			{
				// An unknown type name is looked up as typeof(void) rather than null; when no
				// component comes back, the part is read as a member instead.
				Component component = value is GameObject go ? go.GetComponent(TypeNamed(parts[i]) ?? typeof(void)) : null;
				value = component ?? Member(value.GetType(), value, parts[i]);
			}
			return value;
		}

		// A type of the game's scripts or of the stand-ins (UnityEngine's or global).
		static Type TypeNamed(string name)
		{
			return typeof(GameController).Assembly.GetType(name) ?? typeof(Physics).Assembly.GetType("UnityEngine." + name) ?? typeof(Physics).Assembly.GetType(name);
		}

		// Without a target only static members can be read.
		static object Member(Type type, object target, string name)
		{
			// Non-public and inherited static members are included; instance members only when
			// there is a target. Fields are tried before properties.
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy | (target == null ? 0 : BindingFlags.Instance);
			FieldInfo field = type.GetField(name, flags);
			if (field != null)
			{
				return field.GetValue(target);
			}
			PropertyInfo property = type.GetProperty(name, flags);
			// A missing member yields a message string, which is then printed as the value.
			return property != null ? property.GetValue(target) : "no " + (target == null ? "static " : "") + "member " + name;
		}

		static string Format(object value)
		{
			// Collections are formatted element by element, recursively; strings are excluded even
			// though they are enumerable.
			if (value is System.Collections.IEnumerable items && !(value is string))
			{
				return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
			}
			// Floats show at most four decimals: 0.123456 prints as 0.1235, and 1.5 as 1.5.
			return value is float f ? f.ToString("0.####", CultureInfo.InvariantCulture) : value == null ? "null" : value.ToString();
		}
	}
}
