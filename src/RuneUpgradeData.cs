/// <summary>
/// A hero before its rune upgrade, for the result panel.
/// </summary>
public class RuneUpgradeData
{
	public int beforeFightPoint;
	public UserCardData fakeBeforeCardData;
	public UserCardData fakeAfterCardData;
}
