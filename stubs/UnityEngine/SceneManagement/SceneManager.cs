// Stand-in for Unity's UnityEngine.SceneManagement.SceneManager: the scene files are not here, so a
// loaded scene is a blank placeholder root named after the scene, holding what a new Unity scene
// holds (a camera and a light) and what the scene's sketch (StreamingAssets/Prefabs/<scene>.txt)
// lists; a single load first removes what DontDestroyOnLoad does not keep.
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
			var root = new GameObject(sceneName);
			// What a new scene holds in Unity: a camera and a light (the game removes a battle map's own).
			var camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			camera.transform.SetParent(root.transform, false);
			var light = new GameObject("Directional Light");
			light.AddComponent<Light>();
			light.transform.SetParent(root.transform, false);
			root.m_placeholder = true;
			Assets.Sketch(root, sceneName);
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) => LoadSceneAsync(sceneName, LoadSceneMode.Single);

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) =>
			new AsyncOperation(() => LoadScene(sceneName, mode));
	}
}
