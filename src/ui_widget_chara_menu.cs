/*
 * Keeps inspector-set references to the character menu. It has one collider for each entry
 * (collection, equip, equip combine, goods, hero and party) plus close and mask colliders. On
 * Awake, if edStr.Inst exists, it fills the matching title and entry labels with strings looked up
 * by key.
 */
using UnityEngine;

public class ui_widget_chara_menu : UnityEngine.MonoBehaviour
{
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_collection;
	public UnityEngine.BoxCollider btn_equip;
	public UnityEngine.BoxCollider btn_equipcombine;
	public UnityEngine.BoxCollider btn_goods;
	public UnityEngine.BoxCollider btn_hero;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_party;
	public UILabel mltext_chara_menu_collection;
	public UILabel mltext_chara_menu_equip;
	public UILabel mltext_chara_menu_equipcombine;
	public UILabel mltext_chara_menu_goods;
	public UILabel mltext_chara_menu_hero;
	public UILabel mltext_chara_menu_party;
	public UILabel mltext_chara_menu_title;

	private void Awake()
	{
		// If this returns early, all seven labels keep the text they were authored with.
		if (edStr.Inst == null) return;
		if (mltext_chara_menu_collection) mltext_chara_menu_collection.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_collection");
		if (mltext_chara_menu_equip) mltext_chara_menu_equip.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_equip");
		// The key ends in "equipCombine" while the field is lowercase, so the key has to be kept
		// exactly as written and cannot be derived from the field name.
		if (mltext_chara_menu_equipcombine) mltext_chara_menu_equipcombine.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_equipCombine");
		if (mltext_chara_menu_goods) mltext_chara_menu_goods.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_goods");
		if (mltext_chara_menu_hero) mltext_chara_menu_hero.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_hero");
		if (mltext_chara_menu_party) mltext_chara_menu_party.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_party");
		if (mltext_chara_menu_title) mltext_chara_menu_title.text = edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_title");
    }

	public void LinkUI()
	{
	}
}
