// Stand-in for the game engine (not the engine itself): its immediate-mode GUI, which records what is drawn instead of drawing it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class GUIStyle { }

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public class GUILayoutOption { }

	public static class GUI {
		public static Matrix4x4 matrix;
		public static GUISkin skin = new GUISkin();

		public static void Label(Rect position, string text, GUIStyle style) { GUILayout.Draw("label \"" + text + "\"", position, true); }
		public static void Label(Rect position, Texture2D image) { GUILayout.Draw("texture " + image.name, position, true); }
	}

	// Areas and scroll views nest; GUI.* rects are relative to the innermost one, and what lies outside the
	// visible part of an area is neither drawn nor clicked.
	public static class GUILayout {
		class Area {
			public float x, y, width, cursor;
			public Rect clip;
		}
		static List<Area> areas = new List<Area>();
		static Area Top { get { return areas[areas.Count - 1]; } }

		internal static void Reset() {
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
			areas.Clear();
			areas.Add(new Area { width = Screen.width, clip = new Rect(-1e6f, -1e6f, 2e6f, 2e6f) });
		}

		public static void BeginArea(Rect r, GUIStyle style) {
			Area p = Top;
			float x = p.x + r.x, y = p.y + r.y;
			float left = Math.Max(x, p.clip.x), top = Math.Max(y, p.clip.y);
			float right = Math.Min(x + r.width, p.clip.x + p.clip.width), bottom = Math.Min(y + r.height, p.clip.y + p.clip.height);
			areas.Add(new Area { x = x, y = y, width = r.width, clip = new Rect(left, top, right - left, bottom - top) });
		}
		public static void EndArea() { areas.RemoveAt(areas.Count - 1); }

		public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical) {
			scrollPosition.y = Math.Max(0, scrollPosition.y);
			Area p = Top;
			areas.Add(new Area { x = p.x, y = p.y - scrollPosition.y, width = p.width, clip = p.clip });
			return scrollPosition;
		}
		public static void EndScrollView() { EndArea(); }
		public static void BeginVertical(GUIStyle style) { }
		public static void EndVertical() { }
		public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption(); }
		public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption(); }

		// Buttons stack top down, each as tall as its image and 10 pixels below the one before.
		public static bool Button(Texture2D image, GUIStyle style, params GUILayoutOption[] options) {
			Area a = Top;
			Rect r = new Rect(a.x, a.y + a.cursor + 10, a.width, image.height);
			a.cursor += image.height + 10;
			if (!Draw("button " + image.name, r, false) || !(Input.GetMouseButtonDown(0) || Input.Touched(TouchPhase.Ended))) return false;
			Matrix4x4 m = GUI.matrix;
			float x = (Input.mousePosition.x - m.position.x) / m.scale.x, y = (Screen.height - Input.mousePosition.y - m.position.y) / m.scale.y;
			return Inside(x, y, r) && Inside(x, y, a.clip);
		}

		static bool Inside(float x, float y, Rect r) { return x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height; }

		// Records what is drawn with its place on the screen: centre (origin bottom left, as clicks take it) and size.
		internal static bool Draw(string what, Rect r, bool inArea) {
			Area a = Top;
			if (inArea) r = new Rect(r.x + a.x, r.y + a.y, r.width, r.height);
			Rect c = a.clip;
			if (r.x >= c.x + c.width || r.x + r.width <= c.x || r.y >= c.y + c.height || r.y + r.height <= c.y) return false;
			Matrix4x4 m = GUI.matrix;
			float w = r.width * m.scale.x, h = r.height * m.scale.y;
			float x = r.x * m.scale.x + m.position.x + w / 2, y = Screen.height - (r.y * m.scale.y + m.position.y + h / 2);
			Engine.drawn.Add(string.Format("gui {0} at ({1:0}, {2:0}) size {3:0}x{4:0}", what, x, y, w, h));
			return true;
		}
	}
}
