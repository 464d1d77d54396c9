using System.Collections;
using UnityEngine;

/// <summary>
/// Plays the background music at SystemSettings.Music_Volume. Made on first use and kept across
/// scenes.
/// </summary>
public class MusicPlayer2D : MonoBehaviour
{
	private const string HomeMusic = "home";

	private static MusicPlayer2D mShare;

	private AudioSource mSource;
	private string mPlaying;

	public static MusicPlayer2D share
	{
		get
		{
			if (mShare == null)
			{
				GameObject go = new GameObject("MusicPlayer2D");
				DontDestroyOnLoad(go);
				mShare = go.AddComponent<MusicPlayer2D>();
			}
			return mShare;
		}
	}

	private void Awake()
	{
		mSource = gameObject.AddComponent<AudioSource>();
		UpdateVolume();
	}

	public void UpdateVolume()
	{
		mSource.volume = SystemSettings.Music_Volume;
	}

	/// <summary>
	/// Loops the music; the same music already looping goes on undisturbed.
	/// </summary>
	public void Loop(string name)
	{
		if (string.IsNullOrEmpty(name) || (name == mPlaying && mSource.loop))
		{
			return;
		}
		StopAllCoroutines();
		Play(name, true);
	}

	public void PlayOnHome()
	{
		Loop(HomeMusic);
	}

	/// <summary>
	/// Plays first once, then loops next.
	/// </summary>
	public void PlayOnce(string first, string next)
	{
		StopAllCoroutines();
		float length = Play(first, false);
		StartCoroutine(LoopAfter(next, length));
	}

	private IEnumerator LoopAfter(string name, float delay)
	{
		yield return new WaitForSeconds(delay);
		Play(name, true);
	}

	private float Play(string name, bool loop)
	{
		AudioClip clip = ResManager.LoadMusic(name);
		mSource.Stop();
		mPlaying = name;
		mSource.clip = clip;
		mSource.loop = loop;
		if (clip == null)
		{
			return 0f;
		}
		mSource.Play();
		return clip.length;
	}

	public void Stop()
	{
		StopAllCoroutines();
		mSource.Stop();
		mPlaying = null;
	}
}
