/*
 * Sets the text of the panel's eight mltext_ labels by key lookup in Awake, and holds public
 * references to the panel's buttons, effect objects, labels and one sprite. The values come from
 * the serialized scene or prefab before Awake reads them. The lookup depends on the shared
 * edStr.Inst object being created before this component wakes.
 */
using UnityEngine;

public class ui_panel_equip_upgrade : MonoBehaviour
{
	public  BoxCollider btn_cancel ;
	public  BoxCollider btn_confirm ;
	public  BoxCollider btn_one_key_up ;
	public  BoxCollider btn_up_one ;
	public  BoxCollider btn_up2top ;
	public  BoxCollider btn_upgrade ;
	/// <summary>
	/// Gadget is a type referenced here but never called in this class; these two fields are only
	/// stored for use from outside it.
	/// </summary>
	public  Gadget gadget_material ;
	public  Gadget gadget_money ;
	public  GameObject fx_effect ;
	public  GameObject fx_level_shan0 ;
	public  GameObject fx_level_star1 ;
	public  GameObject fx_level_star2 ;
	public  GameObject fx_level_star3 ;
	public  GameObject fx_shan ;
	public  GameObject fx_upgradehammer ;
	public  GameObject pgo_equip_attribute ;
	public  UILabel label_after ;
	public  UILabel label_before ;
	public  UILabel label_material_title ;
	public  UILabel label_num ;
	public  UILabel label_parameter_1 ;
	public  UILabel label_parameter_2 ;
	public  UILabel label_parameter_3 ;
	public  UILabel label_parameter_4 ;
	public  UILabel label_parameter_5 ;
	public  UILabel label_strength_crit_up ;
	public  UILabel label_strength_up ;
	public  UILabel label_top_level ;
	public  UILabel label_up0 ;
	public  UILabel label_up1 ;
	public  UILabel label_up2 ;
	public  UILabel label_up3 ;
	public  UILabel label_up4 ;
	public  UILabel mltext_one_key ;
	public  UILabel mltext_qianghua1ci ;
	public  UILabel mltext_qianghuaxiaoguo ;
	public  UILabel mltext_qianghuazhiding ;
	public  UILabel mltext_queding ;
	public  UILabel mltext_queding1 ;
	public  UILabel mltext_quxiao ;
	public  UILabel mltext_yjqhxh ;
	public  UISprite sprite_addmat ;


	void Awake ()
	{
		// If edStr.Inst is null when this Awake runs, the method returns before any label is set,
		// and Awake does not run again to retry.
		if (edStr.Inst == null) {
			return;
		}

		// The guard uses the Unity object's bool test, which is false for an unassigned or
		// destroyed label, so a panel variant without this label still loads.
		if (mltext_one_key) {
			mltext_one_key.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_one_key");
		}

		if (mltext_qianghua1ci) {
			mltext_qianghua1ci.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_qianghua1ci");
		}

		if (mltext_qianghuaxiaoguo) {
			mltext_qianghuaxiaoguo.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_QiangHuaXiaoGuo");
		}

		if (mltext_qianghuazhiding) {
			mltext_qianghuazhiding.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_qianghuazhiding");
		}

		if (mltext_queding) {
			mltext_queding.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_QueDing");
		}

		if (mltext_queding1) {
			mltext_queding1.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_QueDing1");
		}

		if (mltext_quxiao) {
			mltext_quxiao.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_QuXiao");
		}

		if (mltext_yjqhxh) {
			// The suffix is upper case in the key but lower case in the field name; the key must
			// stay exactly as the string source spells it.
			mltext_yjqhxh.text = edStr.Inst.GetStr ("ui_panel_equip_upgrade_mltext_YJQHXH");
		}


	}

	public void LinkUI ()
	{
	}
}
