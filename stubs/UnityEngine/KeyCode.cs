// Stand-in for Unity's UnityEngine.KeyCode (the keys the code reads, and the mouse buttons the host presses).
namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27,
		Mouse0 = 323,
		Mouse1 = 324,
		Mouse2 = 325
	}
}
