// Stand-in for the A* Pathfinding Project's Path: the result of a search (computed at once).
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
	public class Path
	{
		public List<Vector3> vectorPath = new List<Vector3>();
		public bool error;
		public string errorLog = "";

		public void BlockUntilCalculated()
		{
		}

		internal void Fail(string message)
		{
			error = true;
			errorLog = "Path Failed : " + message;
			vectorPath.Clear();
		}
	}
}
