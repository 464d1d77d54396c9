// Stand-in for the A* Pathfinding Project's AstarData: the list of graphs.
using System;
using System.Collections.Generic;

namespace Pathfinding
{
	public class AstarData
	{
		public List<NavGraph> graphs = new List<NavGraph>();

		public NavGraph AddGraph(Type type)
		{
			NavGraph graph = (NavGraph)Activator.CreateInstance(type);
			graphs.Add(graph);
			return graph;
		}
	}
}
