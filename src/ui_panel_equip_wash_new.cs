/*
 * Sets the panel's seven mltext_ labels from keyed text in Awake, and holds public references to
 * the panel's buttons, effect objects, hero and attribute containers, a grid, labels, sprites and
 * icon textures. Unity fills the public fields from serialized data before Awake reads them. The
 * lookups need the shared edStr.Inst object to exist first; if it does not, the method exits and
 * all labels keep their saved text. The label_ fields and other references are not touched in this
 * class.
 */
using UnityEngine;

public class ui_panel_equip_wash_new : MonoBehaviour
{
	public  BoxCollider btn_consume ;
	public  BoxCollider btn_effect_lock ;
	public  BoxCollider btn_one_key_dress ;
	public  BoxCollider btn_onecancel ;
	public  BoxCollider btn_oneselect ;
	public  BoxCollider btn_selectback ;
	public  BoxCollider btn_target_lock ;
	public  BoxCollider btn_wash ;
	public  BoxCollider btn_washsave ;
	public  BoxCollider btn_washsetting ;
	public  GameObject fx_lock ;
	public  GameObject fx_max01 ;
	public  GameObject fx_max02 ;
	public  GameObject fx_start_word01 ;
	public  GameObject fx_start_word02 ;
	public  GameObject pgo_hero_item ;
	public  GameObject pgo_hero_part ;
	public  GameObject pgo_hero_select ;
	public  GameObject pgo_material ;
	public  GameObject pgo_skill_info ;
	public  GameObject pgo_wash ;
	public  GameObject pgo_washattribute_1 ;
	public  GameObject pgo_washattribute_2 ;
	/// <summary>
	/// The grid is only stored here; nothing in this class adds children to it or triggers a
	/// layout.
	/// </summary>
	public  UIGrid grid_select ;
	public  UILabel label_effect_attribute ;
	public  UILabel label_mat ;
	public  UILabel label_noequip ;
	public  UILabel label_on ;
	public  UILabel label_one_key ;
	public  UILabel label_onekeycancel ;
	public  UILabel label_prefix ;
	public  UILabel label_purple ;
	public  UILabel label_settingtip ;
	public  UILabel label_shangzhen ;
	public  UILabel label_shangzhen2 ;
	public  UILabel label_skill_desc ;
	public  UILabel label_skill_level ;
	public  UILabel label_skill_name ;
	public  UILabel label_skill_type ;
	public  UILabel label_target_attribute ;
	public  UILabel label_tibu ;
	public  UILabel label_washsetting ;
	public  UILabel label_yellow_bold ;
	public  UILabel mltext_effect ;
	public  UILabel mltext_mzryxltj ;
	public  UILabel mltext_onekeyselect ;
	public  UILabel mltext_target ;
	public  UILabel mltext_wash ;
	public  UILabel mltext_washsave ;
	public  UILabel mltext_xilianxiaohao ;
	public  UISprite sprite_addmat ;
	public  UISprite sprite_effect_lock ;
	public  UISprite sprite_herorank ;
	public  UISprite sprite_kuang ;
	public  UISprite sprite_lock ;
	public  UISprite sprite_rim ;
	public  UISprite sprite_skill ;
	public  UISprite sprite_target_lock ;
	public  UISprite sprite_unlock ;
	public  UITexture texture_icon ;
	public  UITexture texture_skill_icon ;


	void Awake ()
	{
		// Returning here skips all seven labels at once; because Awake runs once per component,
		// they are not filled later even if edStr.Inst appears afterwards.
		if (edStr.Inst == null) {
			return;
		}

		// A Unity object's bool test is false for an unassigned or destroyed label, so the panel
		// loads without error when a label is absent.
		if (mltext_effect) {
			mltext_effect.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_effect");
		}

		if (mltext_mzryxltj) {
			// The key suffix is written in upper case while the field name is lower case, so the
			// field and key cannot be derived from each other automatically.
			mltext_mzryxltj.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_MZRYXLTJ");
		}

		if (mltext_onekeyselect) {
			mltext_onekeyselect.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_onekeyselect");
		}

		if (mltext_target) {
			mltext_target.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_target");
		}

		if (mltext_wash) {
			mltext_wash.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_wash");
		}

		if (mltext_washsave) {
			mltext_washsave.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_washsave");
		}

		if (mltext_xilianxiaohao) {
			mltext_xilianxiaohao.text = edStr.Inst.GetStr ("ui_panel_equip_wash_new_mltext_XiLianXiaoHao");
		}


	}

	public void LinkUI ()
	{
	}
}
