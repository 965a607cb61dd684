// Stand-in for Unity's UnityEngine value types (vectors, colours, rotations, rays) and Random: plain data.
using System.Globalization;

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

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public override string ToString() => $"({F(x)}, {F(y)}, {F(z)})";
		/// <summary>
		/// Prints at most three decimals, drops trailing zeros and turns -0 into 0 through the
		/// added 0f, unlike Unity's fixed count of decimals.
		/// </summary>
		internal static string F(float f) => ((float)System.Math.Round(f, 3) + 0f).ToString("0.###", CultureInfo.InvariantCulture);
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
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

		public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
		public override string ToString() => $"({Vector3.F(r)}, {Vector3.F(g)}, {Vector3.F(b)}, {Vector3.F(a)})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public BoxCollider collider;
		public Transform transform => collider.transform;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}
}
