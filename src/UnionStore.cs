/// <summary>
/// The guild shop, paid with the player's guild contribution. While it is open the guild top bar
/// of the shop (UnionStoreTopbar) shows the contribution and hosts the chat button.
/// </summary>
public class UnionStore : StateBaseShop
{
    public override void OnEnter()
    {
        // The shop type must be set before base.OnEnter builds the shop.
        mShopType = ShopType.UnionShop;
        base.OnEnter();
        UnionStoreTopbar.Create(gameObject);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ResetItemList();
        UnionStoreTopbar.Clear();
    }
}
