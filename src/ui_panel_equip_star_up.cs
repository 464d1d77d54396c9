/*
 * Fills the panel's ten mltext_ labels with text looked up by fixed key when the component wakes,
 * and holds public references to the panel's colliders, effect objects, labels, sprites and
 * textures. Unity assigns the public fields from the serialized scene or prefab before Awake runs,
 * so Awake can read them directly. Every lookup goes through the shared edStr.Inst object, which
 * must already exist when this Awake runs, or no label is filled. The blocks do not depend on each
 * other, so their order carries no meaning.
 */
using UnityEngine;

public class ui_panel_equip_star_up : MonoBehaviour
{
	/// <summary>
	/// Awake writes only the mltext_ labels; the colliders, effect objects, other labels, sprites
	/// and textures are public and left untouched here.
	/// </summary>
	public  BoxCollider btn_buy_item ;
	public  BoxCollider btn_buy_item1 ;
	public  BoxCollider btn_buy_item2 ;
	public  BoxCollider btn_confirm ;
	public  BoxCollider btn_help_close ;
	public  BoxCollider btn_select ;
	public  BoxCollider btn_wish_stone ;
	public  BoxCollider but_choose ;
	public  GameObject fx_star_up ;
	public  GameObject pgo_equip_attribute ;
	public  GameObject pgo_equip_other ;
	public  GameObject pgo_equip_unselected ;
	public  GameObject pgo_help ;
	public  GameObject pgo_money ;
	public  UILabel label_after ;
	public  UILabel label_before ;
	public  UILabel label_choose ;
	public  UILabel label_equip_name ;
	public  UILabel label_equipname ;
	public  UILabel label_mat1 ;
	public  UILabel label_mat2 ;
	public  UILabel label_mat3 ;
	public  UILabel label_mat4 ;
	public  UILabel label_max ;
	public  UILabel label_maxstar ;
	public  UILabel label_money ;
	public  UILabel label_parameter_1 ;
	public  UILabel label_parameter_2 ;
	public  UILabel label_parameter_3 ;
	public  UILabel label_parameter_4 ;
	public  UILabel label_parameter_5 ;
	public  UILabel label_perment ;
	public  UILabel label_type ;
	public  UILabel mltext_equip_unselected ;
	public  UILabel mltext_gouxuanshiyong ;
	public  UILabel mltext_help ;
	public  UILabel mltext_help_title ;
	public  UILabel mltext_qianghuaxiaoguo ;
	public  UILabel mltext_select ;
	public  UILabel mltext_shengxing ;
	public  UILabel mltext_shengxingzhuangbei ;
	public  UILabel mltext_xiaohao ;
	public  UILabel mltext_zhufushi ;
	public  UISprite sprite_add1 ;
	public  UISprite sprite_add2 ;
	public  UISprite sprite_add3 ;
	public  UISprite sprite_add4 ;
	public  UISprite sprite_equip_kuang ;
	public  UISprite sprite_equip_kuang0 ;
	public  UISprite sprite_equip_kuang1 ;
	public  UISprite sprite_equip_kuang2 ;
	public  UISprite sprite_wash ;
	public  UITexture texture_equip_icon0 ;
	public  UITexture texture_equip_icon1 ;
	public  UITexture texture_equip_icon2 ;


	void Awake ()
	{
		// Awake runs once per component, so if edStr.Inst is null at this point, none of the
		// labels below are set and they keep the text they were saved with.
		if (edStr.Inst == null) {
			return;
		}

		// A Unity object tests false when the field was never assigned or the object was
		// destroyed, so a missing label is skipped instead of throwing; every block below uses the
		// same guard.
		if (mltext_equip_unselected) {
			// The key is a literal made of the panel name and a suffix with its own casing.
			// Renaming the class or the field does not change it, so the key and the string source
			// must be kept in step by hand.
			mltext_equip_unselected.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_equip_unselected");
		}

		if (mltext_gouxuanshiyong) {
			mltext_gouxuanshiyong.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_GouXuanShiYong");
		}

		if (mltext_help) {
			mltext_help.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_help");
		}

		if (mltext_help_title) {
			mltext_help_title.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_help_title");
		}

		if (mltext_qianghuaxiaoguo) {
			// The suffix matches keys in other panels, but the panel-name prefix makes this a
			// separate entry, so changing its text here does not affect those panels.
			mltext_qianghuaxiaoguo.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_QiangHuaXiaoGuo");
		}

		if (mltext_select) {
			mltext_select.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_select");
		}

		if (mltext_shengxing) {
			mltext_shengxing.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_ShengXing");
		}

		if (mltext_shengxingzhuangbei) {
			mltext_shengxingzhuangbei.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_ShengXingZhuangBei");
		}

		if (mltext_xiaohao) {
			mltext_xiaohao.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_XiaoHao");
		}

		if (mltext_zhufushi) {
			mltext_zhufushi.text = edStr.Inst.GetStr ("ui_panel_equip_star_up_mltext_ZhuFuShi");
		}


	}

	public void LinkUI ()
	{
	}
}
