/// <summary>
/// Colour index (GameConfig.GetColorCode) of text in the settings and tips.
/// </summary>
public enum SystemSettingType
{
	NONACTIVE_DESC = 0
}
