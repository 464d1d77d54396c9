// Stand-in for Unity's UnityEngine.Collider: no physics; keeps what the code sets.
namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}
}
