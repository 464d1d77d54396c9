/// <summary>
/// Types of the arena match rewards (RandRewardDetail.type).
/// </summary>
public class ItemTypes
{
	public enum ItemType
	{
		medal = 20,
		hero2k = 21
	}
}
