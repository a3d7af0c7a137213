// Stand-in for Unity's physics queries: box colliders (3D and 2D) scaled by their transform, rays
// against them and point tests. Rotation is not applied.
using System;

namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;

		public abstract Bounds bounds { get; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);
		public Vector3 center;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 scaled = Vector3.Scale(size, scale);
				return new Bounds(transform.position + Vector3.Scale(center, scale), new Vector3(Math.Abs(scaled.x), Math.Abs(scaled.y), Math.Abs(scaled.z)));
			}
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	public class Rigidbody2D : Component
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Vector2 point;

		public Transform transform { get { return collider == null ? null : collider.transform; } }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest enabled box collider of an active object that the ray meets within
		/// maxDistance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			for (int i = 0; i < Host.colliders.Count; i++)
			{
				BoxCollider box = Host.colliders[i] as BoxCollider;
				if (box == null || !box.enabled || !box.gameObject.activeInHierarchy)
				{
					continue;
				}
				float distance;
				if (Enters(ray, box.bounds, out distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo.collider = box;
					hitInfo.point = ray.origin + ray.direction * distance;
				}
			}
			return hitInfo.collider != null;
		}

		private static bool Enters(Ray ray, Bounds box, out float distance)
		{
			float near = 0f;
			float far = float.PositiveInfinity;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] low = { box.min.x, box.min.y, box.min.z };
			float[] high = { box.max.x, box.max.y, box.max.z };
			for (int axis = 0; axis < 3; axis++)
			{
				if (direction[axis] == 0f)
				{
					if (origin[axis] < low[axis] || origin[axis] > high[axis])
					{
						distance = 0f;
						return false;
					}
					continue;
				}
				float t1 = (low[axis] - origin[axis]) / direction[axis];
				float t2 = (high[axis] - origin[axis]) / direction[axis];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// With a zero direction this is a point test: the enabled box collider of an active object
		/// that holds the point, the nearest to the camera where several do.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			hit.point = origin;
			for (int i = 0; i < Host.colliders2D.Count; i++)
			{
				BoxCollider2D box = Host.colliders2D[i] as BoxCollider2D;
				if (box == null || !box.enabled || !box.gameObject.activeInHierarchy)
				{
					continue;
				}
				Vector3 centre = box.transform.position;
				Vector3 scale = box.transform.lossyScale;
				float halfWidth = Math.Abs(box.size.x * scale.x) / 2f;
				float halfHeight = Math.Abs(box.size.y * scale.y) / 2f;
				bool holds = Math.Abs(origin.x - centre.x) <= halfWidth && Math.Abs(origin.y - centre.y) <= halfHeight;
				if (holds && (hit.collider == null || centre.z < hit.collider.transform.position.z))
				{
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
