/// <summary>
/// Use types of items (Item.type).
/// </summary>
public enum ITEM_USE_TYPE
{
	CARD_EXP_ITEM = 1
}
