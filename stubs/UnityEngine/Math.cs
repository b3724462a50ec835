// Stand-in for the Unity engine's math types (Unity can't run here): just what the game's scripts
// call, in Unity 4's API, with System.Numerics doing the rotations.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n { get { return new N.Vector3(x, y, z); } }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return n.Length(); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.n + b.n); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.n - b.n); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.n * f); }
		public static Vector3 operator /(Vector3 a, float f) { return new Vector3(a.n / f); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
		}

		// Turns current toward target by at most maxRadiansDelta, and its length by at most
		// maxMagnitudeDelta.
		public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
		{
			Vector3 a = current.normalized, b = target.normalized;
			float angle = (float)Math.Acos(Math.Clamp(N.Vector3.Dot(a.n, b.n), -1, 1));
			Vector3 dir = angle <= maxRadiansDelta ? b : (a * (float)Math.Sin(angle - maxRadiansDelta) + b * (float)Math.Sin(maxRadiansDelta)) / (float)Math.Sin(angle);
			float m = current.magnitude, change = Math.Clamp(target.magnitude - m, -maxMagnitudeDelta, maxMagnitudeDelta);
			return dir * (m + change);
		}

		/// <summary>
		/// Two decimals here; Unity 4 prints one.
		/// </summary>
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal N.Quaternion n { get { return new N.Quaternion(x, y, z, w); } }
		const float Rad = (float)(Math.PI / 180);

		public static Quaternion identity { get { return new Quaternion(N.Quaternion.Identity); } }

		// Unity's order: Z, then X, then Y.
		public static Quaternion Euler(Vector3 e) { return new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Rad, e.x * Rad, e.z * Rad)); }

		public Vector3 eulerAngles
		{
			get
			{
				float s = Math.Clamp(2 * (w * x - y * z), -1, 1);
				// Looking straight up or down, yaw and roll turn about the same axis: all of it is yaw.
				if (Math.Abs(s) > 0.9999f)
					return new Vector3(Degrees(Math.Sign(s) * Math.PI / 2), Degrees(Math.Atan2(2 * (w * y - x * z), 1 - 2 * (y * y + z * z))), 0);
				return new Vector3(Degrees(Math.Asin(s)),
					Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		static float Degrees(double radians)
		{
			return ((float)(radians / Rad) % 360 + 360) % 360;
		}

		// The rotation that looks along direction with Y up.
		public static Quaternion LookRotation(Vector3 direction)
		{
			Vector3 d = direction.normalized;
			if (d.magnitude == 0)
				return identity;
			return new Quaternion(N.Quaternion.CreateFromYawPitchRoll((float)Math.Atan2(d.x, d.z), (float)Math.Asin(-d.y), 0));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(N.Quaternion.Slerp(a.n, b.n, Math.Clamp(t, 0, 1))); }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.n * b.n); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return new Vector3(N.Vector3.Transform(v.n, q.n)); }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:0}, {1:0}, {2:0}, {3:0})", x, y, width, height); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 s here, so every frame lasts the same; Unity's deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and settable here; Unity's width and height report the real screen
		/// and have no setter.
		/// </summary>
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
	}
}
