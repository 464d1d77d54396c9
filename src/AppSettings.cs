using UnityEngine;

/// <summary>
/// Facts about the device's screen.
/// </summary>
public static class AppSettings
{
	/// <summary>
	/// True for a tablet-like screen (long side under 1.5 times the short side, e.g. 4:3).
	/// </summary>
	public static bool IsPadAspect()
	{
		float w = Mathf.Max(Screen.width, Screen.height);
		float h = Mathf.Min(Screen.width, Screen.height);
		return h > 0 && w / h < 1.5f;
	}
}
