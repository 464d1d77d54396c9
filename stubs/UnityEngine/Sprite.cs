// Stand-in for Unity's UnityEngine.Sprite.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
	}
}
