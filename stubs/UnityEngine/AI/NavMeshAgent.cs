// Stand-in for Unity's UnityEngine.AI.NavMeshAgent.
namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour
	{
	}
}
