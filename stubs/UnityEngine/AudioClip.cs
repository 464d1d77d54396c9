// Stand-in for Unity's UnityEngine.AudioClip: a blank clip of no length.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public delegate void PCMReaderCallback(float[] data);
		public delegate void PCMSetPositionCallback(int position);

		public float length => 0f;
	}
}
