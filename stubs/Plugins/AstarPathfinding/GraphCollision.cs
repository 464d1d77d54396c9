// Stand-in for the A* Pathfinding Project's GraphCollision (the scan's physics checks, unused here).
namespace Pathfinding
{
	public class GraphCollision
	{
		public bool heightCheck = true;
		public bool collisionCheck = true;
	}
}
