// Stand-in for Unity's immediate-mode GUI: each frame's labels, textures, text fields and scrollbars
// are recorded with their rectangles on the 320 x 530 screen, for the text screen of `show`.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextClipping { Overflow, Clip }
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum EventType { Repaint }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
		public TextClipping clipping;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUISkin : Object
	{
		public GUIStyle textField = new GUIStyle();
	}

	public class Event
	{
		static Event theEvent = new Event();
		public static Event current { get { return theEvent; } }
		public Vector2 mousePosition { get { return GUI.toContent(Input.guiMouse); } }
		// OnGUI runs once a frame here, and that pass draws: it is the repaint.
		public EventType type { get { return EventType.Repaint; } }
	}

	public static class GUIUtility
	{
		// The screen is the 320 x 530 that the GUI is laid out for: the scale is always 1.
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot) { }
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		internal static List<string> drawn = new List<string>();
		internal static string typedText;
		static Stack<(Rect view, Vector2 scroll)> views = new Stack<(Rect, Vector2)>();

		internal static void BeginFrame() { drawn.Clear(); views.Clear(); }

		internal static Vector2 toContent(Vector2 p)
		{
			foreach ((Rect view, Vector2 scroll) v in views) p = new Vector2(p.x - v.view.x + v.scroll.x, p.y - v.view.y + v.scroll.y);
			return p;
		}

		static void record(string what, Rect r)
		{
			foreach ((Rect view, Vector2 scroll) v in views)
			{
				r = new Rect(r.x + v.view.x - v.scroll.x, r.y + v.view.y - v.scroll.y, r.width, r.height);
				// An element partly inside a scroll view is recorded whole, with its full
				// rectangle, whereas Unity clips it to the view.
				if (r.x >= v.view.x + v.view.width || r.x + r.width <= v.view.x || r.y >= v.view.y + v.view.height || r.y + r.height <= v.view.y) return;
			}
			drawn.Add(what + " at " + r);
		}

		static string quote(string text) { return "\"" + (text ?? "").Replace("\n", " | ") + "\""; }

		public static void Label(Rect position, string text, GUIStyle style)
		{
			string what = "label " + quote(text);
			// A label whose text matches the last recorded entry is dropped, unlike Unity, which
			// draws every call to GUI.Label.
			if (drawn.Count > 0 && drawn[drawn.Count - 1].StartsWith(what + " at ")) return;
			record(what, position);
		}

		public static void DrawTexture(Rect position, Texture image) { DrawTexture(position, image, ScaleMode.StretchToFill, true, 0); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image, scaleMode, true, 0); }
		/// <summary>
		/// The scale mode, alpha blending and aspect arguments are ignored and only the texture's
		/// name and rectangle are recorded, whereas Unity fits the image by the scale mode.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			record("texture " + (image ? image.name : "(none)"), position);
		}

		public static string TextField(Rect position, string text, int maxLength)
		{
			if (typedText != null) { text = typedText.Length > maxLength ? typedText.Substring(0, maxLength) : typedText; typedText = null; }
			record("textfield " + quote(text), position);
			return text;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			scrollPosition.x = Math.Clamp(scrollPosition.x, 0, Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = Math.Clamp(scrollPosition.y, 0, Math.Max(0, viewRect.height - position.height));
			views.Push((position, scrollPosition));
			return scrollPosition;
		}

		public static void EndScrollView() { views.Pop(); }

		// A press on the track puts the middle of the thumb where the press is.
		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
		{
			Vector2 mouse = Event.current.mousePosition;
			if (Input.GetMouseButton(0) && position.Contains(mouse))
				value = Math.Clamp(topValue + (mouse.y - position.y) / position.height * (bottomValue - topValue) - size / 2, topValue, bottomValue - size);
			record("scrollbar " + value + " of " + topValue + "-" + bottomValue, position);
			return value;
		}
	}
}
