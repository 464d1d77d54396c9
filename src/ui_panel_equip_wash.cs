/*
 * Fills the panel's eight mltext_ labels from keyed text when the component wakes, and keeps
 * public references to the panel's many buttons, attribute widgets, labels, sprites and the
 * equipment icon texture. Unity assigns these fields from serialized data before Awake, and only
 * the mltext_ labels are written here. Each write reads the shared edStr.Inst object, so that
 * object must exist first. A label that is not assigned in the prefab is skipped.
 */
using UnityEngine;

public class ui_panel_equip_wash : MonoBehaviour
{
	public  BoxCollider btn_autowash ;
	public  BoxCollider btn_buy_stone ;
	public  BoxCollider btn_equip_tip ;
	public  BoxCollider btn_gem_wash ;
	public  BoxCollider btn_gold_wash ;
	public  BoxCollider btn_help ;
	public  BoxCollider btn_help_close ;
	public  BoxCollider btn_save ;
	public  BoxCollider btn_setting ;
	public  BoxCollider btn_wash ;
	public  BoxCollider but_choose ;
	public  GameObject pgo_equip_attribute ;
	public  GameObject pgo_equip_unselected ;
	public  GameObject pgo_help ;
	public  GameObject pgo_money ;
	public  GameObject pgo_upgrade_material ;
	/// <summary>
	/// Kept as four separate fields, not an array, so each one is bound on its own in the Inspector
	/// and code outside this class reaches them by name.
	/// </summary>
	public  GameObject widget_equipattribute_1 ;
	public  GameObject widget_equipattribute_2 ;
	public  GameObject widget_equipattribute_3 ;
	public  GameObject widget_equipattribute_4 ;
	public  UILabel label_bad_result ;
	public  UILabel label_choose ;
	public  UILabel label_equipname ;
	public  UILabel label_gem_wash ;
	public  UILabel label_gold_wash ;
	public  UILabel label_good_result ;
	public  UILabel label_mat ;
	public  UILabel label_money ;
	public  UILabel label_no_result ;
	public  UILabel label_result ;
	public  UILabel label_tip ;
	public  UILabel label_wash ;
	public  UILabel mltext_equip_unselected ;
	public  UILabel mltext_help ;
	public  UILabel mltext_help_title ;
	public  UILabel mltext_qianghuaxiaoguo ;
	public  UILabel mltext_save ;
	public  UILabel mltext_setting ;
	public  UILabel mltext_xiaohao ;
	public  UILabel mltext_zhuangbeixilian ;
	public  UISprite sprite_add ;
	public  UISprite sprite_equip_kuang ;
	public  UISprite sprite_gem_wash ;
	public  UISprite sprite_gold_wash ;
	public  UISprite sprite_money ;
	public  UISprite sprite_save ;
	public  UISprite sprite_setting ;
	public  UISprite sprite_wash ;
	public  UITexture texture_equip_icon ;


	void Awake ()
	{
		// With no edStr.Inst yet, the whole method exits at once, leaving every label with its
		// saved text; a later change to edStr.Inst does not reach these labels.
		if (edStr.Inst == null) {
			return;
		}

		// Each block checks its own label and sets it alone, so one unassigned label does not stop
		// the others from being filled.
		if (mltext_equip_unselected) {
			mltext_equip_unselected.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_equip_unselected");
		}

		if (mltext_help) {
			mltext_help.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_help");
		}

		if (mltext_help_title) {
			mltext_help_title.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_help_title");
		}

		if (mltext_qianghuaxiaoguo) {
			// The key uses this panel's own prefix, so it is a different entry from keys with the
			// same suffix in other panels.
			mltext_qianghuaxiaoguo.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_QiangHuaXiaoGuo");
		}

		if (mltext_save) {
			mltext_save.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_save");
		}

		if (mltext_setting) {
			mltext_setting.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_setting");
		}

		if (mltext_xiaohao) {
			mltext_xiaohao.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_XiaoHao");
		}

		if (mltext_zhuangbeixilian) {
			mltext_zhuangbeixilian.text = edStr.Inst.GetStr ("ui_panel_equip_wash_mltext_ZhuangBeiXiLian");
		}


	}

	public void LinkUI ()
	{
	}
}
