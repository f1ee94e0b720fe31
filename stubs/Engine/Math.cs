// Stand-in for Unity's value types (Vector2, Vector3, Quaternion, Color, Bounds, Mathf, Random,
// Ray): plain arithmetic written from the calls the game's scripts make.
namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) { this.x = x; this.y = y; this.z = 0; }
		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		/// <summary>
		/// Each part is compared exactly, unlike Unity, whose == on Vector3 also counts vectors
		/// that lie within a tiny tolerance of each other as equal.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && (Vector3)o == this; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () ^ z.GetHashCode (); }
		public override string ToString () { return "(" + x.ToString ("0.0") + ", " + y.ToString ("0.0") + ", " + z.ToString ("0.0") + ")"; }
	}

	/// <summary>Rotations in this stand-in are kept as Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		/// <summary>The z part of the rotation about the z axis, as a real quaternion has it.</summary>
		public float z { get { return (float)System.Math.Sin (eulerAngles.z * System.Math.PI / 360); } }
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3 (x, y, z) }; }
		public static Quaternion Euler (Vector3 e) { return Euler (e.x, e.y, e.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color (float r, float g, float b) : this (r, g, b, 1) { }
		public static Color white { get { return new Color (1, 1, 1, 1); } }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds (Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min { get { return center - size * 0.5f; } }
		public Vector3 max { get { return center + size * 0.5f; } }
		public bool Contains2D (float px, float py) { return px >= min.x && px <= max.x && py >= min.y && py <= max.y; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Ray (Vector3 origin) { this.origin = origin; }
	}

	public static class Mathf
	{
		public static float Abs (float f) { return System.Math.Abs (f); }
		public static float Pow (float f, float p) { return (float)System.Math.Pow (f, p); }
		public static float Sqrt (float f) { return (float)System.Math.Sqrt (f); }
		public static float Repeat (float t, float length) { return t - (float)System.Math.Floor (t / length) * length; }
	}

	public static class Random
	{
		public static System.Random Source = new System.Random ();
		/// <summary>
		/// NextDouble never returns 1, so max itself is never produced, unlike Unity's float Range,
		/// which includes both ends.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)Source.NextDouble () * (max - min); }
		public static int Range (int min, int max) { return max <= min ? min : Source.Next (min, max); }
	}
}
