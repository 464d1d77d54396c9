// Stand-in for Unity's UnityEngine.Animation: the model art is blank, so every named clip is there
// and blank; a clip that is played ends at once (isPlaying stays false).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();

		public AnimationClip clip;
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;

		public AnimationState this[string name] => State(name);

		AnimationState State(string name)
		{
			if (!m_states.TryGetValue(name, out AnimationState s))
				m_states[name] = s = new AnimationState { m_clip = new AnimationClip { name = name } };
			return s;
		}

		public AnimationClip GetClip(string name) => State(name).m_clip;

		public bool isPlaying => false;
		public bool IsPlaying(string name) => false;

		public bool Play() => clip != null;
		public bool Play(string animation)
		{
			State(animation).normalizedTime = 1f;
			return true;
		}

		public void CrossFade(string animation) => Play(animation);
		public void CrossFade(string animation, float fadeLength) => Play(animation);
		public void Blend(string animation, float targetWeight, float fadeLength) => Play(animation);
		public void Stop() { }
		public void Stop(string name) { }

		public IEnumerator GetEnumerator() => new List<AnimationState>(m_states.Values).GetEnumerator();
	}
}
