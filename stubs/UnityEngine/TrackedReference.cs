// Stand-in for Unity's UnityEngine.TrackedReference: compares to null and converts to bool.
namespace UnityEngine
{
	public class TrackedReference
	{
		public static implicit operator bool(TrackedReference r) => (object)r != null;
	}
}
