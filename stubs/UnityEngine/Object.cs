// Stand-in for Unity's object model: objects, components, transforms and behaviours.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>
	/// A world position here just adds parent offsets, ignoring parent rotation and scale, unlike
	/// Unity.
	/// </summary>
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return (object)o != null && !o.destroyed;
		}

		internal Object Copy () {
			return (Object)MemberwiseClone ();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			// The rotation is ignored and only a GameObject may be passed, unlike Unity, which
			// also copies components.
			return Engine.Clone ((GameObject)original, position);
		}

		public static void Destroy (Object o) {
			// Destruction happens at once here, unlike Unity, which waits until after the current
			// Update loop.
			Engine.Destroy ((GameObject)o);
		}
	}

	public class GameObject : Object {
		public Transform transform;
		public List<Component> components = new List<Component> ();
		public bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return (T)components.Find (c => c is T);
		}

		public void SetActiveRecursively (bool state) {
			active = state;
			foreach (Transform child in transform.children) {
				child.gameObject.SetActiveRecursively (state);
			}
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (o => o.active && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		Transform parentT;
		public List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public Vector3 position {
			get { return parentT ? parentT.position + localPosition : localPosition; }
			set { localPosition = parentT ? value - parentT.position : value; }
		}

		// as in Unity, a new parent keeps the child's world position
		public Transform parent {
			get { return parentT; }
			set {
				Vector3 p = position;
				if (parentT) parentT.children.Remove (this);
				parentT = value;
				if (value) value.children.Add (this);
				position = p;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform Find (string name) {
			return children.Find (c => c.name == name);
		}

		public void Translate (Vector3 translation, Space relativeTo) {
			position += translation;
		}

		public Vector3 TransformDirection (Vector3 d) {
			// Only the y angle turns the direction, unlike Unity, which applies the full rotation.
			double a = eulerAngles.y * System.Math.PI / 180;
			float c = (float)System.Math.Cos (a), s = (float)System.Math.Sin (a);
			return new Vector3 (d.x * c + d.z * s, d.y, d.z * c - d.x * s);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Engine.Method (GetType (), methodName).Invoke (this, null));
		}
	}
}
