// Stand-in for the Unity engine's Rect and Vector2.
using System;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		// Moves current towards target by at most maxDistanceDelta.
		public static Vector2 MoveTowards (Vector2 current, Vector2 target, float maxDistanceDelta) {
			float distance = Distance (current, target);
			if (distance <= maxDistanceDelta)
				return target;
			float part = maxDistanceDelta / distance;
			return new Vector2 (current.x + (target.x - current.x) * part, current.y + (target.y - current.y) * part);
		}

		/// <summary>
		/// Both ToString methods here print bare numbers, as (1, 0); Unity's print fixed decimals,
		/// and Rect's names each field.
		/// </summary>
		public override string ToString () {
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center {
			set { x = value.x - width / 2; y = value.y - height / 2; }
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString () {
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}
}
