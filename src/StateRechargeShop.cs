/*
 * Shop state that sets the recharge shop type before the shared entry runs, and clears its item
 * list after the shared leave.
 */
using UnityEngine;


public class StateRechargeShop : StateBaseShop {

    public StateRechargeShop() : base()
    {

    }

    /// <summary>
    /// override base method
    /// </summary>
    public override void OnEnter()
    {
        mShopType = ShopType.recharge;
        base.OnEnter();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ResetItemList();
    }
}
