// Stand-in for the A* Pathfinding Project's GridGraph: width x depth square nodes of nodeSize
// around center (on the XZ plane, unrotated), index z * width + x; Scan makes them all walkable.
// area_id is the game's own addition (which GridArea the graph belongs to).
using System;
using UnityEngine;

namespace Pathfinding
{
	public class GridGraph : NavGraph
	{
		public Vector3 center;
		public int width, depth;
		public float nodeSize = 1f;
		public GraphCollision collision = new GraphCollision();
		public GridNode[] nodes = new GridNode[0];
		public int area_id;

		public void SetDimensions(int width, int depth, float nodeSize)
		{
			this.width = width;
			this.depth = depth;
			this.nodeSize = nodeSize;
		}

		public override void Scan()
		{
			nodes = new GridNode[width * depth];
			for (int z = 0; z < depth; z++)
				for (int x = 0; x < width; x++)
					nodes[z * width + x] = new GridNode(this, x, z, NodePosition(x, z));
		}

		Vector3 NodePosition(int x, int z)
		{
			return new Vector3(center.x + ((x + 0.5f) - width * 0.5f) * nodeSize, center.y, center.z + ((z + 0.5f) - depth * 0.5f) * nodeSize);
		}

		internal GridNode NodeAt(Vector3 p)
		{
			int x = (int)Math.Floor((p.x - center.x) / nodeSize + width * 0.5f);
			int z = (int)Math.Floor((p.z - center.z) / nodeSize + depth * 0.5f);
			if (x < 0 || z < 0 || x >= width || z >= depth || nodes.Length != width * depth)
				return null;
			return nodes[z * width + x];
		}

		internal GridNode Node(int x, int z)
		{
			return x < 0 || z < 0 || x >= width || z >= depth ? null : nodes[z * width + x];
		}
	}
}
