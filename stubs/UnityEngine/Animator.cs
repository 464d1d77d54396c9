// Stand-in for Unity's UnityEngine.Animator: its controllers are blank, so a played state ends in the
// frame it was played (then the animator rests in no state); parameters are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> m_parameters = new Dictionary<string, object>();
		string m_state;
		int m_frame = -1;

		public float speed = 1f;
		public bool applyRootMotion;

		public void Play(string stateName) => Play(stateName, -1, 0f);
		public void Play(string stateName, int layer) => Play(stateName, layer, 0f);
		public void Play(string stateName, int layer, float normalizedTime)
		{
			m_state = stateName;
			m_frame = Time.frameCount;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			if (m_frame < 0) return new AnimatorStateInfo { m_normalizedTime = 0f };
			bool now = m_frame == Time.frameCount;
			return new AnimatorStateInfo { m_name = now ? m_state : null, m_normalizedTime = 1f };
		}

		public void SetBool(string name, bool value) => m_parameters[name] = value;
		public void SetInteger(string name, int value) => m_parameters[name] = value;
		public void StopPlayback() { }
	}
}
