// Stand-in for Unity's UnityEngine.AnimationClip: a blank clip, of no length.
namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length => 0f;
		public WrapMode wrapMode;
	}
}
