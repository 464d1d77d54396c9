// Stand-in for NGUI's UIPlaySound: plays its clip through the audio listener when its object is clicked.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
	public AudioClip audioClip;
	public float volume = 1f;

	void OnClick()
	{
		if (enabled) Play();
	}

	public void Play()
	{
		if (audioClip == null || volume <= 0.01f) return;
		AudioListener listener = Object.FindObjectOfType<AudioListener>();
		if (listener == null) return;
		AudioSource source = NGUITools.Own<AudioSource>(listener.gameObject);
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.PlayOneShot(audioClip, volume);
	}
}
