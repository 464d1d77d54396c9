// Stand-in for Unity's UnityEngine.WaitForSeconds: resumes a coroutine after scaled time.
namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
}
