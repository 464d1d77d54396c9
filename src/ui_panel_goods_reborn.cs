/*
 * Fills the panel's five mltext_ labels with keyed text in Awake, and holds public references to
 * its buttons, six numbered item slots, icon and root objects, value labels and an experience
 * slider. Unity assigns the fields from serialized data before Awake runs. The lookups depend on
 * edStr.Inst existing first, and each label is set only when it is assigned.
 */
using UnityEngine;

public class ui_panel_goods_reborn : MonoBehaviour
{
	public  BoxCollider btn_reborn ;
	public  BoxCollider btn_rule ;
	public  GameObject pgo_allitems ;
	/// <summary>
	/// The six item slots are separate fields, each bound on its own in the Inspector; nothing in
	/// this class iterates over them.
	/// </summary>
	public  GameObject pgo_item_1 ;
	public  GameObject pgo_item_2 ;
	public  GameObject pgo_item_3 ;
	public  GameObject pgo_item_4 ;
	public  GameObject pgo_item_5 ;
	public  GameObject pgo_item_6 ;
	public  GameObject pgo_item_icon ;
	public  GameObject pgo_props_root ;
	public  UILabel label_diamondnum ;
	public  UILabel label_exp ;
	public  UILabel label_level_info ;
	public  UILabel mltext_click ;
	public  UILabel mltext_level ;
	public  UILabel mltext_reborn ;
	public  UILabel mltext_res ;
	public  UILabel mltext_reslabel ;
	public  UISlider slider_bar_exp ;


	void Awake ()
	{
		// A null edStr.Inst ends the method before any of the five labels is touched.
		if (edStr.Inst == null) {
			return;
		}

		// Each block reads edStr.Inst and one label only, so the blocks can be reordered or
		// removed one at a time without affecting the others.
		if (mltext_click) {
			mltext_click.text = edStr.Inst.GetStr ("ui_panel_goods_reborn_mltext_click");
		}

		if (mltext_level) {
			mltext_level.text = edStr.Inst.GetStr ("ui_panel_goods_reborn_mltext_level");
		}

		if (mltext_reborn) {
			mltext_reborn.text = edStr.Inst.GetStr ("ui_panel_goods_reborn_mltext_reborn");
		}

		if (mltext_res) {
			mltext_res.text = edStr.Inst.GetStr ("ui_panel_goods_reborn_mltext_res");
		}

		if (mltext_reslabel) {
			mltext_reslabel.text = edStr.Inst.GetStr ("ui_panel_goods_reborn_mltext_reslabel");
		}


	}

	public void LinkUI ()
	{
	}
}
