// Stand-in for the game engine (not the engine itself): scenes, the frame loop, physics contacts, mouse messages
// and what is drawn, driven by the host program through this class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<string> drawn = new List<string>();
		internal static string pendingLevel;
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> contacts = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static Dictionary<(Type, string), (MethodInfo method, bool takesArgument)> methods = new Dictionary<(Type, string), (MethodInfo, bool)>();

		public static bool quit;

		// Clears the scene, the registered scenes, PlayerPrefs and time, as at a new start of the game.
		public static void Reset() {
			objects.Clear();
			doomed.Clear();
			scenes.Clear();
			contacts.Clear();
			PlayerPrefs.prefs.Clear();
			Time.timeScale = 1;
			AudioListener.pause = false;
			quit = false;
			pendingLevel = null;
		}

		// Scenes get their build index in the order they are added.
		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		public static void Load(string name) {
			foreach (GameObject g in objects.ToArray()) {
				if (!Kept(g)) Kill(g);
			}
			contacts.Clear();
			Application.loadedLevel = scenes.FindIndex(s => s.name == name);
			scenes[Application.loadedLevel].build();
		}

		static bool Kept(GameObject g) { return g.kept || (g.transform.parent != null && Kept(g.transform.parent.gameObject)); }

		// Takes an object and its children out of the scene: a prefab, known only to the fields that hold it.
		public static GameObject Prefab(GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children) Prefab(child.gameObject);
			return g;
		}

		public static void Click(float x, float y) { Press(x, y, TouchPhase.Began); }
		// The dragging finger lifts at (x, y): a GUI button there takes the release as a click.
		public static void Lift(float x, float y) { Press(x, y, TouchPhase.Ended); }
		static void Press(float x, float y, TouchPhase phase) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.touches = new[] { new Touch { phase = phase } };
			Frame();
		}
		public static void Key(KeyCode key) {
			Input.key = key;
			Frame();
		}
		public static void Drag(float dy) {
			Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(0, dy) } };
			Frame();
		}
		public static void Wait(int frames) {
			for (int i = 0; i < frames && !quit; i++) Frame();
		}

		// One frame of 1/60 s: Start, physics, mouse, Update, LateUpdate, OnGUI, then destroys and a scene load.
		public static void Frame() {
			List<Behaviour> live = Active<Behaviour>();
			foreach (Behaviour b in live) {
				if (!b.started && Alive(b)) {
					b.started = true;
					Send(b, "Start");
				}
			}
			// Physics does not step while time is stopped.
			if (Time.timeScale > 0) Physics();
			if (Input.GetMouseButtonDown(0)) {
				Collider2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
				if (hit) SendAll(hit.gameObject, "OnMouseDown", null);
			}
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" }) {
				if (message == "OnGUI") drawn.Clear();
				foreach (Behaviour b in live) {
					if (!b.started || !Alive(b)) continue;
					if (message == "OnGUI") GUILayout.Reset();
					Send(b, message);
				}
			}
			foreach (Object o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			Input.key = KeyCode.None;
			Input.touches = new Touch[0];
		}

		static bool Alive(Behaviour b) { return !b.destroyed && b.gameObject.activeInHierarchy; }

		// The components of type T on active objects, in scene order.
		internal static List<T> Active<T>() {
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
		}

		// Moves rigidbodies, then sends contact messages to both objects of each overlapping pair of colliders.
		static void Physics() {
			foreach (Rigidbody2D body in Active<Rigidbody2D>()) {
				body.transform.position += (Vector3)body.velocity * Time.deltaTime;
			}
			List<BoxCollider2D> colliders = Active<BoxCollider2D>();
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					BoxCollider2D a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
					now.Add((a, b));
					string phase = contacts.Contains((a, b)) ? "Stay2D" : "Enter2D";
					if (a.isTrigger || b.isTrigger) {
						SendAll(a.gameObject, "OnTrigger" + phase, b);
						SendAll(b.gameObject, "OnTrigger" + phase, a);
					} else {
						SendAll(a.gameObject, "OnCollision" + phase, new Collision2D(b.gameObject));
						SendAll(b.gameObject, "OnCollision" + phase, new Collision2D(a.gameObject));
					}
				}
			}
			foreach ((BoxCollider2D a, BoxCollider2D b) in contacts) {
				if (!now.Contains((a, b)) && a && b && (a.isTrigger || b.isTrigger)) {
					SendAll(a.gameObject, "OnTriggerExit2D", b);
					SendAll(b.gameObject, "OnTriggerExit2D", a);
				}
			}
			contacts = now;
		}

		static void SendAll(GameObject g, string message, object arg) {
			foreach (Component c in g.components.ToArray()) Send(c, message, arg);
		}

		// Messages are found by name whatever their access.
		internal static void Send(Component c, string message, params object[] args) {
			var key = (c.GetType(), message);
			if (!methods.TryGetValue(key, out var found)) {
				MethodInfo m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[key] = found = (m, m != null && m.GetParameters().Length > 0);
			}
			found.method?.Invoke(c, BindingFlags.DoNotWrapExceptions, null, found.takesArgument ? args : null, null);
		}

		static void Kill(Object o) {
			o.destroyed = true;
			if (o is GameObject g) {
				objects.Remove(g);
				g.transform.parent?.children.Remove(g.transform);
				foreach (Component c in g.components) c.destroyed = true;
				foreach (Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		// Instantiate: copies the object with its children and components; references inside it point to the copy.
		internal static GameObject Copy(GameObject original) {
			var map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, null, map);
			copy.name = original.name + "(Clone)";
			copy.active = true;
			foreach (KeyValuePair<Object, Object> pair in map) {
				if (!(pair.Key is Component from) || from is Transform) continue;
				for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						f.SetValue(pair.Value, Remap(f.GetValue(from), map));
					}
				}
			}
			foreach (Object c in map.Values) {
				if (c is Component component) Send(component, "Awake");
			}
			return copy;
		}

		static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map) {
			GameObject g = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			map[o] = g;
			map[o.transform] = g.transform;
			g.transform.parent = parent;
			g.transform.localPosition = o.transform.localPosition;
			foreach (Component c in o.components) {
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Add(n);
				map[c] = n;
			}
			foreach (Transform child in o.transform.children) Clone(child.gameObject, g.transform, map);
			return g;
		}

		static object Remap(object value, Dictionary<Object, Object> map) {
			if (value is Object o && map.TryGetValue(o, out Object n)) return n;
			if (value is Dictionary<string, bool> d) return new Dictionary<string, bool>(d);
			if (value is Object[] array) {
				Object[] copy = (Object[])array.Clone();
				for (int i = 0; i < copy.Length; i++) copy[i] = (Object)Remap(copy[i], map);
				return copy;
			}
			return value;
		}

		// What the screen shows: sprites in the main camera's view (centre in screen pixels, origin bottom left),
		// the GUI drawn in the last frame, other cameras, and the sound.
		public static List<string> Shown() {
			var lines = new List<string>();
			Camera main = Camera.main;
			foreach (Component c in Active<Component>()) {
				if (c is SpriteRenderer r && r.sprite != null) {
					Vector3 p = main.WorldToScreenPoint(c.transform.position);
					if (p.x < 0 || p.y < 0 || p.x > Screen.width || p.y > Screen.height) continue;
					lines.Add(string.Format("sprite {0} {1} at ({2:0}, {3:0}){4}", c.name, r.sprite.name, p.x, p.y, r.color.Equals(Color.white) ? "" : " colour " + r.color));
				} else if (c is Camera k && k != main) {
					lines.Add("camera " + c.name + " rect " + k.rect + " size " + k.orthographicSize);
				} else if (c is AudioSource s && s.isPlaying) {
					lines.Add("sound " + c.name + " playing" + (AudioListener.pause ? ", listener paused" : ""));
				}
			}
			lines.AddRange(drawn);
			return lines;
		}
	}
}
