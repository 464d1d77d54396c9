/// <summary>
/// Holds global static flags, all starting false, plus an int step counter starting at zero, shared
/// by any code that uses them.
/// </summary>
public static class NewPlayerDate
{
	public static bool battle2 = false;

	public static bool battle3 = false;

	public static bool camp2 = false;

	public static bool battle4 = false;

	public static bool selectLevel2 = false;

	public static bool selectLevel3 = false;

	public static bool showDrawCardReturnBtnTip = false;

	public static bool ShowCardBtnReturnTip = false;

	public static bool ShowCampReturnTip = false;

	public static int guideStep;
}
