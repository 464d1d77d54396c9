// Stand-in for Unity's UnityEngine.Time: a fixed 1/30 s per frame, so runs are repeatable.
namespace UnityEngine
{
	public static class Time
	{
		const float Step = 1f / 30f;

		public static float timeScale = 1f;
		/// <summary>
		/// Unity's default is 0.02 s; here it equals the frame step.
		/// </summary>
		public static float fixedDeltaTime = Step;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			unscaledDeltaTime = Step;
			deltaTime = Step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += Step;
		}
	}
}
