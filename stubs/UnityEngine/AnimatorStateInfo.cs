// Stand-in for Unity's UnityEngine.AnimatorStateInfo.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string m_name;
		internal float m_normalizedTime;

		public float normalizedTime => m_normalizedTime;
		/// <summary>
		/// Always 0 here; Unity gives the current state's length in seconds.
		/// </summary>
		public float length => 0f;
		public bool IsName(string name) => m_name == name;
	}
}
