// A stand-in for Unity: the vector, rotation and math members that the game's scripts call.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here, while Unity returns the zero vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp(t, 0, 1);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		/// <summary>
		/// A zero-length argument gives NaN here, while Unity returns 0.
		/// </summary>
		public static float Angle(Vector3 a, Vector3 b) =>
			MathF.Acos(Mathf.Clamp((a.x * b.x + a.y * b.y + a.z * b.z) / (a.magnitude * b.magnitude), -1, 1)) * 180 / Mathf.PI;
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) => (this.x, this.y, this.z, this.w) = (x, y, z, w);
		N.Quaternion Q => new N.Quaternion(x, y, z, w);
		static Quaternion Of(N.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);
		/// <summary>Degrees about z, then x, then y, as in Unity.</summary>
		public static Quaternion Euler(float x, float y, float z) => Of(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.PI / 180, x * Mathf.PI / 180, z * Mathf.PI / 180));
		public static Quaternion Inverse(Quaternion q) => Of(N.Quaternion.Inverse(q.Q));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => Of(N.Quaternion.Slerp(a.Q, b.Q, Mathf.Clamp(t, 0, 1)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => Of(a.Q * b.Q);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Q);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public static class Mathf
	{
		public const float PI = MathF.PI;
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
		public static float Clamp(float value, float min, float max) => MathF.Max(min, MathF.Min(max, value));
		public static float Sin(float f) => MathF.Sin(f);
		public static float Pow(float f, float p) => MathF.Pow(f, p);
	}
}
