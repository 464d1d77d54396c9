/*
 * Holds serialized references for a screen's buttons, hint objects, labels and sprites. On Awake
 * it fills its eleven mltext_ labels with strings that edStr.Inst returns for fixed keys, skipping
 * any label left unassigned. Fields named label_ and sprite_ are not touched here, and LinkUI does
 * nothing.
 */
using UnityEngine;


public class ui_month_card : MonoBehaviour
{
	public BoxCollider btn_back;
	public BoxCollider btn_call;
	public BoxCollider btn_diamond;
	public BoxCollider btn_get;
	public BoxCollider btn_help;
	/// <summary>
	/// Named button_ while the other colliders use btn_, so a search for btn_ misses this one.
	/// </summary>
	public BoxCollider button_close;
	public GameObject hint_call;
	public GameObject hint_get;
	public GameObject pgo_helpwindow;
	public UILabel label_call;
	public UILabel label_call_mask;
	public UILabel label_diamond;
	public UILabel label_diamond_add;
	public UILabel label_diamond_everyday;
	public UILabel label_diamond_mask;
	public UILabel label_get;
	public UILabel label_item_everyday;
	public UILabel label_lifetime_add;
	public UILabel label_lifetime_everyday;
	public UILabel label_lifetime_item_everyday;
	public UILabel label_rule_desc;
	public UILabel mltext_call_desc;
	public UILabel mltext_diamond;
	public UILabel mltext_diamond_add;
	public UILabel mltext_diamond_desc;
	public UILabel mltext_diamond_everyday;
	public UILabel mltext_disable;
	public UILabel mltext_helptip;
	public UILabel mltext_lifetime_add;
	public UILabel mltext_lifetime_everyday;
	public UILabel mltext_lifetimecard;
	public UILabel mltext_title;
	public UISprite sprite_bak;
	public UISprite sprite_call_mask;
	public UISprite sprite_call_tip;
	public UISprite sprite_diamond_mask;
	public UISprite sprite_diamond_tip;
	/// <summary>
	/// Runs once when the object is first activated. If edStr.Inst is null at that moment, it
	/// returns before setting any text, and labels keep their prefab text.
	/// </summary>
	void Awake() {
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_call_desc) {
			mltext_call_desc.text = edStr.Inst.GetStr("ui_month_card_mltext_call_desc");
		}
		if (mltext_diamond) {
			mltext_diamond.text = edStr.Inst.GetStr("ui_month_card_mltext_diamond");
		}
		if (mltext_diamond_add) {
			mltext_diamond_add.text = edStr.Inst.GetStr("ui_month_card_mltext_diamond_add");
		}
		if (mltext_diamond_desc) {
			mltext_diamond_desc.text = edStr.Inst.GetStr("ui_month_card_mltext_diamond_desc");
		}
		if (mltext_diamond_everyday) {
			mltext_diamond_everyday.text = edStr.Inst.GetStr("ui_month_card_mltext_diamond_everyday");
		}
		if (mltext_disable) {
			mltext_disable.text = edStr.Inst.GetStr("ui_month_card_mltext_disable");
		}
		if (mltext_helptip) {
			mltext_helptip.text = edStr.Inst.GetStr("ui_month_card_mltext_helptip");
		}
		if (mltext_lifetime_add) {
			mltext_lifetime_add.text = edStr.Inst.GetStr("ui_month_card_mltext_lifetime_add");
		}
		if (mltext_lifetime_everyday) {
			mltext_lifetime_everyday.text = edStr.Inst.GetStr("ui_month_card_mltext_lifetime_everyday");
		}
		// The key ends in lifetimeCard with a capital C while the field is all lower case, so the
		// key string is used exactly as written and is not derived from the field name.
		if (mltext_lifetimecard) {
			mltext_lifetimecard.text = edStr.Inst.GetStr("ui_month_card_mltext_lifetimeCard");
		}
		if (mltext_title) {
			mltext_title.text = edStr.Inst.GetStr("ui_month_card_mltext_title");
		}
	}


	/// <summary>
	/// Empty body; calling it has no effect.
	/// </summary>
	public void LinkUI(){

	}
}
