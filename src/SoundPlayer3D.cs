using UnityEngine;

/// <summary>
/// A sound effect played once at a point of the world; the object goes when the clip has played.
/// </summary>
public class SoundPlayer3D : MonoBehaviour
{
	public static SoundPlayer3D Create(string soundName, Vector3 position)
	{
		if (string.IsNullOrEmpty(soundName))
		{
			return null;
		}
		AudioClip clip = ResManager.LoadSound(soundName);
		if (clip == null)
		{
			return null;
		}
		GameObject go = new GameObject("SoundPlayer3D_" + soundName);
		go.transform.position = position;
		SoundPlayer3D player = go.AddComponent<SoundPlayer3D>();
		AudioSource source = go.AddComponent<AudioSource>();
		source.PlayOneShot(clip, SystemSettings.Sound_Volume);
		Destroy(go, clip.length);
		return player;
	}
}
