// Stand-in for the A* Pathfinding Project's RVOLayer.
using System;

namespace Pathfinding.RVO
{
	[Flags]
	public enum RVOLayer
	{
		DefaultAgent = 1
	}
}
