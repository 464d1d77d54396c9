// Stand-in for Unity's UnityEngine.AnimationCullingType.
namespace UnityEngine
{
	public enum AnimationCullingType
	{
		AlwaysAnimate,
		BasedOnRenderers
	}
}
