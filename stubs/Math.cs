// Plain stand-in for Unity's engine: vectors, rotations and the math helpers that the scripts call.
// Rotations are handed on to System.Numerics, whose yaw/pitch/roll order is Unity's Z, then X, then Y.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float this[int index]
		{
			get { return index == 0 ? x : index == 1 ? y : z; }
			// Any index other than 0 or 1 reaches z here; Unity's indexer throws for an index
			// outside 0..2.
			set { if(index == 0) x = value; else if(index == 1) y = value; else z = value; }
		}

		public float magnitude { get { return n.Length(); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-6f ? this * (1 / m) : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.n * d); }

		public static float Dot(Vector3 a, Vector3 b) { return N.Vector3.Dot(a.n, b.n); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(N.Vector3.Cross(a.n, b.n)); }

		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = Dot(from.normalized, to.normalized);
			return (float)System.Math.Acos(Mathf.Clamp(d, -1, 1)) * Mathf.Rad2Deg;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(N.Vector3.Lerp(a.n, b.n, Mathf.Clamp(t, 0, 1)));
		}

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion
	{
		internal N.Quaternion q;
		internal Quaternion(N.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		// Angles in 0..360 that Euler turns back into this rotation.
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward, u = this * Vector3.up, r = this * Vector3.right;
				float x = (float)System.Math.Asin(Mathf.Clamp(-f.y, -1, 1));
				float y = (float)System.Math.Atan2(f.x, f.z), z = (float)System.Math.Atan2(r.y, u.y);
				return new Vector3(Mathf.Repeat(x * Mathf.Rad2Deg, 360), Mathf.Repeat(y * Mathf.Rad2Deg, 360), Mathf.Repeat(z * Mathf.Rad2Deg, 360));
			}
		}

		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross(upwards, f);
			// Up parallel to forward leaves no roll to keep: the shortest turn onto forward stays finite.
			if(r.magnitude < 1e-6f)
			{
				return FromToRotation(Vector3.forward, f);
			}
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return new Quaternion(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized, axis = Vector3.Cross(a, b);
			float d = Vector3.Dot(a, b);
			if(axis.magnitude < 1e-6f)
			{
				if(d >= 0)
				{
					return identity;
				}
				axis = Vector3.Cross(a, System.Math.Abs(a.x) < 0.9f ? Vector3.right : Vector3.up);
			}
			return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.n, (float)System.Math.Acos(Mathf.Clamp(d, -1, 1))));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp(t, 0, 1))); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp(t, 0, 1))); }
		public static Quaternion Inverse(Quaternion rotation) { return new Quaternion(N.Quaternion.Inverse(rotation.q)); }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.q * b.q); }
		public static Vector3 operator *(Quaternion rotation, Vector3 point) { return new Vector3(N.Vector3.Transform(point.n, rotation.q)); }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity, Deg2Rad = (float)System.Math.PI / 180, Rad2Deg = 1 / Deg2Rad;

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

		public static float Repeat(float t, float length)
		{
			return Clamp(t - (float)System.Math.Floor(t / length) * length, 0, length);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);

		/// <summary>
		/// Seeds System.Random, so a seed yields a different sequence than Unity's generator does.
		/// </summary>
		public static void InitState(int seed) { generator = new System.Random(seed); }
		public static int Range(int min, int max) { return max > min ? generator.Next(min, max) : min; }
		/// <summary>
		/// NextDouble stays below 1, so max is never returned, while Unity's float Range and value
		/// include both ends.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return (float)generator.NextDouble(); } }
	}
}
