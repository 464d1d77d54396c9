// Stand-in for Unity's UnityEngine.ParticleSystem: draws nothing; keeps whether it plays and its speed.
namespace UnityEngine
{
	public class ParticleSystem : Component
	{
		public float playbackSpeed = 1f;
		public bool enableEmission = true;
		public bool isPlaying { get; private set; }

		public void Play() => Play(true);
		public void Play(bool withChildren) => isPlaying = true;
		public void Stop() => Stop(true);
		public void Stop(bool withChildren) => isPlaying = false;
		public void Emit(int count) { }
	}
}
