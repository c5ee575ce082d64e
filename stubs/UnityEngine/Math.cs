// Stand-in for the Unity engine's value types (Vector3, Quaternion, Color, Rect, Mathf):
// only the members the game's scripts and the player call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { var v = this; v.Normalize(); return v; } }

		public void Normalize()
		{
			float m = magnitude;
			if (m > 1e-5f) { x /= m; y /= m; z /= m; } else { x = y = z = 0; }
		}

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		internal N.Vector3 N => new N.Vector3(x, y, z);
		internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		/// <summary>Unity's order: z first, then x, then y, in degrees.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			const float d = (float)(Math.PI / 180);
			return From(N.Quaternion.CreateFromYawPitchRoll(y * d, x * d, z * d));
		}

		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		public Vector3 eulerAngles
		{
			get
			{
				var q = N.Quaternion.Normalize(Q);
				double sx = 2 * (q.W * q.X - q.Y * q.Z);
				double ex = Math.Asin(Math.Clamp(sx, -1, 1));
				double ey = Math.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y));
				double ez = Math.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z));
				return new Vector3(Deg(ex), Deg(ey), Deg(ez));
			}
		}

		static float Deg(double r)
		{
			double d = r * 180 / Math.PI % 360;
			if (d < 0) d += 360;
			if (d > 359.9995) d = 0;
			return (float)d;
		}

		/// <summary>The turn that looks along forward with up kept upward, as Unity's.</summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			forward.Normalize();
			// A zero vector gives identity silently, where Unity also logs that the viewing vector
			// is zero.
			if (forward.magnitude == 0) return identity;
			double yaw = Math.Atan2(forward.x, forward.z);
			double pitch = -Math.Asin(Math.Clamp(forward.y, -1, 1));
			return From(N.Quaternion.CreateFromYawPitchRoll((float)yaw, (float)pitch, 0));
		}

		public static Quaternion Inverse(Quaternion q) => From(N.Quaternion.Inverse(q.Q));

		public static Quaternion operator *(Quaternion a, Quaternion b) => From(N.Quaternion.Concatenate(b.Q, a.Q));
		public static Vector3 operator *(Quaternion q, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, N.Quaternion.Normalize(q.Q)));

		internal N.Quaternion Q => new N.Quaternion(x, y, z, w);
		internal static Quaternion From(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white => new Color(1, 1, 1, 1);
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public static float Sqrt(float f) => (float)Math.Sqrt(f);
		/// <summary>
		/// Differences that are odd multiples of 180 can come out as -180 here, where Unity's
		/// DeltaAngle gives 180: for 540, IEEERemainder rounds 1.5 to 2, giving 540 - 720 = -180.
		/// </summary>
		public static float DeltaAngle(float current, float target) => (float)Math.IEEERemainder(target - current, 360);
	}
}
