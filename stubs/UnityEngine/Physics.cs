// Stand-in for Unity's UnityEngine.Physics: casts against the enabled BoxColliders of active objects.
using System;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = ~4;

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool any = false;
			foreach (Object o in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				var box = (BoxCollider)o;
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0) continue;
				if (Cast(box, ray.origin, ray.direction, maxDistance, out RaycastHit hit) && (!any || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					any = true;
				}
			}
			return any;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
			Raycast(new Ray(start, end - start), out hitInfo, Vector3.Distance(start, end), layerMask);

		// Slab test in the box's own space.
		internal static bool Cast(BoxCollider box, Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Transform t = box.transform;
			Vector3 o = t.InverseTransformPoint(origin);
			Vector3 d = t.InverseTransformPoint(origin + dir) - o;
			Vector3 min = box.center - box.size * 0.5f, max = box.center + box.size * 0.5f;
			// Starting at 0, an origin inside the box hits at distance 0, unlike Unity, whose
			// raycasts miss colliders they start inside.
			float enter = 0f, exit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float a = (min[i] - o[i]) / d[i], b = (max[i] - o[i]) / d[i];
				if (a > b) { float s = a; a = b; b = s; }
				enter = Math.Max(enter, a);
				exit = Math.Min(exit, b);
				if (enter > exit) return false;
			}
			Vector3 point = t.TransformPoint(o + d * enter);
			float distance = Vector3.Distance(origin, point);
			if (distance > maxDistance) return false;
			// The normal is the reversed ray direction, unlike Unity, which gives the normal of
			// the face that was hit.
			hit = new RaycastHit { point = point, distance = distance, normal = -dir.normalized, collider = box };
			return true;
		}
	}
}
