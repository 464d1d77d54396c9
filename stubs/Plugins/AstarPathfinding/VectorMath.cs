// Stand-in for the A* Pathfinding Project's VectorMath.
using System;
using UnityEngine;

namespace Pathfinding
{
	public static class VectorMath
	{
		// Where along the segment p1->p2 (as a fraction of its length) the line leaves the circle:
		// the farther intersection of the line with the circle.
		public static float LineCircleIntersectionFactor(Vector2 circleCenter, Vector2 linePoint1, Vector2 linePoint2, float radius)
		{
			Vector2 d = linePoint2 - linePoint1;
			float length = d.magnitude;
			if (length <= 0.00001f)
				return 1f;
			d = d / length;
			Vector2 toStart = linePoint1 - circleCenter;
			float dot = toStart.x * d.x + toStart.y * d.y;
			float discriminant = dot * dot - (toStart.sqrMagnitude - radius * radius);
			if (discriminant < 0f)
				discriminant = 0f;
			return (-dot + (float)Math.Sqrt(discriminant)) / length;
		}
	}
}
