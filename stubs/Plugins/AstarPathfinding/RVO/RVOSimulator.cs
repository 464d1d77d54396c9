// Stand-in for the A* Pathfinding Project's RVOSimulator (the agents here steer on their own).
using UnityEngine;

namespace Pathfinding.RVO
{
	public class RVOSimulator : MonoBehaviour
	{
		public ThreadCount workerThreads;
	}
}
