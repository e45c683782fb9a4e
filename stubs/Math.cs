// Stand-in for Unity's math types (Vector3, Vector2, Quaternion, Mathf, Random, Color): only the
// members that src/ calls. Quaternion.Euler applies z, then x, then y, as Unity does.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 (float x, float y) : this (x, y, 0)
		{
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public static Vector3 up => new Vector3 (0, 1, 0);
		internal static Vector3 right => new Vector3 (1, 0, 0);

		internal float magnitude => (float)Math.Sqrt (Dot (this, this));
		/// <summary>
		/// A zero vector gives NaN components here, while Unity's normalized returns the zero
		/// vector.
		/// </summary>
		internal Vector3 normalized => this * (1 / magnitude);

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		internal static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		internal static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		internal float x, y, z, w;

		internal Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion Euler (float x, float y, float z)
		{
			return AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);
		}

		internal static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			float half = angle * Mathf.Deg2Rad / 2, s = (float)Math.Sin (half);
			return new Quaternion (n.x * s, n.y * s, n.z * s, (float)Math.Cos (half));
		}

		internal static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		// Angles in degrees, each read back in 0..360, from the rotation matrix R = Ry Rx Rz.
		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - x * w), m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z);
				float m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
				float m20 = 2 * (x * z - y * w), m00 = 1 - 2 * (y * y + z * z);
				float ax = Mathf.Asin (-m12), ay, az;
				if (Math.Abs (m12) < 0.99999f) {
					ay = Mathf.Atan2 (m02, m22);
					az = Mathf.Atan2 (m10, m11);
				} else {
					ay = Mathf.Atan2 (-m20, m00);
					az = 0;
				}
				return new Vector3 (Degrees (ax), Degrees (ay), Degrees (az));
			}
		}

		static float Degrees (float radians)
		{
			float d = radians * Mathf.Rad2Deg % 360;
			return d < 0 ? d + 360 : d;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	public static class Mathf
	{
		internal const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		internal static float Asin (float f) => (float)Math.Asin (Math.Clamp (f, -1f, 1f));

		internal static float Atan2 (float y, float x) => (float)Math.Atan2 (y, x);

		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);

		// Takes the shorter way round, so 350 to 10 passes through 0.
		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp (t, 0, 1);
		}
	}

	public static class Random
	{
		/// <summary>
		/// Draws from the generator that Engine seeds with 0, so each run gives the same numbers.
		/// It never returns max, which Unity's float Range can return.
		/// </summary>
		public static float Range (float min, float max) => min + (max - min) * (float)Engine.random.NextDouble ();
	}

	public struct Color
	{
		internal float r, g, b, a;

		public static Color red => new Color { r = 1, g = 0, b = 0, a = 1 };
	}
}
