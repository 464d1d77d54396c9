// Stand-in for the A* Pathfinding Project's RVOController: steers its agent toward the target set
// with SetTarget at the given speed (at most maxSpeed), on the XZ plane; no local avoidance.
using UnityEngine;

namespace Pathfinding.RVO
{
	public class RVOController : MonoBehaviour
	{
		public float radius = 0.5f;
		public int maxNeighbours = 10;
		public bool lockWhenNotMoving;
		public RVOLayer collidesWith = RVOLayer.DefaultAgent;

		Vector3 target;
		float desiredSpeed;

		public Vector2 To2D(Vector3 p)
		{
			return new Vector2(p.x, p.z);
		}

		public void SetTarget(Vector3 pos, float speed, float maxSpeed)
		{
			target = pos;
			desiredSpeed = Mathf.Min(speed, maxSpeed);
		}

		public Vector3 CalculateMovementDelta(Vector3 position, float deltaTime)
		{
			if (!enabled)
				return Vector3.zero;
			Vector3 offset = new Vector3(target.x - position.x, 0f, target.z - position.z);
			float distance = offset.magnitude;
			float step = desiredSpeed * deltaTime;
			if (distance <= step || distance <= 0.0001f)
				return offset;
			return offset * (step / distance);
		}
	}
}
