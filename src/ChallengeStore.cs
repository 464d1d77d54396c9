/// <summary>
/// The crusade (12 palaces) shop, paid with challenge coins.
/// </summary>
public class ChallengeStore : StateBaseShop
{
    public override void OnEnter()
    {
        // The shop type must be set before base.OnEnter builds the shop.
        mShopType = ShopType.The12PalaceShop;
        base.OnEnter();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ResetItemList();
    }
}
