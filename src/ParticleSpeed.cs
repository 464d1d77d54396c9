/*
 * Applies playbackSpeed to its particle systems, taken from children when none are assigned.
 */
using UnityEngine;

public class ParticleSpeed : MonoBehaviour {
	public ParticleSystem[] particleSystems;
	public float playbackSpeed = 1f;
	private float prevPlaybackSpeed = 1f;
	public void OnEnable()
	{
		if(particleSystems == null || particleSystems.Length == 0)
		{
			particleSystems = GetComponentsInChildren<ParticleSystem>();
		}
	}
	void Update () {
		// Only writes on change, comparing against prevPlaybackSpeed.
		if(playbackSpeed != prevPlaybackSpeed)
		{
			foreach(ParticleSystem p in particleSystems)            
			{                
				p.playbackSpeed = playbackSpeed;
			}
			prevPlaybackSpeed = playbackSpeed;
		}
	}
}
