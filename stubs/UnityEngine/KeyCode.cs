// Stand-in for Unity's UnityEngine.KeyCode (the keys the code reads).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}
}
