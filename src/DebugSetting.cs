/// <summary>
/// Switches for testing; fx off stops the battle effects from being made.
/// </summary>
public class DebugSetting
{
	private static DebugSetting mInstance;

	public bool fx = true;

	public static DebugSetting Get()
	{
		if (mInstance == null)
		{
			mInstance = new DebugSetting();
		}
		return mInstance;
	}
}
