using UnityEngine;

/// <summary>
/// Scene bookkeeping of the backpack weapon screens: the state shown (by name), the backpack
/// object of that screen, and making screen objects from their prefabs.
/// </summary>
public class FSceneManager
{
	private static FSceneManager mShare;

	public string curStateName = string.Empty;

	public GameObject backpack_3;

	public static FSceneManager share
	{
		get
		{
			if (mShare == null)
			{
				mShare = new FSceneManager();
			}
			return mShare;
		}
	}

	/// <summary>
	/// An instance of the prefab at path; null when there is none.
	/// </summary>
	public GameObject CreateByAsset(string path)
	{
		GameObject prefab = ResManager.LoadRes<GameObject>(path);
		if (prefab == null)
		{
			return null;
		}
		GameObject go = Object.Instantiate(prefab);
		go.name = prefab.name;
		return go;
	}
}
