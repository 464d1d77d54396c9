// Stand-in for Unity's UnityEngine.FullScreenMovieControlMode.
namespace UnityEngine
{
	public enum FullScreenMovieControlMode
	{
		Full,
		Minimal,
		CancelOnInput,
		Hidden
	}
}
