// Stand-in for the Unity engine's immediate-mode GUI: it records what OnGUI draws each frame and
// answers the clicks and slides that the start hands it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if (!styles.ContainsKey(styleName)) styles[styleName] = new GUIStyle();
			return styles[styleName];
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>One control that OnGUI drew, with its rect on the screen.</summary>
		public class Control
		{
			public string kind;
			public string text;
			public Rect rect;
			public float value;
			public bool inWindow;
		}

		public static GUISkin skin;
		public static Color contentColor = Color.white;

		/// <summary>What the last frame drew, in order.</summary>
		public static List<Control> Drawn = new List<Control>();
		static List<Control> drawing = new List<Control>();
		static Stack<Vector2> offsets = new Stack<Vector2>();
		static int windowDepth;
		static string clickText;
		static int clickNumber;
		static bool clickInWindow;
		static int clickSeen;
		static int slideNumber;
		static float slideValue;
		static int slidersSeen;

		internal static void Clear()
		{
			Drawn = new List<Control>();
			clickText = null;
			slideNumber = 0;
		}

		/// <summary>The next frame clicks the number-th button or toggle drawn with this text; null when taken.</summary>
		public static string Click(string text, int number)
		{
			int found = 0;
			bool inWindow = false;
			foreach (Control c in Drawn)
				if ((c.kind == "Button" || c.kind == "Toggle") && c.text == text) { found++; inWindow |= c.inWindow; }
			if (found < number) return "No button or toggle \"" + text + "\" (" + number + ") on the screen";
			clickText = text;
			clickNumber = number;
			clickInWindow = inWindow;
			return null;
		}

		/// <summary>The next frame gives the number-th slider drawn this value.</summary>
		public static void Slide(int number, float value)
		{
			slideNumber = number;
			slideValue = value;
		}

		internal static void BeginFrame()
		{
			drawing = new List<Control>();
			offsets.Clear();
			windowDepth = 0;
			clickSeen = 0;
			slidersSeen = 0;
		}

		internal static void EndFrame()
		{
			Drawn = drawing;
			clickText = null;
			slideNumber = 0;
		}

		static Control Record(string kind, Rect position, string text)
		{
			Vector2 offset = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			Control c = new Control();
			c.kind = kind;
			c.text = text;
			c.rect = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			c.inWindow = windowDepth > 0;
			drawing.Add(c);
			return c;
		}

		static bool Clicked(Control c)
		{
			if (clickText == null || c.text != clickText || (clickInWindow && !c.inWindow)) return false;
			clickSeen++;
			if (clickSeen != clickNumber) return false;
			clickText = null;
			return true;
		}

		public static void Label(Rect position, string text) { Record("Label", position, text); }

		public static void Box(Rect position, string text) { Record("Box", position, text); }

		/// <summary>
		/// Unity returns true when the mouse is released over the button's rect. Here it returns
		/// true only for the control a queued text click picks, and the rect plays no part.
		/// </summary>
		public static bool Button(Rect position, string text) { return Clicked(Record("Button", position, text)); }

		public static bool Toggle(Rect position, bool value, string text)
		{
			Control c = Record("Toggle", position, text);
			if (Clicked(c)) value = !value;
			c.value = value ? 1 : 0;
			return value;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
		{
			Control c = Record("Slider", position, "");
			slidersSeen++;
			// The thumb cannot be dragged here. The value changes only when a slide command named
			// this slider, counted from 1 in drawing order, and it is clamped to the range; in
			// Unity it follows the pointer.
			if (slidersSeen == slideNumber) value = Mathf.Clamp(slideValue, leftValue, rightValue);
			c.value = value;
			return value;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition = new Vector2(Mathf.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width)), Mathf.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height)));
			Vector2 offset = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			offsets.Push(new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y));
			return scrollPosition;
		}

		public static void EndScrollView() { offsets.Pop(); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Vector2 offset = offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
			offsets.Push(new Vector2(offset.x + clientRect.x, offset.y + clientRect.y));
			windowDepth++;
			func(id);
			windowDepth--;
			offsets.Pop();
			return clientRect;
		}

		/// <summary>
		/// This body is empty, so no window order is kept here, while Unity raises the window above
		/// the others.
		/// </summary>
		public static void BringWindowToFront(int windowID) { }
	}
}
