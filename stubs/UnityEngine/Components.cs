// Stand-in for the game engine (not the engine itself): its components and services, only what the scripts in src/ and the example host use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Sprite : Object { }

	public class Texture2D : Object {
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public static class Screen {
		/// <summary>
		/// Always 960 by 640 in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	// Orthographic: orthographicSize world units from the middle of the screen to its top edge.
	public class Camera : Behaviour {
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main {
			get {
				GameObject g = Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return g == null ? null : g.GetComponent<Camera>();
			}
		}
		float PixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) * PixelsPerUnit + Screen.width / 2f, (w.y - c.y) * PixelsPerUnit + Screen.height / 2f, w.z - c.z);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;

		Vector3 Center { get { return transform.position + offset; } }
		internal bool Overlaps(BoxCollider2D o) {
			Vector3 a = Center, b = o.Center;
			return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
		}
		internal bool Contains(Vector2 p) {
			Vector3 a = Center;
			return Math.Abs(a.x - p.x) <= size.x / 2 && Math.Abs(a.y - p.y) <= size.y / 2;
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; private set; }
		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public Vector2 position { get { return transform.position; } }
	}

	public struct RaycastHit2D {
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D {
		// Only a zero-length ray: the topmost collider (nearest the camera, then the newest) under the point.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			BoxCollider2D best = null;
			int ignored = LayerMask.NameToLayer("Ignore Raycast");
			foreach (BoxCollider2D c in Engine.Active<BoxCollider2D>()) {
				if (c.gameObject.layer != ignored && c.Contains(origin) && (best == null || c.transform.position.z <= best.transform.position.z)) {
					best = c;
				}
			}
			return new RaycastHit2D { collider = best };
		}
	}

	public static class LayerMask {
		static Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 }, { "Ignore Raycast", 2 } };
		public static int NameToLayer(string layerName) {
			if (!layers.ContainsKey(layerName)) {
				// An unknown name gets a new layer number here; Unity returns -1 for a layer name
				// that is not defined.
				layers[layerName] = 6 + layers.Count;
			}
			return layers[layerName];
		}
	}

	public class Animator : Behaviour {
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool b) && b; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	public class AudioSource : Behaviour {
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		void Start() {
			if (playOnAwake) Play();
		}
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Gizmos {
		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which draws the line in the scene view.
		/// </summary>
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public enum KeyCode { None, Escape = 27 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	// Set by Engine.Click, Key, Drag and Lift for one frame. The mouse button goes down with a touch that
	// begins and up with one that ends.
	public static class Input {
		internal static KeyCode key;
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Touched(TouchPhase.Began); }
		internal static bool Touched(TouchPhase phase) { return touches.Length > 0 && touches[0].phase == phase; }
		public static bool GetKeyDown(KeyCode k) { return k == key; }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// A fixed scaled 1/60 s per frame; Unity measures the real time since the last frame.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum SystemLanguage { English, Vietnamese }

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static SystemLanguage systemLanguage {
			// Read from the LANG variable with only two outcomes; Unity reports the device's
			// language from many values.
			get { return (Environment.GetEnvironmentVariable("LANG") ?? "").StartsWith("vi") ? SystemLanguage.Vietnamese : SystemLanguage.English; }
		}
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.quit = true; }
	}

	// Kept for the run.
	public static class PlayerPrefs {
		internal static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) { return prefs.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return prefs.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
	}
}
