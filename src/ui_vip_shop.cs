/*
 * Holds references for a shop panel with a scrolling grid and a buy dialog, and localizes three
 * captions in Awake from the edStr table. Prices, limits and item details are set elsewhere.
 */
using UnityEngine;

public class ui_vip_shop : MonoBehaviour
{
	public BoxCollider btn_buy;
	public BoxCollider btn_cancel;
	public BoxCollider btn_close;
	public BoxCollider btn_confirm;
	public GameObject pgo_buy_panel;
	public GameObject pgo_scroll_view;
	public UIGrid grid_shop;
	public UILabel label_buy;
	public UILabel label_buy_box_name;
	public UILabel label_buy_limit;
	public UILabel label_buy_number;
	public UILabel label_desc;
	public UILabel label_item_name;
	public UILabel label_item_tips;
	public UILabel label_now_price;
	public UILabel label_old_price;
	public UILabel label_price;
	public UILabel mltext_buy;
	public UILabel mltext_cancel;
	public UILabel mltext_vip_shop_title;
	public UISprite sprite_money_icon;
	public UITexture texture_vip_shop_buy;
	public UITexture texture_vip_shop_item;

	void Awake()
	{
		if(edStr.Inst==null)
		{
			return;
		}
		// These three writes have no null checks, unlike the other panels, so all three mltext_
		// labels must be assigned on the prefab for Awake to finish.
		mltext_buy.text = edStr.Inst.GetStr("ui_vip_shop_mltext_buy");
		mltext_cancel.text = edStr.Inst.GetStr("ui_vip_shop_mltext_cancel");
		mltext_vip_shop_title.text = edStr.Inst.GetStr("ui_vip_shop_mltext_vip_shop_title");
	}
	/// <summary>
	/// Empty body: calling this does nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
