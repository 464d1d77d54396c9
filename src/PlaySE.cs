/*
 * Plays audioClip through SoundPlayer2D delay seconds after each enable; no clip or a negative
 * delay skips it.
 */
using UnityEngine;

public class PlaySE : MonoBehaviour
{
	public AudioClip audioClip;
	public float delay;

	void OnEnable()
	{
		if( audioClip == null )	return;

		if( delay < 0 )	return;

		VoidFunction func = Play;

		Invoke(func.Method.Name, delay);
	}

	void Play()
	{
		if( audioClip != null )
		{
			SoundPlayer2D.share.Play(audioClip);
		}
	}

	delegate void VoidFunction();
}
