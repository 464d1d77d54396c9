// Stand-in for Unity's UnityEngine.Handheld: no screen to play a movie on; it ends at once.
namespace UnityEngine
{
	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) => false;
	}
}
