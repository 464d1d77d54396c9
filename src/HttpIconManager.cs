using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Puts player avatars on textures. An avatar is either the name of a game texture or the http(s)
/// address of an SNS picture (the user's head_url), downloaded once and kept until Clear.
/// </summary>
public class HttpIconManager : MonoBehaviour
{
	private static HttpIconManager mInstance;

	private readonly Dictionary<string, Texture> mCache = new Dictionary<string, Texture>();

	private readonly Dictionary<string, List<UITexture>> mLoading = new Dictionary<string, List<UITexture>>();

	private string mUserIconUrl;

	public static HttpIconManager Get()
	{
		if (mInstance == null)
		{
			GameObject go = new GameObject("HttpIconManager");
			DontDestroyOnLoad(go);
			mInstance = go.AddComponent<HttpIconManager>();
		}
		return mInstance;
	}

	private static bool IsUrl(string head)
	{
		return head.StartsWith("http://") || head.StartsWith("https://");
	}

	/// <summary>
	/// The user's own SNS picture, fetched now so it is ready when shown.
	/// </summary>
	public void SetUserIconUrl(string url)
	{
		mUserIconUrl = url;
		if (!string.IsNullOrEmpty(url) && IsUrl(url))
		{
			Request(url, null);
		}
	}

	public void LoadIcon(UITexture texture, string head)
	{
		if (texture == null || string.IsNullOrEmpty(head))
		{
			return;
		}
		if (!IsUrl(head))
		{
			texture.mainTexture = ResManager.LoadTexture(head);
			return;
		}
		Texture cached;
		if (mCache.TryGetValue(head, out cached))
		{
			texture.mainTexture = cached;
			return;
		}
		Request(head, texture);
	}

	private void Request(string url, UITexture texture)
	{
		List<UITexture> waiting;
		if (!mLoading.TryGetValue(url, out waiting))
		{
			waiting = new List<UITexture>();
			mLoading[url] = waiting;
			StartCoroutine(Download(url));
		}
		if (texture != null)
		{
			waiting.Add(texture);
		}
	}

	private IEnumerator Download(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		List<UITexture> waiting = mLoading[url];
		mLoading.Remove(url);
		if (!string.IsNullOrEmpty(www.error))
		{
			Logger.Out(GetType(), LogLevel.WARNING, "icon " + url + ": " + www.error);
			yield break;
		}
		Texture texture = www.texture;
		mCache[url] = texture;
		foreach (UITexture t in waiting)
		{
			if (t != null)
			{
				t.mainTexture = texture;
			}
		}
	}

	/// <summary>
	/// Drops the downloaded pictures but the user's own.
	/// </summary>
	public void Clear()
	{
		StopAllCoroutines();
		mLoading.Clear();
		Texture own = null;
		foreach (KeyValuePair<string, Texture> pair in mCache)
		{
			if (pair.Key == mUserIconUrl)
			{
				own = pair.Value;
			}
			else if (pair.Value != null)
			{
				Destroy(pair.Value);
			}
		}
		mCache.Clear();
		if (own != null)
		{
			mCache[mUserIconUrl] = own;
		}
	}
}
