/*
 * Shop state for the PVP store. It sets the shop type to PvpShop before the base shop setup runs
 * on enter, and resets its item list after the base leave.
 */
using UnityEngine;


public class PvpStore : StateBaseShop 
{
	protected static PvpStore mShare;

	protected ui_scene_arena_shop ui;

    public override  void OnEnter()
    {
		mShopType = ShopType.PvpShop;
        base.OnEnter();
    }

    public override  void OnLeave()
    {
        base.OnLeave();
        ResetItemList();
    }

    public static PvpStore share
    {
        get
        {
            return PvpStore.mShare;
        }
    }

	protected void CreateUI()
	{
		CreateUIRoot("ui_new/ui_scene_arena_shop");
		ui = uiroot.GetComponent<ui_scene_arena_shop>();
	}
}
