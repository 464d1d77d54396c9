// Stand-in for Unity's UnityEngine.Light: lights nothing.
namespace UnityEngine
{
	public class Light : Behaviour
	{
	}
}
