// Stand-in for the A* Pathfinding Project's SimpleSmoothModifier (its smoothing is cosmetic and is
// not done here).
using UnityEngine;

namespace Pathfinding
{
	public class SimpleSmoothModifier : MonoBehaviour
	{
		public enum SmoothType
		{
			OffsetSimple
		}

		public SmoothType smoothType;
	}
}
