// Stand-in for Unity's UnityEngine.AnimationState: the state of a blank clip, of no length.
namespace UnityEngine
{
	public sealed class AnimationState : TrackedReference
	{
		internal AnimationClip m_clip;

		public float length => m_clip.length;
		public WrapMode wrapMode;
		internal float normalizedTime;
		public float time;
	}
}
