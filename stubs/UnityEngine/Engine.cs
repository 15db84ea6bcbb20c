// Stand-in for the Unity player: levels, frames, messages, coroutines, triggers, visibility and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	/// <summary>
	/// Runs the scripts with no clock or window: each Frame starts new behaviours, sends Update,
	/// steps coroutines, sends LateUpdate, fires trigger and visibility messages, redraws OnGUI,
	/// loads any level asked for and clears one-frame input.
	/// </summary>
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject> ();
		public static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>> ();
		public static bool quit;
		internal static int pending = -1;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator e;
			public float until;
			public int frame;
		}

		static int frame;
		static List<Routine> routines = new List<Routine> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static HashSet<Renderer> seen = new HashSet<Renderer> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		// the components of type T on the level's active objects
		public static List<T> All<T> () where T : Component {
			List<T> all = new List<T> ();
			foreach (GameObject o in objects) {
				if (o.active) all.AddRange (o.components.OfType<T> ());
			}
			return all;
		}

		public static void Load (int index) {
			// No OnDestroy is sent to the old level's scripts here, unlike Unity.
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear ();
			routines.Clear ();
			touching.Clear ();
			seen.Clear ();
			pending = -1;
			Application.loadedLevel = index;
			GUI.drawn.Clear ();
			levels [index].Value ();
			foreach (GameObject o in objects.ToArray ()) SendAll (o, "Awake");
		}

		// takes an object the level builder made out of the level: a prefab
		public static void Prefab (GameObject go) {
			objects.Remove (go);
			foreach (Transform child in go.transform.children) Prefab (child.gameObject);
		}

		public static void Frame () {
			frame++;
			Time.time += Time.deltaTime;
			StartNew ();
			Broadcast ("Update");
			foreach (Routine r in routines.ToArray ()) {
				if (!r.owner || (r.frame < frame && Time.time >= r.until && !Step (r))) routines.Remove (r);
			}
			StartNew ();
			Broadcast ("LateUpdate");
			Triggers ();
			Visibility ();
			GUI.drawn.Clear ();
			Broadcast ("OnGUI");
			if (pending >= 0) Load (pending);
			Input.down.Clear ();
			Input.mouseUp = false;
			Input.inputString = "";
		}

		internal static MethodInfo Method (Type type, string name) {
			MethodInfo m;
			if (!methods.TryGetValue ((type, name), out m)) {
				methods [(type, name)] = m = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			return m;
		}

		static void Send (MonoBehaviour b, string message, object[] args) {
			MethodInfo m = Method (b.GetType (), message);
			if (m != null && b && b.gameObject.active) {
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
			}
		}

		static void SendAll (GameObject go, string message, params object[] args) {
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour) Send ((MonoBehaviour)c, message, args);
			}
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour b in All<MonoBehaviour> ()) {
				if (b.enabled && b.started) Send (b, message, null);
			}
		}

		static void StartNew () {
			foreach (MonoBehaviour b in All<MonoBehaviour> ()) {
				if (b.enabled && !b.started) {
					b.started = true;
					Send (b, "Start", null);
				}
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator e) {
			Routine r = new Routine { owner = owner, e = e };
			if (Step (r)) routines.Add (r);
		}

		// runs a coroutine to its next yield; false once it has ended
		static bool Step (Routine r) {
			if (!r.e.MoveNext ()) return false;
			WaitForSeconds w = r.e.Current as WaitForSeconds;
			r.until = Time.time + (w != null ? w.seconds : 0);
			r.frame = frame;
			return true;
		}

		// copies an object with its children and components, references into the original pointed at the
		// copy, and wakes it
		internal static GameObject Clone (GameObject original, Vector3 position) {
			int first = objects.Count;
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject go = Copy (original, map);
			go.transform.position = position;
			foreach (object o in map.Values) {
				if (!(o is Component)) continue;
				foreach (FieldInfo f in o.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
					object v = f.GetValue (o);
					if (v is Array) {
						Array a = (Array)((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++) a.SetValue (Map (map, a.GetValue (i)), i);
						f.SetValue (o, a);
					} else {
						f.SetValue (o, Map (map, v));
					}
				}
			}
			foreach (GameObject o in objects.GetRange (first, objects.Count - first)) SendAll (o, "Awake");
			return go;
		}

		static object Map (Dictionary<object, object> map, object v) {
			object m;
			return v is Object && map.TryGetValue (v, out m) ? m : v;
		}

		static GameObject Copy (GameObject original, Dictionary<object, object> map) {
			GameObject go = (GameObject)original.Copy ();
			map [original] = go;
			objects.Add (go);
			go.components = original.components.ConvertAll (c => (Component)(map [c] = c.Copy ()));
			go.transform = go.GetComponent<Transform> ();
			go.transform.children = original.transform.children.ConvertAll (c => Copy (c.gameObject, map).transform);
			return go;
		}

		internal static void Destroy (GameObject go) {
			if (!go) return;
			go.destroyed = true;
			objects.Remove (go);
			go.components.ForEach (c => c.destroyed = true);
			foreach (Transform child in go.transform.children.ToArray ()) Destroy (child.gameObject);
			if (go.transform.parent) go.transform.parent.children.Remove (go.transform);
		}

		// after the frame's moves: each CharacterController against the trigger boxes
		static void Triggers () {
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			List<Collider> triggers = All<Collider> ().FindAll (c => c.isTrigger);
			foreach (CharacterController cc in All<CharacterController> ()) {
				foreach (Collider c in triggers) {
					if (c.gameObject != cc.gameObject && cc.bounds.Overlaps (c.bounds)) now.Add ((cc, c));
				}
			}
			foreach (var p in now) {
				if (!touching.Contains (p)) Touch (p, "OnTriggerEnter");
			}
			foreach (var p in touching) {
				if (!now.Contains (p)) Touch (p, "OnTriggerExit");
			}
			touching = now;
		}

		static void Touch ((Collider, Collider) p, string message) {
			SendAll (p.Item1.gameObject, message, p.Item2);
			SendAll (p.Item2.gameObject, message, p.Item1);
		}

		static void Visibility () {
			List<Camera> cameras = All<Camera> ();
			HashSet<Renderer> now = new HashSet<Renderer> ();
			foreach (Renderer r in All<Renderer> ()) {
				Box b = new Box (r.transform, Vector3.one, Vector3.zero);
				if (r.enabled && cameras.Exists (c => c.view.Overlaps (b))) now.Add (r);
			}
			foreach (Renderer r in seen) {
				// Only leaving the view is reported here; Unity also sends OnBecameVisible.
				if (!now.Contains (r)) SendAll (r.gameObject, "OnBecameInvisible");
			}
			seen = now;
		}
	}

	public static class Application {
		public static int loadedLevel;

		// takes effect at the end of the frame
		public static void LoadLevel (int index) {
			Engine.pending = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Engine.levels.FindIndex (l => l.Key == name));
		}

		public static void Quit () {
			Engine.quit = true;
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
		public static float step = 0.02f;

		/// <summary>
		/// A fixed step scaled by timeScale, unlike Unity, where deltaTime is the real time the
		/// last frame took.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static string inputString = "";
		public static bool mouseUp;
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		public static HashSet<KeyCode> down = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key) {
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}

		public static bool GetMouseButtonUp (int button) {
			// The button number is ignored here, unlike Unity, which tracks each button apart.
			return mouseUp;
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed portrait size here, unlike Unity, where these come from the real display.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class SystemInfo {
		public static string deviceName { get { return Environment.MachineName; } }
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int seed { set { random = new System.Random (value); } }

		// the max left out
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}
