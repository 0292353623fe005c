// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUILayoutUtility, GUIStyle, GUIContent, Event), plain:
// every frame OnGUI runs in a Repaint pass where each control drawn writes one line to Player.ScreenLines and keeps
// its rect; a control the host clicked (Player.ClickGUI) first gets a MouseDown pass at the centre of that rect.
// Layout stacks rects: 20 high, the group's width in a vertical group, 100 wide in a horizontal one, unless sized.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, Repaint, Used }
	public enum FontStyle { Normal, Bold }
	public enum TextAnchor { MiddleLeft, MiddleRight }

	public class Event
	{
		public static Event current;
		public EventType type;
		public Vector2 mousePosition;
		public int clickCount;
		public void Use() { type = EventType.Used; }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor;
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name = "";
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public RectOffset margin, padding;

		public static implicit operator GUIStyle(string name) { return new GUIStyle { name = name }; }

		public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
		{
			Draw(position, content.text, isHover, isActive, on, hasKeyboardFocus);
		}

		public void Draw(Rect position, string text, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
		{
			GUI.Control(position, text, (on ? "> " : "") + text);
		}
	}

	public class GUILayoutOption
	{
		internal float? width, height;
	}

	public static class GUI
	{
		// the controls (text, rect) drawn in this frame's Repaint pass, and in the last frame's
		internal static List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>(), last = drawn;

		public static void Label(Rect position, string text) { Control(position, text, text); }

		// Draws a control in the Repaint pass; true when this MouseDown event lands on it (the event is then used).
		internal static bool Control(Rect r, string text, string line)
		{
			Event e = Event.current;
			if (e.type == EventType.Repaint)
			{
				drawn.Add(new KeyValuePair<string, Rect>(text, r));
				Player.ScreenLines.Add(line ?? "");
			}
			if (e.type != EventType.MouseDown || !r.Contains(e.mousePosition)) return false;
			e.Use();
			return true;
		}
	}

	public static class GUILayoutUtility
	{
		class Group { public float x, y, w, used, across; public bool horiz, area; }
		static readonly Stack<Group> groups = new Stack<Group>();

		public static Rect GetRect(GUIContent content, GUIStyle style) { return Take(null); }

		internal static void Reset() { groups.Clear(); Area(new Rect(0, 0, Screen.width, Screen.height)); }

		internal static void Area(Rect r) { groups.Push(new Group { x = r.x, y = r.y, w = r.width, area = true }); }

		internal static void Begin(bool horiz)
		{
			Group p = groups.Peek();
			groups.Push(p.horiz ? new Group { x = p.x + p.used, y = p.y, w = 100, horiz = horiz }
			                    : new Group { x = p.x, y = p.y + p.used, w = p.w, horiz = horiz });
		}

		internal static void End()
		{
			Group g = groups.Pop();
			if (!g.area) Take(g.horiz ? g.used : g.across, g.horiz ? g.across : g.used);
		}

		internal static Rect Take(GUILayoutOption[] options)
		{
			float? w = null, h = null;
			if (options != null)
				foreach (var o in options) { w = o.width ?? w; h = o.height ?? h; }
			Group g = groups.Peek();
			return Take(w ?? (g.horiz ? 100 : g.w), h ?? 20);
		}

		static Rect Take(float w, float h)
		{
			Group g = groups.Peek();
			Rect r = g.horiz ? new Rect(g.x + g.used, g.y, w, h) : new Rect(g.x, g.y + g.used, w, h);
			g.used += g.horiz ? w : h;
			g.across = Mathf.Max(g.across, g.horiz ? h : w);
			return r;
		}
	}

	public static class GUILayout
	{
		static bool Do(string text, string line, GUILayoutOption[] o) { return GUI.Control(GUILayoutUtility.Take(o), text, line); }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption { width = width }; }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption { height = height }; }

		public static void Label(string text, params GUILayoutOption[] options) { Do(text, text, options); }
		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { Do(text, text, options); }
		public static string TextArea(string text, params GUILayoutOption[] options) { Do(text, text, options); return text; }
		public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) { Do(text, text, options); return text; }

		public static bool Button(string text, params GUILayoutOption[] options) { return Do(text, text, options); }
		// an image button's text is the texture's name
		public static bool Button(Texture image, params GUILayoutOption[] options) { return Button(image ? image.name : "", options); }
		public static bool RepeatButton(Texture image, params GUILayoutOption[] options) { return Button(image, options); }

		public static bool Toggle(bool value, string text, params GUILayoutOption[] options)
		{
			return Do(text, (value ? "[x] " : "[ ] ") + text, options) != value;
		}

		// Its line (and text to click) is the value; a click sets the value under the mouse.
		public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
		{
			Rect r = GUILayoutUtility.Take(options);
			string s = Vector3.F(value, "F3");
			if (!GUI.Control(r, s, s)) return value;
			return leftValue + (rightValue - leftValue) * Mathf.Clamp01((Event.current.mousePosition.x - r.x) / r.width);
		}

		public static void BeginArea(Rect screenRect) { GUILayoutUtility.Area(screenRect); }
		public static void BeginArea(Rect screenRect, GUIStyle style) { GUILayoutUtility.Area(screenRect); }
		public static void EndArea() { GUILayoutUtility.End(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { GUILayoutUtility.Begin(true); }
		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { GUILayoutUtility.Begin(true); }
		public static void EndHorizontal() { GUILayoutUtility.End(); }
		public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { GUILayoutUtility.Begin(false); }
		public static void EndVertical() { GUILayoutUtility.End(); }
		public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { GUILayoutUtility.Begin(false); return scrollPosition; }
		public static void EndScrollView() { GUILayoutUtility.End(); }
	}

	public static partial class Player
	{
		static string click, lastClick;
		static int guiFrame, lastClickFrame;

		/// <summary>Stand-in only: next frame's OnGUI clicks the control last drawn with this text, the mouse
		/// moved to its centre (the same text in two frames in a row is a double click).</summary>
		public static void ClickGUI(string text) { click = text; }

		static partial void RunGUI()
		{
			guiFrame++;
			int i = click == null ? -1 : GUI.last.FindIndex(d => d.Key == click);
			if (i >= 0)
			{
				Rect r = GUI.last[i].Value;
				var at = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
				Input.mousePosition = new Vector3(at.x, Screen.height - at.y, 0);
				int count = click == lastClick && lastClickFrame == guiFrame - 1 ? 2 : 1;
				GUIPass(new Event { type = EventType.MouseDown, mousePosition = at, clickCount = count });
				lastClick = click;
				lastClickFrame = guiFrame;
			}
			click = null;
			GUI.drawn = new List<KeyValuePair<string, Rect>>();
			Vector3 m = Input.mousePosition;
			GUIPass(new Event { type = EventType.Repaint, mousePosition = new Vector2(m.x, Screen.height - m.y) });
			GUI.last = GUI.drawn;
		}

		static void GUIPass(Event e)
		{
			foreach (Behaviour b in Behaviours())
			{
				Event.current = e;
				GUILayoutUtility.Reset();
				if (b is GUIText t) { if (e.type == EventType.Repaint && !string.IsNullOrEmpty(t.text)) ScreenLines.Add(t.text); }
				else Call(b, "OnGUI");
			}
			Event.current = null;
		}
	}
}
