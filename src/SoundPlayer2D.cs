using UnityEngine;

/// <summary>
/// Plays the 2D sound effects and voices (one voice at a time), at the volumes of SystemSettings.
/// Made on first use and kept across scenes.
/// </summary>
public class SoundPlayer2D : MonoBehaviour
{
	private static SoundPlayer2D mShare;

	private AudioSource mEffect;
	private AudioSource mVoice;

	public static SoundPlayer2D share
	{
		get
		{
			if (mShare == null)
			{
				GameObject go = new GameObject("SoundPlayer2D");
				DontDestroyOnLoad(go);
				mShare = go.AddComponent<SoundPlayer2D>();
			}
			return mShare;
		}
	}

	private void Awake()
	{
		mEffect = gameObject.AddComponent<AudioSource>();
		mVoice = gameObject.AddComponent<AudioSource>();
		UpdateVolume();
	}

	public bool IsPlaying
	{
		get { return mVoice.isPlaying; }
	}

	public void UpdateVolume()
	{
		mEffect.volume = SystemSettings.Sound_Volume;
		mVoice.volume = SystemSettings.Voice_Volume;
	}

	/// <summary>
	/// Sets every UIPlaySound under go to the sound volume.
	/// </summary>
	public static void SetSoundVolume(GameObject go)
	{
		if (go == null)
		{
			return;
		}
		foreach (UIPlaySound sound in go.GetComponentsInChildren<UIPlaySound>(true))
		{
			sound.volume = SystemSettings.Sound_Volume;
		}
	}

	public void Play(AudioClip clip)
	{
		if (clip != null)
		{
			mEffect.PlayOneShot(clip, SystemSettings.Sound_Volume);
		}
	}

	public void PlayEffect(string name)
	{
		if (!string.IsNullOrEmpty(name))
		{
			Play(ResManager.LoadSound(name));
		}
	}

	/// <summary>
	/// Plays clip as the voice, stopping the one playing; returns its length.
	/// </summary>
	public float PlayVoice(AudioClip clip)
	{
		if (clip == null)
		{
			return 0f;
		}
		mVoice.Stop();
		mVoice.clip = clip;
		mVoice.volume = SystemSettings.Voice_Volume;
		mVoice.Play();
		return clip.length;
	}

	public float PlayVoice(int cardNo, ResManager.VoiceType type)
	{
		return PlayVoice(ResManager.LoadSpeak(cardNo, type));
	}

	/// <summary>
	/// The voice of a hero model ("hero10012" speaks as card 10012); 0 for a model of no number.
	/// </summary>
	public float PlayVoice(string model, ResManager.VoiceType type)
	{
		if (string.IsNullOrEmpty(model))
		{
			return 0f;
		}
		string digits = System.Text.RegularExpressions.Regex.Replace(model, "[^0-9]", string.Empty);
		int cardNo;
		if (!int.TryParse(digits, out cardNo))
		{
			return 0f;
		}
		return PlayVoice(cardNo, type);
	}

	public void StopVoice()
	{
		mVoice.Stop();
	}

	public void Stop()
	{
		mEffect.Stop();
		mVoice.Stop();
	}
}
