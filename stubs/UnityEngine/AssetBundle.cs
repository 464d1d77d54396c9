// Stand-in for Unity's UnityEngine.AssetBundle: the art bundles are not here, so a bundle is blank and
// its loads give the same blank assets as Resources.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();

		internal static AssetBundle Make(string path)
		{
			var b = new AssetBundle { name = System.IO.Path.GetFileNameWithoutExtension(path) };
			s_loaded.Add(b);
			return b;
		}

		public static AssetBundle LoadFromFile(string path) => Make(path);
		public static AssetBundle LoadFromMemory(byte[] binary) => Make("memory");
		public static AssetBundle[] GetAllLoadedAssetBundles() => s_loaded.ToArray();

		public Object mainAsset => Assets.Blank(name, typeof(GameObject));
		public Object LoadAsset(string assetName) => Assets.Blank(assetName, typeof(GameObject));
		public Object LoadAsset(string assetName, Type type) => Assets.Blank(assetName, type);
		public T[] LoadAllAssets<T>() where T : Object => new[] { LoadAsset<T>(name) };
		public T LoadAsset<T>(string assetName) where T : Object => Assets.Blank(assetName, typeof(T)) as T;

		public void Unload(bool unloadAllLoadedObjects)
		{
			s_loaded.Remove(this);
			m_destroyed = true;
		}
	}
}
