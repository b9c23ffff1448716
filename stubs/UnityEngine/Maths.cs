// A stand-in for the Unity engine: vectors, rotations, colours and rectangles; the rotation maths is
// handed on to System.Numerics.
using System;
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		public float magnitude { get { return Num.Vector3.Distance(N, Num.Vector3.Zero); } }
		/// <summary>
		/// A zero vector gives NaN components here; Unity returns zero for vectors with a magnitude
		/// at or below 1e-5.
		/// </summary>
		public Vector3 normalized { get { return From(Num.Vector3.Normalize(N)); } }

		internal Num.Vector3 N { get { return new Num.Vector3(x, y, z); } }
		internal static Vector3 From(Num.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return From(a.N + b.N); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return From(a.N - b.N); }
		public static Vector3 operator *(Vector3 a, float d) { return From(a.N * d); }
		public static Vector3 operator *(float d, Vector3 a) { return From(a.N * d); }
		public static Vector3 operator /(Vector3 a, float d) { return From(a.N / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return Num.Vector3.DistanceSquared(a.N, b.N) < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return N.GetHashCode(); }

		public static Vector3 Scale(Vector3 a, Vector3 b) { return From(a.N * b.N); }

		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal Num.Quaternion N { get { return new Num.Quaternion(x, y, z, w); } }
		static Quaternion From(Num.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return From(Num.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		// Unity's angles turn z first, then x, then y, each in 0..360.
		public Vector3 eulerAngles
		{
			get
			{
				float m12 = 2 * (y * z - w * x);
				float ax = (float)Math.Asin(Mathf.Clamp(-m12, -1f, 1f));
				float ay, az;
				if (Math.Abs(m12) < 0.99999f)
				{
					ay = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
				{
					ay = (float)Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
					az = 0;
				}
				return new Vector3(Wrap(ax * Mathf.Rad2Deg), Wrap(ay * Mathf.Rad2Deg), Wrap(az * Mathf.Rad2Deg));
			}
		}

		static float Wrap(float angle) { angle %= 360f; return angle < 0 ? angle + 360f : angle; }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.N * b.N); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(Num.Vector3.Transform(v.N, q.N)); }

		public static Quaternion Inverse(Quaternion q) { return From(Num.Quaternion.Inverse(q.N)); }
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return From(Num.Quaternion.Slerp(a.N, b.N, Mathf.Clamp01(t))); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return From(Num.Quaternion.Lerp(a.N, b.N, Mathf.Clamp01(t))); }

		public static float Angle(Quaternion a, Quaternion b)
		{
			float dot = Math.Min(Math.Abs(Num.Quaternion.Dot(a.N, b.N)), 1f);
			return dot > 0.999999f ? 0f : (float)Math.Acos(dot) * 2f * Mathf.Rad2Deg;
		}

		/// <summary>
		/// This is internal here, as is LookRotation below, so scripts cannot call either of them;
		/// both are public in Unity.
		/// </summary>
		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis.N), angle * Mathf.Deg2Rad));
		}

		public static Quaternion FromToRotation(Vector3 from, Vector3 to)
		{
			Num.Vector3 a = Num.Vector3.Normalize(from.N), b = Num.Vector3.Normalize(to.N);
			float dot = Num.Vector3.Dot(a, b);
			if (dot < -0.999999f)
			{
				Num.Vector3 axis = Num.Vector3.Cross(Num.Vector3.UnitX, a);
				if (axis.LengthSquared() < 1e-6f) axis = Num.Vector3.Cross(Num.Vector3.UnitY, a);
				return From(Num.Quaternion.CreateFromAxisAngle(Num.Vector3.Normalize(axis), (float)Math.PI));
			}
			Num.Vector3 cross = Num.Vector3.Cross(a, b);
			return From(Num.Quaternion.Normalize(new Num.Quaternion(cross, 1 + dot)));
		}

		internal static Quaternion LookRotation(Vector3 forward, Vector3 up)
		{
			Num.Vector3 f = Num.Vector3.Normalize(forward.N);
			Num.Vector3 r = Num.Vector3.Normalize(Num.Vector3.Cross(up.N, f));
			Num.Vector3 u = Num.Vector3.Cross(f, r);
			Num.Matrix4x4 basis = new Num.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return From(Num.Quaternion.CreateFromRotationMatrix(basis));
		}
	}

	/// <summary>
	/// Offers only identity, TRS and MultiplyPoint3x4, with no element access or operators, far
	/// less than Unity's matrix.
	/// </summary>
	public struct Matrix4x4
	{
		Num.Matrix4x4 m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m = Num.Matrix4x4.Identity }; } }

		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale)
		{
			return new Matrix4x4 { m = Num.Matrix4x4.CreateScale(scale.N) * Num.Matrix4x4.CreateFromQuaternion(rotation.N) * Num.Matrix4x4.CreateTranslation(position.N) };
		}

		public Vector3 MultiplyPoint3x4(Vector3 point) { return Vector3.From(Num.Vector3.Transform(point.N, m)); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)Math.PI / 180f;
		public const float Rad2Deg = 180f / (float)Math.PI;
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b) : this(r, g, b, 1f) { }
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}

		Num.Vector4 N { get { return new Num.Vector4(r, g, b, a); } }
		public static bool operator ==(Color x, Color y) { return Num.Vector4.DistanceSquared(x.N, y.N) < 1e-10f; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color && this == (Color)other; }
		public override int GetHashCode() { return N.GetHashCode(); }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public float xMax { get { return x + width; } }
		public float yMax { get { return y + height; } }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < xMax && point.y >= y && point.y < yMax; }
		public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
	}
}
