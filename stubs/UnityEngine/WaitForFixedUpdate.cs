// Stand-in for Unity's UnityEngine.WaitForFixedUpdate: resumes a coroutine at the next fixed step.
namespace UnityEngine
{
	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}
}
