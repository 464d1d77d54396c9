// Stand-in for the A* Pathfinding Project's GridNode: one cell of a GridGraph.
using UnityEngine;

namespace Pathfinding
{
	public class GridNode
	{
		internal readonly GridGraph graph;
		internal readonly int x, z;
		public Vector3 position;
		public bool Walkable = true;
		public uint Penalty;

		internal GridNode(GridGraph graph, int x, int z, Vector3 position)
		{
			this.graph = graph;
			this.x = x;
			this.z = z;
			this.position = position;
		}
	}
}
