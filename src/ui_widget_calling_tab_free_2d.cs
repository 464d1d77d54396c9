/*
 * Keeps inspector-set references to the free calling tab. It has stone buttons with disabled
 * overlays, price and count labels, a banner and a pickup item object. On Awake it fills four
 * mltext_ labels with strings looked up by key. It has no equipment or goods tip fields.
 */
using UnityEngine;

public class ui_widget_calling_tab_free_2d : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_lineup;
	public UnityEngine.BoxCollider btn_notice;
	public UnityEngine.BoxCollider btn_usestoneany;
	public UnityEngine.BoxCollider btn_usestoneonce;
	public UnityEngine.GameObject pgo_pickupitem;
	public UnityEngine.GameObject pgo_usestoneany_disable;
	public UnityEngine.GameObject pgo_usestoneonce_disable;
	public UILabel label_free_price_any;
	public UILabel label_free_price_one;
	public UILabel label_guideline;
	public UILabel label_stone_count_any;
	public UILabel label_stone_count_any_disable;
	public UILabel label_stone_count_any_sold_out;
	public UILabel label_stone_count_one;
	public UILabel label_stone_count_one_disable;
	public UILabel label_stone_count_one_sold_out;
	public UILabel label_stone_price_any;
	public UILabel label_stone_price_one;
	public UILabel mltext_kai_shokan01;
	public UILabel mltext_kai_shokan10;
	public UILabel mltext_lineup;
	public UILabel mltext_schedule;
	public UISprite sprite_diamond_any;
	public UISprite sprite_diamond_one;
	/// <summary>
	/// Besides the diamond sprites, this tab has money sprites for both variants, which the equip
	/// and goods tabs do not declare.
	/// </summary>
	public UISprite sprite_money_any;
	public UISprite sprite_money_one;
	public UITexture texture_banner;
	public UITexture texture_ticket_any;
	public UITexture texture_ticket_one;

	private void Awake()
	{
		// Only kai_shokan01 and kai_shokan10 exist here, so the 010 and 1 keys used by the other
		// calling tabs are never read for this widget.
		if (edStr.Inst == null) return;
		if (mltext_kai_shokan01) mltext_kai_shokan01.text = edStr.Inst.GetStr("ui_widget_calling_tab_free_2d_mltext_kai_shokan01");
		if (mltext_kai_shokan10) mltext_kai_shokan10.text = edStr.Inst.GetStr("ui_widget_calling_tab_free_2d_mltext_kai_shokan10");
		if (mltext_lineup) mltext_lineup.text = edStr.Inst.GetStr("ui_widget_calling_tab_free_2d_mltext_lineup");
		if (mltext_schedule) mltext_schedule.text = edStr.Inst.GetStr("ui_widget_calling_tab_free_2d_mltext_schedule");
    }

	public void LinkUI()
	{
	}
}
