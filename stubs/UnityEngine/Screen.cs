// Stand-in for Unity's UnityEngine.Screen: a fixed 1280x720 window.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}
}
