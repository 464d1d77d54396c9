using UnityEngine;

/// <summary>
/// Real (unscaled) time since start-up, as NGUI reads it.
/// </summary>
public static class RealTime
{
	public static float time
	{
		get { return Time.realtimeSinceStartup; }
	}
}
