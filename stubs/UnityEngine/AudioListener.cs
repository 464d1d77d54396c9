// Stand-in for Unity's UnityEngine.AudioListener.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
	}
}
