// Stand-in for Unity's UnityEngine.Random: a fixed seed, so runs are repeatable.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random s_random = new System.Random(12345);

		public static float value => (float)s_random.NextDouble();
		public static int Range(int min, int max) => max <= min ? min : s_random.Next(min, max);
		public static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);
	}
}
