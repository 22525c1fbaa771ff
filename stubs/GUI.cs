// Stand-in of Unity's immediate-mode GUI (GUI, GUIStyle, GUISkin, GUIContent). Each call records what it drew, in
// screen coordinates, for the host to print; a Button, Toggle or Slider reacts to the click the host posts for the
// frame at a point inside its rect. Nothing is rendered. Written for this project; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public RectOffset border = new RectOffset();
		public RectOffset overflow = new RectOffset();
		public float fixedWidth;
		public float fixedHeight;

		// A style named in a GUI call is looked up in the current skin.
		public static implicit operator GUIStyle(string styleName)
		{
			return GUI.skin.GetStyle(styleName);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle { name = "label" };
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle toggle = new GUIStyle { name = "toggle" };
		public GUIStyle window = new GUIStyle { name = "window" };
		public GUIStyle horizontalSlider = new GUIStyle { name = "horizontalslider" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle(string styleName)
		{
			return new[] { label, button, toggle, window, horizontalSlider }.Concat(customStyles)
				.FirstOrDefault(s => s != null && string.Equals(s.name, styleName, StringComparison.OrdinalIgnoreCase)) ?? new GUIStyle { name = styleName };
		}
	}

	public class GUIContent
	{
		public string text;
		public string tooltip;

		public GUIContent(string text, string tooltip)
		{
			this.text = text;
			this.tooltip = tooltip;
		}
	}

	public class GUIDrawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public string style;
		public bool enabled;

		public override string ToString()
		{
			return kind + " [" + rect.x + "," + rect.y + " " + rect.width + "x" + rect.height + "] " + (text ?? "") + (style != null && style != "" ? " {" + style + "}" : "") + (enabled ? "" : " (disabled)");
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin defaultSkin = new GUISkin();
		static List<GUIDrawn> drawing = new List<GUIDrawn>();
		static readonly Stack<Vector2> origins = new Stack<Vector2>();
		static Vector2? click;
		static Vector2? clickNow;
		public static GUISkin skin = defaultSkin;
		public static bool enabled = true;

		// What the last frame drew, in the order it was drawn.
		public static List<GUIDrawn> Drawn { get; private set; } = new List<GUIDrawn>();

		// A click (GUI coordinates, top-left origin) for the next frame.
		public static void PostClick(Vector2 point)
		{
			click = point;
		}

		internal static void Reset()
		{
			Drawn = new List<GUIDrawn>();
			drawing = new List<GUIDrawn>();
			click = clickNow = null;
			skin = defaultSkin;
			enabled = true;
		}

		// Starts an OnGUI pass; true when it is the pass of a posted click.
		internal static bool BeginFrame()
		{
			drawing = new List<GUIDrawn>();
			origins.Clear();
			clickNow = click;
			click = null;
			return clickNow.HasValue;
		}

		internal static void EndFrame()
		{
			Drawn = drawing;
			clickNow = null;
		}

		static Vector2 Origin
		{
			get { return origins.Count > 0 ? origins.Peek() : Vector2.zero; }
		}

		static bool Draw(string kind, Rect position, string text, GUIStyle style, bool reacts)
		{
			Vector2 origin = Origin;
			Rect onScreen = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height);
			drawing.Add(new GUIDrawn { kind = kind, rect = onScreen, text = text, style = style == null ? null : style.name, enabled = enabled });
			if (reacts && enabled && clickNow.HasValue && onScreen.Contains(clickNow.Value))
			{
				clickNow = null;
				return true;
			}
			return false;
		}

		static string Name(Texture image)
		{
			return image ? "<" + image.name + ">" : "<none>";
		}

		public static void Label(Rect position, string text)
		{
			Draw("Label", position, text, skin.label, false);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, text, style, false);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("Texture", position, Name(image), null, false);
		}

		public static bool Button(Rect position, string text)
		{
			return Draw("Button", position, text, skin.button, true);
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Draw("Button", position, text, style, true);
		}

		public static bool Button(Rect position, GUIContent content)
		{
			// The content's tooltip is dropped here, and this stub has no GUI.tooltip. Unity sets
			// GUI.tooltip to the tooltip of the control under the mouse.
			return Draw("Button", position, content.text, skin.button, true);
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return Draw("Button", position, content.text, style, true);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			return Toggle(position, value, text, skin.toggle);
		}

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			return Draw("Toggle", position, (value ? "[x] " : "[ ] ") + text, style, true) ? !value : value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Vector2? at = clickNow;
			if (Draw("Slider", position, value.ToString("0.###", System.Globalization.CultureInfo.InvariantCulture), skin.horizontalSlider, true))
			{
				float share = Mathf.Clamp01((at.Value.x - position.x - Origin.x) / position.width);
				return leftValue + (rightValue - leftValue) * share;
			}
			return value;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			return Window(id, clientRect, func, text, skin.window);
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Draw("Window", clientRect, text, style, false);
			origins.Push(new Vector2(Origin.x + clientRect.x, Origin.y + clientRect.y));
			// The window function runs at once, inside this call, so its controls are recorded
			// right after the window and before anything drawn later in the pass. Unity defers
			// window functions and draws windows on top of the other controls.
			func(id);
			origins.Pop();
			return clientRect;
		}

		// The scroll position comes back clamped to the content, as the view's scrollbars hold it.
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.x = Mathf.Clamp(scrollPosition.x, 0f, Mathf.Max(viewRect.width - position.width, 0f));
			scrollPosition.y = Mathf.Clamp(scrollPosition.y, 0f, Mathf.Max(viewRect.height - position.height, 0f));
			Draw("ScrollView", position, null, null, false);
			// Nothing is clipped here: controls outside the view are still recorded and still
			// react to a click at their shifted position. Unity clips a scroll view's contents to
			// its position rect.
			origins.Push(new Vector2(Origin.x + position.x - scrollPosition.x, Origin.y + position.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			origins.Pop();
		}
	}
}
