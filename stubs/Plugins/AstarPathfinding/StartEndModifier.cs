// Stand-in for the A* Pathfinding Project's StartEndModifier: how a path's ends meet the points
// asked for (Original: the point itself; Interpolate: nearest point on the last segment;
// SnapToNode: the node's centre).
namespace Pathfinding
{
	public class StartEndModifier
	{
		public enum Exactness
		{
			SnapToNode,
			Original,
			Interpolate
		}

		public Exactness exactStartPoint = Exactness.Original;
		public Exactness exactEndPoint = Exactness.Original;
		public bool useGraphRaycasting;
	}
}
