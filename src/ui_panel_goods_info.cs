/*
 * Fills the panel's three mltext_ labels from keyed text when the component wakes, and keeps
 * public references to the panel's buttons, root objects, value labels and an experience slider.
 * Awake sets only those three labels, and only when edStr.Inst already exists.
 */
using UnityEngine;

public class ui_panel_goods_info : MonoBehaviour
{
	public  BoxCollider btn_equip ;
	public  BoxCollider btn_rule ;
	public  GameObject pgo_fx_label_power ;
	public  GameObject pgo_goods_root ;
	public  GameObject pgo_item_icon ;
	public  GameObject pgo_props_root ;
	public  GameObject pgo_scrollview ;
	public  UILabel label_exp ;
	public  UILabel label_fightpoint ;
	public  UILabel label_getexp ;
	public  UILabel label_level_info ;
	public  UILabel label_name ;
	public  UILabel mltext_equip ;
	public  UILabel mltext_label_level_intro ;
	public  UILabel mltext_none ;
	/// <summary>
	/// The slider is only referenced here; its value is never set in this class.
	/// </summary>
	public  UISlider slider_bar_exp ;


	void Awake ()
	{
		// If edStr.Inst is not yet created when this runs, no label is set and Awake does not
		// repeat.
		if (edStr.Inst == null) {
			return;
		}

		// The Unity bool test skips a label that is unassigned or destroyed, so one missing label
		// leaves the rest unaffected.
		if (mltext_equip) {
			mltext_equip.text = edStr.Inst.GetStr ("ui_panel_goods_info_mltext_equip");
		}

		if (mltext_label_level_intro) {
			mltext_label_level_intro.text = edStr.Inst.GetStr ("ui_panel_goods_info_mltext_label_level_intro");
		}

		if (mltext_none) {
			mltext_none.text = edStr.Inst.GetStr ("ui_panel_goods_info_mltext_none");
		}


	}

	public void LinkUI ()
	{
	}
}
