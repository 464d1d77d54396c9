/*
 * Keeps inspector-set references to the goods tab of the calling screen. Its layout matches the
 * equip tab, except that the tip's name, description, icon and frame fields are for goods and
 * there are no gem or suit-part slots. On Awake it fills six mltext_ labels with strings looked up
 * by key, and it leaves the price, count and tip labels to be set elsewhere.
 */
using UnityEngine;

public class ui_widget_calling_tab_goods : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_arrow_left;
	public UnityEngine.BoxCollider btn_arrow_right;
	public UnityEngine.BoxCollider btn_close_equippanel;
	public UnityEngine.BoxCollider btn_lineup;
	public UnityEngine.BoxCollider btn_notice;
	public UnityEngine.BoxCollider btn_usestoneany;
	public UnityEngine.BoxCollider btn_usestoneonce;
	public UnityEngine.GameObject pgo_gem;
	public UnityEngine.GameObject pgo_goods_tip;
	public UnityEngine.GameObject pgo_pos_1;
	public UnityEngine.GameObject pgo_pos_2;
	public UnityEngine.GameObject pgo_ui_panel_tip;
	public UnityEngine.GameObject pgo_usestoneany_disable;
	public UnityEngine.GameObject pgo_usestoneonce_disable;
	/// <summary>
	/// The free-price, stone-count and stone-price labels come in one and any variants, and the
	/// counts also have _disable and _sold_out versions. Awake assigns none of them.
	/// </summary>
	public UILabel label_free_price_any;
	public UILabel label_free_price_one;
	public UILabel label_goods_bp;
	public UILabel label_goods_desc;
	public UILabel label_goods_name;
	public UILabel label_goods_strengthen;
	public UILabel label_guideline;
	public UILabel label_stone_count_any;
	public UILabel label_stone_count_any_disable;
	public UILabel label_stone_count_any_sold_out;
	public UILabel label_stone_count_one;
	public UILabel label_stone_count_one_disable;
	public UILabel label_stone_count_one_sold_out;
	public UILabel label_stone_price_any;
	public UILabel label_stone_price_one;
	public UILabel label_type;
	public UILabel mltext_kai_shokan01;
	public UILabel mltext_kai_shokan010;
	public UILabel mltext_kai_shokan1;
	public UILabel mltext_kai_shokan10;
	public UILabel mltext_lineup;
	public UILabel mltext_schedule;
	public UISprite sprite_diamond_any;
	public UISprite sprite_diamond_one;
	public UISprite sprite_goods_kuang;
	public UITexture texture_banner;
	public UITexture texture_goods_icon;
	public UITexture texture_ticket_any;
	public UITexture texture_ticket_one;

	private void Awake()
	{
		if (edStr.Inst == null) return;
		// Every key starts with this class's name, so labels with the same field name in
		// ui_widget_calling_tab_equip read separate entries. Changing one tab's text does not
		// change the other's.
		if (mltext_kai_shokan01) mltext_kai_shokan01.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_kai_shokan01");
		if (mltext_kai_shokan010) mltext_kai_shokan010.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_kai_shokan010");
		if (mltext_kai_shokan1) mltext_kai_shokan1.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_kai_shokan1");
		if (mltext_kai_shokan10) mltext_kai_shokan10.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_kai_shokan10");
		if (mltext_lineup) mltext_lineup.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_lineup");
		if (mltext_schedule) mltext_schedule.text = edStr.Inst.GetStr("ui_widget_calling_tab_goods_mltext_schedule");
    }

	public void LinkUI()
	{
	}
}
