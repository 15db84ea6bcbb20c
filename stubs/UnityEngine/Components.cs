// Stand-in for Unity's built-in components, physics on boxes, GUI and WWW: only what FallDown calls.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine {

	/// <summary>
	/// Built-in components cut down to what the game touches: every collider is a box, the camera
	/// is always orthographic, and GUI calls draw nothing and only record rectangle and text.
	/// </summary>
	public class Renderer : Component {
		public bool enabled = true;
		Material shared;
		bool own;

		// as Unity documents it: the first read after a material was set makes this renderer's own copy
		public Material material {
			get {
				if (!own && shared) {
					shared = new Material (shared);
					own = true;
				}
				return shared;
			}
			set {
				shared = value;
				own = false;
			}
		}
	}

	public class Material : Object {
		public Color color = Color.white;
		public Shader shader;

		public Material (Shader shader) {
			this.shader = shader;
		}

		public Material (Material source) {
			color = source.color;
			shader = source.shader;
		}
	}

	public class Shader : Object {
		public static Shader Find (string name) {
			// Any name gives a new shader here, unlike Unity, which returns null for a shader it
			// cannot find.
			return new Shader { name = name };
		}
	}

	public class Collider : Component {
		public bool isTrigger;
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal Box bounds { get { return new Box (transform, size, center); } }
	}

	public class BoxCollider : Collider {
	}

	public class CharacterController : Collider {
		// axis by axis, stopping where the box would enter a solid one
		public void Move (Vector3 motion) {
			List<Collider> colliders = Engine.All<Collider> ();
			for (int i = 0; i < 3; i++) {
				Box from = bounds;
				float d = motion [i];
				foreach (Collider c in colliders) {
					Box b = c.bounds, to = from;
					to.min [i] += d;
					to.max [i] += d;
					if (!c.isTrigger && c != this && !from.Overlaps (b) && to.Overlaps (b)) {
						d = d > 0 ? b.min [i] - from.max [i] : b.max [i] - from.min [i];
					}
				}
				Vector3 p = transform.position;
				p [i] += d;
				transform.position = p;
			}
		}
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit) {
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (Collider c in Engine.All<Collider> ()) {
				Box b = c.bounds;
				float near = 0, far = nearest;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin [i], d = ray.direction [i];
					if (d == 0) {
						if (o < b.min [i] || o > b.max [i]) far = -1;
						continue;
					}
					float t1 = (b.min [i] - o) / d, t2 = (b.max [i] - o) / d;
					near = Math.Max (near, Math.Min (t1, t2));
					far = Math.Min (far, Math.Max (t1, t2));
				}
				if (near <= far) {
					nearest = near;
					hit.collider = c;
				}
			}
			return hit.collider;
		}
	}

	// orthographic, looking along +z
	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 1;

		public static Camera main { get { return Engine.All<Camera> ().Find (c => c.gameObject.tag == "MainCamera"); } }

		Vector3 half { get { return new Vector3 (orthographicSize * aspect, orthographicSize, 0); } }

		internal Box view { get { return new Box (transform.position - half, transform.position + half + new Vector3 (0, 0, 1000)); } }

		public Ray ScreenPointToRay (Vector3 position) {
			Vector3 p = new Vector3 (position.x / Screen.width - 0.5f, position.y / Screen.height - 0.5f, 0);
			return new Ray (transform.position + Vector3.Scale (p, half) * 2, new Vector3 (0, 0, 1));
		}

		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 p = position - transform.position;
			return new Vector3 ((p.x / half.x / 2 + 0.5f) * Screen.width, (p.y / half.y / 2 + 0.5f) * Screen.height, p.z);
		}
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public class AnimationClip : Object {
		public float length;
	}

	// no animation runs here: Play only keeps the name of the clip played
	public class Animation : Behaviour {
		public AnimationClip clip;
		public string played;

		public void Play () {
			played = clip.name;
		}

		public void Play (string animation) {
			played = animation;
		}
	}

	// no sound device here: Play is counted
	public class AudioSource : Behaviour {
		public int plays;

		public void Play () {
			plays++;
		}
	}

	public class GUIText : Behaviour {
	}

	public class GUISkin : Object {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// an HTTP GET, done when made; text is empty on failure
	public class WWW {
		static HttpClient client = new HttpClient ();
		public string text = "";

		public WWW (string url) {
			try {
				// Blocks until the response arrives, unlike Unity's WWW, which downloads in the
				// background.
				text = client.GetStringAsync (url).Result;
			} catch (Exception) {
			}
		}

		public static string EscapeURL (string s) {
			return Uri.EscapeDataString (s);
		}
	}

	// immediate mode, from the top-left; what is drawn each frame is kept in drawn
	public static class GUI {
		public static GUISkin skin;
		public static List<KeyValuePair<Rect, string>> drawn = new List<KeyValuePair<Rect, string>> ();
		static Vector2 offset;

		static Rect Draw (Rect r, string text) {
			r = new Rect (r.x + offset.x, r.y + offset.y, r.width, r.height);
			drawn.Add (new KeyValuePair<Rect, string> (r, text));
			return r;
		}

		public static bool Button (Rect position, string text) {
			Vector3 m = Input.mousePosition;
			return Draw (position, text).Contains (new Vector2 (m.x, Screen.height - m.y)) && Input.GetMouseButtonUp (0);
		}

		public static void Label (Rect position, string text) {
			Draw (position, text);
		}

		public static void Box (Rect position, string text) {
			Draw (position, text);
		}

		public static string TextField (Rect position, string text, int maxLength) {
			// Every text field drawn in the frame takes the typed characters here, unlike Unity,
			// where only the focused field does.
			foreach (char c in Input.inputString) {
				if (c == '\b') {
					text = text.Length > 0 ? text.Substring (0, text.Length - 1) : text;
				} else if (text.Length < maxLength) {
					text += c;
				}
			}
			Draw (position, text);
			return text;
		}

		public static Vector2 BeginScrollView (Rect position, Vector2 scrollPosition, Rect viewRect) {
			offset = new Vector2 (position.x - scrollPosition.x, position.y - scrollPosition.y);
			// The scroll position comes back unchanged and nothing is clipped, unlike Unity.
			return scrollPosition;
		}

		public static void EndScrollView () {
			offset = Vector2.zero;
		}
	}
}
