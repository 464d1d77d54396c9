/// <summary>
/// Use types of items (Item.type): 3 gives a hero experience (StateHero.IsHintExp, StateTrainPotion
/// and StateBackpack test the same value).
/// </summary>
public enum ITEM_USE_TYPE
{
	CARD_EXP_ITEM = 3
}
