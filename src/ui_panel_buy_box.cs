/*
 * Holds serialized references for a panel's confirm and cancel colliders, its item and soul
 * display objects, labels, scroll view and money sprite, and on Awake writes fetched text into its
 * three mltext_ labels. The price, number and name labels are not set in this class, and LinkUI
 * does nothing.
 */
using DG.Tweening;
using UnityEngine;

public class ui_panel_buy_box : MonoBehaviour
{
    public BoxCollider btn_cancel;
    public BoxCollider btn_confirm;
    public GameObject pgo_icon;
    public GameObject pgo_item_icon;
    public GameObject pgo_item_info;
    public GameObject pgo_soul_icon;
    public GameObject widget_equipinfo_1;
    public UILabel label_buy_number;
    public UILabel label_desc;
    public UILabel label_item_name;
    public UILabel label_item_number;
    public UILabel label_prefix;
    public UILabel label_price;
    public UILabel label_soul_growth;
    public UILabel label_soul_name;
    public UILabel label_soul_number;
    public UILabel mltext_buy_cancel;
    public UILabel mltext_buy_confirm;
    public UILabel mltext_title;
    public UIScrollView scrollview_iteminfo;
    public UISprite sprite_money_icon;
    public UITexture texture_soul;
	private void Awake()
	{
        // A null edStr.Inst skips all three assignments at once, so the labels keep their prefab
        // text.
        if (edStr.Inst == null)
            return;
        
        // Each label is written only when its reference is set. The three blocks do not depend on
        // each other.
        if (mltext_buy_cancel)
        {
            mltext_buy_cancel.text = edStr.Inst.GetStr("ui_panel_buy_box_mltext_buy_cancel");
        }
        if (mltext_buy_confirm)
        {
            mltext_buy_confirm.text = edStr.Inst.GetStr("ui_panel_buy_box_mltext_buy_confirm");
        }
        if (mltext_title)
        {
            mltext_title.text = edStr.Inst.GetStr("ui_panel_buy_box_mltext_title");
        }
    }
    public void LinkUI()
    {

    }
}
