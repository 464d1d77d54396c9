// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: the scene files are not here, so a
// loaded scene is a blank placeholder root named after the scene; a single load first removes what
// DontDestroyOnLoad does not keep.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		internal static string s_current = "";

		public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single)
			{
				PlayerLoop.UnloadScene();
				s_current = sceneName;
			}
			new GameObject(sceneName).m_placeholder = true;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) =>
			new AsyncOperation(() => LoadScene(sceneName, mode));
	}
}
