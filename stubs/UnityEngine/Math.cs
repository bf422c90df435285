// A plain stand-in for the Unity engine: vectors, rotations and the math the scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	/// <summary>
	/// There is no == here, while Unity's Vector3 == counts vectors within about 1e-5 of each other
	/// as equal.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal N.Vector3 n => new(x, y, z);
		public static Vector3 zero => new(0, 0, 0);
		public static Vector3 forward => new(0, 0, 1);
		public static Vector3 up => new(0, 1, 0);
		public float magnitude => n.Length();
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.n + b.n);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.n - b.n);
		public static Vector3 operator *(Vector3 a, float d) => new(a.n * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		internal Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		internal N.Quaternion n => new(x, y, z, w);
		internal const float Rad = MathF.PI / 180;

		// Turns about z, then x, then y, in degrees.
		public static Quaternion Euler(float x, float y, float z) => new(N.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad));
		public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);
		// Forward along the direction, with y up.
		public static Quaternion LookRotation(Vector3 forward) =>
			Euler(MathF.Atan2(-forward.y, MathF.Sqrt(forward.x * forward.x + forward.z * forward.z)) / Rad, MathF.Atan2(forward.x, forward.z) / Rad, 0);
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new(N.Quaternion.Slerp(a.n, b.n, Mathf.Clamp01(t)));
		public static Vector3 operator *(Quaternion rotation, Vector3 point) => new(N.Vector3.Transform(point.n, rotation.n));
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	/// <summary>
	/// LerpAngle takes angles exactly 180° apart as a turn of -180°, where Unity's Mathf.LerpAngle
	/// turns +180°.
	/// </summary>
	public static class Mathf
	{
		internal static float Clamp01(float t) => Math.Clamp(t, 0, 1);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		// Goes the short way round.
		public static float LerpAngle(float a, float b, float t) => a + (((b - a) % 360 + 540) % 360 - 180) * Clamp01(t);
	}
}
