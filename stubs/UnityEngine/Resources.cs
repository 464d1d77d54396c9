// Stand-in for Unity's UnityEngine.Resources: the project's art is not here, so loads give blank
// assets (see Assets); a TextAsset is read from StreamingAssets/Resources/<path>.* where it exists.
using System;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path) => Assets.Blank(path, typeof(Object));
		public static Object Load(string path, Type systemTypeInstance) => Assets.Blank(path, systemTypeInstance);
		public static T Load<T>(string path) where T : Object => Assets.Blank(path, typeof(T)) as T;

		public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation(null);
		public static void UnloadAsset(Object assetToUnload) { }
	}
}
