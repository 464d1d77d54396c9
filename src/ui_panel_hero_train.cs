/*
 * Sets the panel's four mltext_ labels from keyed text in Awake, as long as edStr.Inst exists, and
 * holds public references to a button, root and icon objects, value labels, an experience slider
 * and a sprite. The remaining labels and the slider are never written in this class.
 */
using UnityEngine;

public class ui_panel_hero_train : MonoBehaviour
{
	public  BoxCollider btn_one_key_upgrade ;
	public  GameObject pgo_fx_label_power ;
	public  GameObject pgo_item_icon ;
	public  GameObject pgo_item_root ;
	public  GameObject pgo_panel_exp ;
	public  UILabel label_exp ;
	public  UILabel label_exp_value ;
	public  UILabel label_fightpoint ;
	public  UILabel label_level_info ;
	public  UILabel label_number ;
	public  UILabel mltext_have_none ;
	public  UILabel mltext_label_level_intro ;
	public  UILabel mltext_label_yellow_bold ;
	public  UILabel mltext_yijianshengji ;
	public  UISlider slider_bar_exp ;
	public  UISprite sprite_vocation ;


	void Awake ()
	{
		// If edStr.Inst is missing at wake time, the four labels keep their serialized text,
		// because Awake is not called again.
		if (edStr.Inst == null) {
			return;
		}

		if (mltext_have_none) {
			mltext_have_none.text = edStr.Inst.GetStr ("ui_panel_hero_train_mltext_have_none");
		}

		if (mltext_label_level_intro) {
			mltext_label_level_intro.text = edStr.Inst.GetStr ("ui_panel_hero_train_mltext_label_level_intro");
		}

		// The field name suggests styling, but here it only receives text from the lookup; nothing
		// in this method changes its style.
		if (mltext_label_yellow_bold) {
			mltext_label_yellow_bold.text = edStr.Inst.GetStr ("ui_panel_hero_train_mltext_label_yellow_bold");
		}

		if (mltext_yijianshengji) {
			// The suffix casing in the key differs from the field name and must stay as the string
			// source spells it.
			mltext_yijianshengji.text = edStr.Inst.GetStr ("ui_panel_hero_train_mltext_YiJianShengJi");
		}


	}

	public void LinkUI ()
	{
	}
}
