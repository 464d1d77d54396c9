/// <summary>
/// What a shop price or reward is paid in; ITEM matches RewardType.Item, BALLONSHOP is the balloon
/// shop's crystal (the other price types are 1 to 11).
/// </summary>
public enum CarryType
{
	ITEM = 6,
	BALLONSHOP = 12
}
