// Stand-in for the A* Pathfinding Project's FunnelModifier: when on the Seeker's object, paths are
// straightened (corners kept only where the straight line would cross an unwalkable cell).
using UnityEngine;

namespace Pathfinding
{
	public class FunnelModifier : MonoBehaviour
	{
		public bool unwrap;
		public bool splitAtEveryPortal;
	}
}
