// Stand-in for Unity's UnityEngine.Collider: keeps what the code sets; a BoxCollider takes a ray.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		// Casts against this collider alone, as Unity does: an enabled BoxCollider on an active object
		// (other shapes are never hit).
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			var box = this as BoxCollider;
			return box != null && box.enabled && box.gameObject.activeInHierarchy && Physics.Cast(box, ray.origin, ray.direction, maxDistance, out hitInfo);
		}
	}
}
