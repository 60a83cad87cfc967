// Stand-in for the Unity engine: an orthographic camera looking along +z, box colliders, raycasts and contacts.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		public static Camera main => Driver.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

		public Ray ScreenPointToRay(Vector3 pos)
		{
			float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
			var offset = new Vector3((pos.x / Screen.width * 2 - 1) * halfWidth, (pos.y / Screen.height * 2 - 1) * halfHeight, 0);
			// The ray always points along +z, whatever the camera's rotation, unlike Unity, which
			// follows the camera.
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Crossed(Ray ray, out float distance)
		{
			float far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				float from = ray.origin[i], along = ray.direction[i];
				float low = transform.position[i] - size[i] / 2, high = transform.position[i] + size[i] / 2;
				if (along == 0)
				{
					if (from < low || from > high)
						return false;
					continue;
				}
				float a = (low - from) / along, b = (high - from) / along;
				distance = Math.Max(distance, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			return distance <= far;
		}

		internal bool Touches(Collider other)
		{
			for (int i = 0; i < 3; i++)
				if (Math.Abs(transform.position[i] - other.transform.position[i]) > (size[i] + other.size[i]) / 2)
					return false;
			return true;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// A ray starting inside a box hits it at distance 0, unlike Unity, which skips a collider
		/// holding the ray's origin.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (var collider in Driver.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null))
				if (collider.Crossed(ray, out float distance) && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, collider = collider };
				}
			return hitInfo.collider != null;
		}
	}
}
