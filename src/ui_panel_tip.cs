/*
 * Collects inspector-assigned references for a tip panel that has separate character, enemy,
 * equipment, goods, item and soul tip objects. Its labels, frame sprites and icon textures are
 * grouped by the prefixes card, enemy, equip, goods, item and soul. There is no Awake, so no text
 * is localized here, and LinkUI has an empty body; every field holds only what the inspector
 * assigned.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_tip : MonoBehaviour
{
	public BoxCollider btn_close_equippanel;
	public GameObject pgo_character_tip;
	public GameObject pgo_enemy_tip;
	public GameObject pgo_equipment_tip;
	public GameObject pgo_gem;
	public GameObject pgo_goods_tip;
	public GameObject pgo_item_tip;
	public GameObject pgo_pos_1;
	public GameObject pgo_pos_2;
	public GameObject pgo_set;
	public GameObject pgo_soul_tip;
	/// <summary>
	/// Four gem widgets and five suit part widgets, numbered from 1, act as fixed slots; adding a
	/// slot means adding a field and assigning it in the prefab.
	/// </summary>
	public GameObject widget_equipgem_1;
	public GameObject widget_equipgem_2;
	public GameObject widget_equipgem_3;
	public GameObject widget_equipgem_4;
	public GameObject widget_suitpart_1;
	public GameObject widget_suitpart_2;
	public GameObject widget_suitpart_3;
	public GameObject widget_suitpart_4;
	public GameObject widget_suitpart_5;
	//UILabel
	public UILabel label_card_desc;
	public UILabel label_card_grow;
	public UILabel label_card_name;
	public UILabel label_card_prefix;
	public UILabel label_card_tip;
	public UILabel label_enemy_desc;
	public UILabel label_enemy_level;
	public UILabel label_enemy_name;
	public UILabel label_enemy_tip;
	public UILabel label_equip_bp;
	public UILabel label_equip_desc;
	public UILabel label_equip_name;
	public UILabel label_equip_strengthen;
	public UILabel label_goods_bp;
	public UILabel label_goods_desc;
	public UILabel label_goods_name;
	public UILabel label_goods_strengthen;
	public UILabel label_item_desc;
	public UILabel label_item_name;
	public UILabel label_item_num;
	public UILabel label_soul_desc;
	public UILabel label_soul_level;
	public UILabel label_soul_name;
	public UILabel label_soul_prefix;
	public UILabel label_soul_tip;
	public UILabel label_type;
	//UISprite
	public UISprite sprite_card_kuang;
	public UISprite sprite_card_rank;
	public UISprite sprite_enemy_kuang;
	public UISprite sprite_equip_kuang;
	public UISprite sprite_equippart_rank;
	public UISprite sprite_goods_kuang;
	public UISprite sprite_item_icon;
	public UISprite sprite_item_kuang;
	public UISprite sprite_mask;
	public UISprite sprite_soul_rank;
	//UITexture
	public UITexture texture_card_icon;
	public UITexture texture_enemy_icon;
	public UITexture texture_equip_icon;
	public UITexture texture_goods_icon;
	public UITexture texture_item_icon;
	public UITexture texture_soul_icon;

	public void LinkUI()
	{
	}
}
