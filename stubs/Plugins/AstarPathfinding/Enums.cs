// Stand-in for the A* Pathfinding Project's PathLog and ThreadCount settings.
namespace Pathfinding
{
	public enum PathLog
	{
		None
	}

	public enum ThreadCount
	{
		None
	}
}
