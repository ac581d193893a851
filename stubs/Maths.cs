// Stand-in for Unity's maths types (Vector3, Quaternion, Rect, Color, Mathf, Random). Rotations hand on to
// System.Numerics; Euler angles follow Unity's order (z, then x, then y) and are read back in degrees, 0 to 360.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 numerics => new N.Vector3(x, y, z);

		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).numerics.Length();
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance == 0 || distance <= maxDistanceDelta)
				return target;
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		/// <summary>
		/// Prints at most two decimals with trailing zeros dropped, "(1, 0, 0)", unlike Unity,
		/// which prints a fixed number of decimals.
		/// </summary>
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	public struct Quaternion
	{
		const float Degree = MathF.PI / 180;
		internal N.Quaternion q;

		internal Quaternion(N.Quaternion q) { this.q = q; }
		internal static Quaternion identity => new Quaternion(N.Quaternion.Identity);

		public static Quaternion Euler(float x, float y, float z) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Degree, x * Degree, z * Degree));
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Mathf.Clamp01(t)));
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new Vector3(N.Vector3.Transform(point.numerics, rotation.q));

		internal static Quaternion AngleAxis(float angle, Vector3 axis) => new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.numerics), angle * Degree));

		// Forward (z) turned to the direction, with the world's up kept up: pitch x first, then yaw y.
		internal static Quaternion LookRotation(Vector3 d) => Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) / Degree, MathF.Atan2(d.x, d.z) / Degree, 0);

		public Vector3 eulerAngles
		{
			get
			{
				float x = q.X, y = q.Y, z = q.Z, w = q.W;
				float pitch = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float roll = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
			}
		}

		static float Degrees(float radians) => (radians / Degree % 360 + 360) % 360;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		internal static float Clamp01(float value) => Math.Clamp(value, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);

		// Turns the shorter way round, so 350 to 10 passes through 0.
		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			if (delta > 180)
				delta -= 360;
			return a + delta * Clamp01(t);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>An int from min up to, not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
