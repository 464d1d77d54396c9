/// <summary>
/// Switches of the debug commands; ServerUpdateInfo off makes the client ignore the player data
/// the server attaches to its answers.
/// </summary>
public class DebugCommand
{
	private static DebugCommand mInstance;

	public bool ServerUpdateInfo = true;

	public static DebugCommand Get()
	{
		if (mInstance == null)
		{
			mInstance = new DebugCommand();
		}
		return mInstance;
	}
}
