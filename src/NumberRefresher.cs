using System;

/// <summary>
/// Rolls a shown number toward its new value over a few frames.
/// </summary>
public class NumberRefresher
{
	private const int Steps = 8;

	/// <summary>
	/// Moves shown one step toward target; false when it is already there.
	/// </summary>
	public bool Refresh(ref long shown, long target)
	{
		long diff = target - shown;
		if (diff == 0)
		{
			return false;
		}
		long step = diff / Steps;
		if (step == 0)
		{
			step = Math.Sign(diff);
		}
		shown += step;
		return true;
	}
}
