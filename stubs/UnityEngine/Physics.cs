// A stand-in for the Unity engine: box colliders, rays against their world bounds, and the camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		// The world box around the turned and scaled box.
		public override Bounds bounds
		{
			get
			{
				Vector3 half = Vector3.Scale(size, transform.localScale) * 0.5f;
				Quaternion rotation = transform.rotation;
				Vector3 ax = rotation * new Vector3(half.x, 0, 0), ay = rotation * new Vector3(0, half.y, 0), az = rotation * new Vector3(0, 0, half.z);
				Vector3 extents = new Vector3(Math.Abs(ax.x) + Math.Abs(ay.x) + Math.Abs(az.x), Math.Abs(ax.y) + Math.Abs(ay.y) + Math.Abs(az.y), Math.Abs(ax.z) + Math.Abs(ay.z) + Math.Abs(az.z));
				return new Bounds(transform.TransformPoint(center), extents * 2f);
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point, normal;
		public float distance;
	}

	public static class Physics
	{
		public static RaycastHit[] SphereCastAll(Ray ray, float radius, float distance)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider collider in Colliders())
			{
				RaycastHit hit;
				if (Cast(ray, collider, radius, distance, out hit)) hits.Add(hit);
			}
			// Hits are sorted nearest first here, while Unity gives SphereCastAll results in no
			// promised order.
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] hits = SphereCastAll(ray, 0f, distance);
			hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
			return hits.Length > 0;
		}

		static IEnumerable<Collider> Colliders()
		{
			return GameObject.live.ToArray().SelectMany(g => g.components.OfType<Collider>());
		}

		// A ray against the box widened by the radius on every side.
		static bool Cast(Ray ray, Collider collider, float radius, float distance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Bounds bounds = collider.bounds;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z }, direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { bounds.min.x - radius, bounds.min.y - radius, bounds.min.z - radius };
			float[] max = { bounds.max.x + radius, bounds.max.y + radius, bounds.max.z + radius };
			float near = 0f, far = distance;
			float[] normal = new float[3];
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(direction[i]) < 1e-8f)
				{
					if (origin[i] < min[i] || origin[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
				if (t1 > t2) { float swap = t1; t1 = t2; t2 = swap; }
				if (t1 > near) { near = t1; normal = new float[3]; normal[i] = direction[i] > 0 ? -1 : 1; }
				far = Math.Min(far, t2);
				if (near > far) return false;
			}
			Vector3 point = ray.origin + ray.direction * near;
			hit.collider = collider;
			hit.distance = near;
			hit.point = new Vector3(Mathf.Clamp(point.x, bounds.min.x, bounds.max.x), Mathf.Clamp(point.y, bounds.min.y, bounds.max.y), Mathf.Clamp(point.z, bounds.min.z, bounds.max.z));
			hit.normal = new Vector3(normal[0], normal[1], normal[2]);
			return true;
		}
	}

	public class Camera : Component
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType(typeof(Camera)))
					if (camera.tag == "MainCamera") return camera;
				return null;
			}
		}

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((2f * position.x / Screen.width - 1f) * TanHalf * Aspect, (2f * position.y / Screen.height - 1f) * TanHalf, 1f);
			// The ray starts at the camera's position here, unlike Unity, where it starts on the
			// camera's near clip plane.
			return new Ray(transform.position, transform.rotation * local);
		}

		// Pixels from the bottom left, and the distance in front of the camera as z.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3((local.x / (local.z * TanHalf * Aspect) + 1f) / 2f * Screen.width, (local.y / (local.z * TanHalf) + 1f) / 2f * Screen.height, local.z);
		}
	}
}
