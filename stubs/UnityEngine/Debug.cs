// Stand-in for Unity's UnityEngine.Debug: writes to PlayerLoop.LogWriter and tells Application's log handlers.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The context objects passed to the Log methods are ignored, and DrawRay draws nothing, unlike
	/// Unity, which links each entry to its object and draws the ray in the Scene view.
	/// </summary>
	public static class Debug
	{
		public static bool isDebugBuild => true;

		public static void Log(object message) => Write(LogType.Log, message);
		public static void Log(object message, Object context) => Write(LogType.Log, message);
		public static void LogWarning(object message) => Write(LogType.Warning, message);
		public static void LogWarning(object message, Object context) => Write(LogType.Warning, message);
		public static void LogError(object message) => Write(LogType.Error, message);
		public static void LogError(object message, Object context) => Write(LogType.Error, message);
		public static void LogException(Exception exception) => Write(LogType.Exception, exception);
		public static void LogException(Exception exception, Object context) => Write(LogType.Exception, exception);

		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }

		static void Write(LogType type, object message)
		{
			string text = message == null ? "Null" : message.ToString();
			if (message is Exception e) text = e.GetType().Name + ": " + e.Message;
			string prefix = type == LogType.Log ? "" : type + ": ";
			PlayerLoop.LogWriter?.WriteLine(prefix + (message is Exception ex ? ex.ToString() : text));
		}
	}
}
