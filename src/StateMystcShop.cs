/*
 * Shop state that sets the basic shop type before the base enter logic runs, clears its item list
 * after leaving, and can load the arena shop UI root.
 */
using Card2pb;
public class StateMystcShop : StateBaseShop {
    protected static StateMystcShop mShare;

    public static StateMystcShop share {
        get {
            return mShare;
        }
    }

    protected ui_scene_arena_shop ui;

    public override void OnEnter() {
        mShopType = ShopType.BasicShop;

        base.OnEnter();
    }

    public override void OnLeave() {
        base.OnLeave();

        ResetItemList();
    }

    protected void CreateUI() {
        CreateUIRoot("ui_new/ui_scene_arena_shop");
        ui = uiroot.GetComponent<ui_scene_arena_shop>();
    }
}
