// Stand-in for Unity's UnityEngine.Application: the desktop player; its folders lie under the working folder.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		public delegate void LowMemoryCallback();
		public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);

		// The desktop player of the machine it runs on (the code takes its desktop paths for both).
		public static RuntimePlatform platform =>
			RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer
			: RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		/// <summary>
		/// Fixed values; in Unity they tell whether the code runs inside the Editor and whether
		/// play mode is on.
		/// </summary>
		public static bool isEditor => false;
		public static bool isPlaying => true;
		/// <summary>
		/// Fixed; Unity reports the device's current network state.
		/// </summary>
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;

		public static string dataPath => Folder("Data");
		public static string persistentDataPath => Folder("PersistentData");
		public static string temporaryCachePath => Folder("TemporaryCache");
		public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets").Replace('\\', '/');

		static string Folder(string name)
		{
			string path = Path.Combine(Directory.GetCurrentDirectory(), name);
			Directory.CreateDirectory(path);
			return path.Replace('\\', '/');
		}

		public static string loadedLevelName => SceneManagement.SceneManager.s_current;

		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static AsyncOperation LoadLevelAsync(string name) => SceneManagement.SceneManager.LoadSceneAsync(name);
		public static AsyncOperation LoadLevelAdditiveAsync(string name) =>
			SceneManagement.SceneManager.LoadSceneAsync(name, SceneManagement.LoadSceneMode.Additive);

		// No browser: the request is logged.
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL: " + url);

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			PlayerLoop.QuitRequested = true;
		}
	}
}
