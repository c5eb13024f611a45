// Stand-in for the engine's math types: Vector3, Quaternion, Color and Mathf, doing the real math.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public Vector3 (float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public override string ToString () {
			return Mathf.Format (x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		/// <summary>
		/// Internal here, so scripts cannot use it, though Unity's Quaternion.identity,
		/// Quaternion.AngleAxis and Mathf.Deg2Rad are public.
		/// </summary>
		internal static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		internal Quaternion (float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		internal static Quaternion AngleAxis (float degrees, Vector3 axis) {
			float half = degrees * Mathf.Deg2Rad / 2, length = MathF.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			Vector3 v = axis * (MathF.Sin (half) / length);
			return new Quaternion (v.x, v.y, v.z, MathF.Cos (half));
		}

		// Degrees, turned about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis (y, Vector3.up) * AngleAxis (x, new Vector3 (1, 0, 0)) * AngleAxis (z, Vector3.forward);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			float cos = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (cos < 0) {
				cos = -cos;
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
			}
			float wa = 1 - t, wb = t;
			if (cos < 0.9999f) {
				float angle = MathF.Acos (cos), sin = MathF.Sin (angle);
				wa = MathF.Sin (wa * angle) / sin;
				wb = MathF.Sin (wb * angle) / sin;
			}
			return new Quaternion (wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public override string ToString () {
			return Mathf.Format (x, y, z, w);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public override string ToString () {
			return "RGBA" + Mathf.Format (r, g, b, a);
		}
	}

	public static class Mathf {
		public const float PI = MathF.PI;
		internal const float Deg2Rad = PI / 180;

		public static float Sin (float f) {
			return MathF.Sin (f);
		}

		/// <summary>
		/// Unity's own Vector3, Quaternion and Color ToString are not what this prints: here every
		/// value is a plain F2 list, so tests comparing strings compare to two decimals.
		/// </summary>
		internal static string Format (params float[] values) {
			return "(" + string.Join (", ", Array.ConvertAll (values, v => v.ToString ("F2", CultureInfo.InvariantCulture))) + ")";
		}
	}
}
