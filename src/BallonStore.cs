/*
 * A shop child state that marks itself as the summon shop before the base shop enters, and clears
 * its item list after the base shop leaves.
 */
using UnityEngine;

public class BallonStore : StateBaseShop
{
    protected static BallonStore mShare;
    protected ui_scene_arena_shop ui;

    public override void OnEnter()
    {
        mShopType = ShopType.SummonShop;
        base.OnEnter();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ResetItemList();
    }

    #region UI Creating
    
    public static BallonStore share
    {
        get{
            return mShare;
        }
    }

    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_arena_shop");
        ui = uiroot.GetComponent<ui_scene_arena_shop>();
    }
    
    #endregion
}
