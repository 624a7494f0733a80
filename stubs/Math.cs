// Stand-in for the Unity engine: its vector and rotation math (y up, z forward, x right, degrees),
// done by System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			N.Vector3 toTarget = target.N - current.N;
			float distance = toTarget.Length ();
			if (distance <= maxDistanceDelta || distance == 0)
				return target;
			return current + From (toTarget) * (maxDistanceDelta / distance);
		}

		public override string ToString () => FormattableString.Invariant ($"({x:0.00}, {y:0.00}, {z:0.00})");

		internal N.Vector3 N => new N.Vector3 (x, y, z);
		internal static Vector3 From (N.Vector3 v) => new Vector3 (v.X, v.Y, v.Z);
	}

	public struct Quaternion {
		internal N.Quaternion q;

		internal Quaternion (N.Quaternion q)
		{
			this.q = q;
		}

		/// <summary>
		/// Internal here, while Unity's Quaternion.identity is public to game code.
		/// </summary>
		internal static Quaternion identity => new Quaternion (N.Quaternion.Identity);
		/// <summary>
		/// Unity keeps Deg2Rad on Mathf as a public constant; here it is internal to Quaternion.
		/// </summary>
		internal const float Deg2Rad = MathF.PI / 180;

		// Turns z onto forward, with y as close to upwards as it can be.
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			if (forward.N == N.Vector3.Zero)
				return identity;
			N.Vector3 f = N.Vector3.Normalize (forward.N);
			N.Vector3 r = N.Vector3.Normalize (N.Vector3.Cross (upwards.N, f));
			N.Vector3 u = N.Vector3.Cross (f, r);
			return new Quaternion (N.Quaternion.CreateFromRotationMatrix (new N.Matrix4x4 (
				r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)));
		public static Quaternion AngleAxis (float angle, Vector3 axis) => new Quaternion (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.N), angle * Deg2Rad));

		// a * b turns by b first, then by a.
		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (a.q * b.q);
		public static Vector3 operator * (Quaternion rotation, Vector3 point) => Vector3.From (N.Vector3.Transform (point.N, rotation.q));
	}

	public static class Mathf {
		public static int CeilToInt (float f) => (int)MathF.Ceiling (f);
		public static int FloorToInt (float f) => (int)MathF.Floor (f);
		public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max);
		public static int Min (int a, int b) => Math.Min (a, b);
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
