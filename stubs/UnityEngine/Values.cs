// Stand-in for Unity's value types and maths: only what FallDown's scripts and host call.
using System;

namespace UnityEngine {

	/// <summary>
	/// Unity value types reduced to the members in use.
	/// </summary>
	public struct Vector2 {
		public float x, y;
		public static Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3 (0, 0, 0);
		public static Vector3 one = new Vector3 (1, 1, 1);
		public static Vector3 up = new Vector3 (0, 1, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index other than 0 or 1 gives z here, unlike Unity, which throws for an index
		/// outside 0 to 2.
		/// </summary>
		public float this [int i] {
			get { return i == 0 ? x : i == 1 ? y : z; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float f) { return new Vector3 (a.x * f, a.y * f, a.z * f); }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		/// <summary>
		/// Prints three one-decimal numbers separated by spaces, unlike Unity's form with
		/// parentheses and commas.
		/// </summary>
		public override string ToString () { return string.Format ("{0:0.0} {1:0.0} {2:0.0}", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color white = new Color (1, 1, 1, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 p) {
			return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
		}
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray (Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public enum Space { World }

	public enum KeyCode { Space, Escape }

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs (f); }
		public static int FloorToInt (float f) { return (int)Math.Floor (f); }
		public static int RoundToInt (float f) { return (int)Math.Round (f); }

		// eases towards target, a share of the way each frame, and lands on it when close
		public static float SmoothDamp (float current, float target, ref float currentVelocity, float smoothTime) {
			currentVelocity = (target - current) / smoothTime;
			float next = current + (target - current) * Math.Min (1, Time.deltaTime / smoothTime);
			return Math.Abs (target - next) < 0.01f ? target : next;
		}
	}

	// an axis-aligned box, for colliders, renderers and camera views
	struct Box {
		public Vector3 min, max;

		public Box (Transform t, Vector3 size, Vector3 center) {
			Vector3 c = t.position + Vector3.Scale (center, t.localScale), half = Vector3.Scale (size, t.localScale) * 0.5f;
			min = c - half;
			max = c + half;
		}

		public Box (Vector3 min, Vector3 max) {
			this.min = min;
			this.max = max;
		}

		public bool Overlaps (Box o) {
			for (int i = 0; i < 3; i++) {
				if (min [i] >= o.max [i] || o.min [i] >= max [i]) return false;
			}
			return true;
		}
	}
}
