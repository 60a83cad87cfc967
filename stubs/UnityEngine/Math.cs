// Stand-in for the Unity engine: vectors, rectangles and the GUI matrix, as far as the scripts in src/ use them.
namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 zero => new Vector3(0, 0, 0);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		/// <summary>
		/// Any index but 0 or 1 gives z, unlike Unity, which throws.
		/// </summary>
		public float this[int index] => index == 0 ? x : index == 1 ? y : z;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
	}

	// Only the identity rotation exists here: nothing in the scripts turns an object.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Matrix4x4
	{
		Vector3 translation, scale;

		public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s)
		{
			// The rotation is dropped, unlike Unity's TRS, which builds it into the matrix.
			return new Matrix4x4 { translation = pos, scale = s };
		}

		public Vector3 MultiplyPoint3x4(Vector3 point)
		{
			return new Vector3(point.x * scale.x, point.y * scale.y, point.z * scale.z) + translation;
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

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf
	{
		public static int Abs(int value) => System.Math.Abs(value);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}
}
