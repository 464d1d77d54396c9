/*
 * Runs the PvP arena shop as a shop state and keeps the most recently entered instance in the
 * static share property.
 */
using UnityEngine;
using Card2pb;

public class MatchStore : StateBaseShop
{
    protected static MatchStore mShare = null;
    public static MatchStore share
    {
        get { return mShare; }
    }
    
    protected ui_scene_arena_shop ui;
    
    public override void OnEnter()
    {
        // The shop type and shared instance are set before base.OnEnter runs, so they are already
        // in place during it.
        mShopType = ShopType.PvpShop;
        mShare = this;
        base.OnEnter();
    }

    public override void OnLeave()
    {
        base.OnLeave();

        ResetItemList();
    }

    public override void OnUpdate()
    {
        // Only the current element, when one is set, gets the per-frame update.
        if (current)
            current.OnUpdate();
    }
    
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_arena_shop");
        ui = uiroot.GetComponent<ui_scene_arena_shop>();
    }
}
