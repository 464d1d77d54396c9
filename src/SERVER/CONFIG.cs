namespace SERVER
{
	/// <summary>
	/// Modes the build runs in; config_SERVER.cs holds the checks on them.
	/// </summary>
	public partial class CONFIG
	{
		static public Option_Lang_mode usingSC = Option_Lang_mode.Default;
		static public Option_WorldPos_mode usingPos = Option_WorldPos_mode.Dafault;
		static public Option_Run_mode usingRun = Option_Run_mode.Default;
	}
}
