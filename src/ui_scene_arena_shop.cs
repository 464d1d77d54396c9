/*
 * Holds references to the arena shop screen's colliders, grids, labels, scroll views and sprites
 * as public fields, and on Awake fills six fixed-text labels with localized strings. Awake does
 * nothing when edStr.Inst is null, so those labels then keep whatever text they already had. Each
 * label is also skipped when its field is unassigned, because a Unity object reference tests false
 * when it is null or destroyed.
 */
using UnityEngine;

public class ui_scene_arena_shop : MonoBehaviour
{
    //public
    public BoxCollider btn_auto_sell_cancel;
    public BoxCollider btn_close;
    public BoxCollider btn_help;
    public BoxCollider btn_ok;
    public BoxCollider btn_update;
    public GameObject pgo_auto_sell_box;
    public GameObject pgo_auto_sell_item;
    public GameObject pgo_mask;
    public GameObject pgo_recharge;
    public GameObject pgo_shop_scroll_view;
    public GameObject widget_shopitem_prefab;
    public UIGrid grid_auto_sell;
    public UIGrid grid_menu;
    public UIGrid grid_shop;
    public UILabel label_auto_sell_price;
    public UILabel label_dc;
    public UILabel label_details;
    public UILabel label_itemname;
    public UILabel label_money;
    public UILabel label_name;
    public UILabel label_set_dia;
    public UILabel label_time;
    public UILabel mltext_autosell_cancel;
    public UILabel mltext_autosell_confirm;
    public UILabel mltext_autosell_is_sell;
    public UILabel mltext_get_total;
    public UILabel mltext_shuaxin;
    public UILabel mltext_unionshop;
    public UIScrollView scrollview_menu;
    public UIScrollView scrollview_recharge;
    public UISprite sprite_coin_type;
    public UISprite sprite_dc;
    public UITable table_recharge;

    /// <summary>
    /// Has an empty body, so calling it changes none of the fields.
    /// </summary>
    public void LinkUI()
    {
    }

    //user function
    void Awake()
    {
		// will not be executed if language is not loaded
		if(edStr.Inst == null) return;
		
        // Each key is looked up once, when Awake runs, and nothing in this class sets these labels
        // again, so strings that change later do not reach them.
        if (this.mltext_autosell_cancel) { this.mltext_autosell_cancel.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_autosell_cancel"); }
        if (this.mltext_autosell_confirm) { this.mltext_autosell_confirm.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_autosell_confirm"); }
        if (this.mltext_autosell_is_sell) { this.mltext_autosell_is_sell.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_autosell_is_sell"); }
        if (this.mltext_get_total) { this.mltext_get_total.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_get_total"); }
        if (this.mltext_shuaxin) { this.mltext_shuaxin.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_ShuaXin"); }
        if (this.mltext_unionshop) { this.mltext_unionshop.text = edStr.Inst.GetStr("ui_scene_arena_shop_mltext_unionshop"); }
    }
}
