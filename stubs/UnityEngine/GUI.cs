// Stand-in for Unity's UnityEngine.GUI: the immediate-mode debug GUI; there is no screen, so no button is ever pressed.
namespace UnityEngine
{
	public static class GUI
	{
		public static bool Button(Rect position, string text) => false;
		public static void Label(Rect position, string text) { }
		public static void BeginGroup(Rect position) { }
		public static void EndGroup() { }
	}
}
