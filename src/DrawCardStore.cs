/// <summary>
/// Shop state for the summon shop: OnEnter sets the shop type and then calls the base, OnLeave
/// drops the UI reference, and OnUpdate forwards to current when it is set.
/// </summary>
public class DrawCardStore : StateBaseShop
{
    protected static DrawCardStore mShare;
    public static DrawCardStore share { get { return mShare; } }

    protected ui_scene_arena_shop ui;

    public override void OnEnter()
    {
        mShopType = ShopType.SummonShop;
        base.OnEnter();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }
    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();
    }
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_arena_shop");
        ui = uiroot.GetComponent<ui_scene_arena_shop>();
    }
}
