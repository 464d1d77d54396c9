// Stand-in for Unity's UnityEngine.GUILayout: nothing is drawn.
namespace UnityEngine
{
	public static class GUILayout
	{
		public static void Label(string text) { }
	}
}
