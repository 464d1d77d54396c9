// Stand-in for Unity's UnityEngine.AI.NavMeshPath.
namespace UnityEngine.AI
{
	public sealed class NavMeshPath
	{
	}
}
