// Stand-in for the Unity engine's value types and math: Vector3, Quaternion (on System.Numerics),
// Color, Rect, Keyframe, AnimationCurve, Mathf and Random.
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

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { float length = magnitude; return length < 1e-5f ? zero : this / length; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// The turn that points the forward axis along the given direction, upright; a zero vector
		/// gives identity.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			if (r.magnitude == 0)
				r = new Vector3(1, 0, 0);
			Vector3 u = Vector3.Cross(f, r);
			return From(N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.x, r.y, r.z, 0, u.x, u.y, u.z, 0, f.x, f.y, f.z, 0, 0, 0, 0, 1)));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			return From(N.Quaternion.Normalize(N.Quaternion.Slerp(a.ToNumerics(), b.ToNumerics(), Mathf.Clamp01(t))));
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point)
		{
			N.Vector3 turned = N.Vector3.Transform(new N.Vector3(point.x, point.y, point.z), rotation.ToNumerics());
			return new Vector3(turned.X, turned.Y, turned.Z);
		}

		N.Quaternion ToNumerics() { return new N.Quaternion(x, y, z, w); }
		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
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
	}

	public struct Keyframe
	{
		public float time, value, inTangent, outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	/// <summary>
	/// Hermite curve through its keys, held flat before the first and after the last.
	/// </summary>
	public class AnimationCurve
	{
		Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public float Evaluate(float time)
		{
			// An empty curve throws here on keys[0], whereas Unity's Evaluate on a curve with no
			// keys gives 0.
			if (time <= keys[0].time)
				return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time > keys[i].time)
					continue;
				Keyframe a = keys[i - 1], b = keys[i];
				float span = b.time - a.time, s = (time - a.time) / span, s2 = s * s, s3 = s2 * s;
				return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * span * a.outTangent + (3 * s2 - 2 * s3) * b.value + (s3 - s2) * span * b.inTangent;
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return Math.Max(0, Math.Min(1, value)); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
		/// <summary>
		/// When a equals b this gives NaN, since 0/0 passes through Clamp01 unchanged; Unity's
		/// InverseLerp returns 0 in that case.
		/// </summary>
		public static float InverseLerp(float a, float b, float value) { return Clamp01((value - a) / (b - a)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// The max is excluded.
		/// </summary>
		public static int Range(int min, int max) { return random.Next(min, Math.Max(min, max)); }
		/// <summary>
		/// NextDouble stays below 1, so max is reached only through float rounding, whereas Unity's
		/// float Range includes max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
