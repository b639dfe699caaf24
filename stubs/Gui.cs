// Stand-in for the game engine's API (not the engine): immediate-mode GUI recorded as text lines in Engine.gui.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle { }

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle(), label = new GUIStyle(), textField = new GUIStyle(), box = new GUIStyle();
	}

	/// <summary>One OnGUI pass: counters, and the host's requests for it.</summary>
	internal static class GuiPass
	{
		internal static int buttons, fields, sliders;
		internal static string clickCaption;
		internal static int clickNumber;
		internal static readonly Dictionary<int, string> typed = new Dictionary<int, string>();
		internal static readonly Dictionary<int, float> slid = new Dictionary<int, float>();
		internal static Vector2? drag;
		internal static bool dragged;

		internal static void Begin() { buttons = fields = sliders = 0; Engine.gui.Clear(); }
		internal static void Clear() { clickCaption = null; clickNumber = 0; typed.Clear(); slid.Clear(); drag = null; dragged = false; }
		internal static void Line(string kind, string text) => Engine.gui.Add(string.IsNullOrEmpty(text) ? kind + ":" : kind + ": " + text);
		internal static string Num(float f) => f.ToString(CultureInfo.InvariantCulture);
		internal static bool Caption(string text)
		{
			if (clickCaption == null || text != clickCaption) return false;
			clickCaption = null;
			return true;
		}
		internal static bool Button(string text)
		{
			int n = ++buttons;
			Line("Button #" + n, text);
			return Caption(text ?? "") | n == clickNumber;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static GUISkin skin { get; set; } = new GUISkin();
		/// <summary>
		/// The matrix is only stored in this stub and nothing applies it, unlike Unity, where
		/// GUI.matrix transforms every control drawn after it is set.
		/// </summary>
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;

		public static void Box(Rect position, string text) => GuiPass.Line("Box", text);
		public static void Label(Rect position, string text) => GuiPass.Line("Label", text);
		public static void Label(Rect position, string text, GUIStyle style) => GuiPass.Line("Label", text);
		/// <summary>
		/// Position and style are ignored here: the button adds a text line and returns true only
		/// when the host asked for its caption or its number in this pass, whereas Unity returns
		/// true when the user clicks inside position.
		/// </summary>
		public static bool Button(Rect position, string text) => GuiPass.Button(text);
		public static bool Button(Rect position, string text, GUIStyle style) => GuiPass.Button(text);
		public static bool Button(Rect position, Texture image) => GuiPass.Button(image?.name);
		public static string TextField(Rect position, string text) => TextField(position, text, null);
		public static string TextField(Rect position, string text, GUIStyle style)
		{
			int n = ++GuiPass.fields;
			if (GuiPass.typed.TryGetValue(n, out var t)) text = t;
			GuiPass.Line("TextField #" + n, text);
			return text;
		}
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			int n = ++GuiPass.sliders;
			if (GuiPass.slid.TryGetValue(n, out var v)) value = v;
			// A slider always holds a value of its range.
			value = Mathf.Clamp(value, Mathf.Min(leftValue, rightValue), Mathf.Max(leftValue, rightValue));
			GuiPass.Line("Slider #" + n, GuiPass.Num(value) + " (" + GuiPass.Num(leftValue) + ".." + GuiPass.Num(rightValue) + ")");
			return value;
		}
		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			for (int i = 0; i < texts.Length; i++) if (GuiPass.Caption(texts[i])) { selected = i; break; }
			GuiPass.Line("Toolbar", string.Join("|", texts.Select((t, i) => i == selected ? "[" + t + "]" : t)));
			return selected;
		}
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image) => Window(id, clientRect, func, image?.name, true);
		static Rect Window(int id, Rect r, WindowFunction func, string caption, bool _)
		{
			GuiPass.Line("Window", caption);
			GuiPass.dragged = false;
			func(id);
			if (GuiPass.dragged && GuiPass.drag is Vector2 d) { r.x += d.x; r.y += d.y; GuiPass.drag = null; }
			GuiPass.dragged = false;
			return r;
		}
		public static void DragWindow() => GuiPass.dragged = true;
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			Engine.gui.Add("ScrollView");
			return scrollPosition;
		}
		public static void EndScrollView() { }
	}

	public static class GUILayout
	{
		/// <summary>
		/// Empty in this stub, unlike Unity, which confines the GUILayout controls that follow to
		/// screenRect until EndArea.
		/// </summary>
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Label(string text) => GuiPass.Line("Label", text);
		public static void Label(Texture image) => GuiPass.Line("Label", image?.name);
		public static bool Button(string text, GUIStyle style) => GuiPass.Button(text);
	}
}
