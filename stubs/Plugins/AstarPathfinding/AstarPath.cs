// Stand-in for the A* Pathfinding Project's AstarPath: the scene's pathfinder holding the graphs.
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;

	public AstarData data;
	public PathLog logPathResults;
	public bool scanOnStartup = true;

	void Awake()
	{
		active = this;
	}

	void OnDestroy()
	{
		if (active == this)
			active = null;
	}
}
