// Stand-in for the A* Pathfinding Project's NavGraph: base of the graphs.
namespace Pathfinding
{
	public abstract class NavGraph
	{
		public abstract void Scan();
	}
}
