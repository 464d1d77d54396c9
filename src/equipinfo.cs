/*
 * Holds references for an equipment info panel: gem and suit-part widgets, labels, and a scroll
 * view and table for properties. LinkUI is empty and nothing here fills them.
 */
using UnityEngine;

public class equipinfo : MonoBehaviour {
	public GameObject pgo_part1;
	public GameObject pgo_part2;
	public GameObject pgo_part3;
	/// <summary>
	/// There are two gem widget sets, one numbered 1 to 4 and one lettered a to d, and they are
	/// separate objects.
	/// </summary>
	public GameObject widget_equipgem_1;
	public GameObject widget_equipgem_2;
	public GameObject widget_equipgem_3;
	public GameObject widget_equipgem_4;
	public GameObject widget_equipgem_a;
	public GameObject widget_equipgem_b;
	public GameObject widget_equipgem_c;
	public GameObject widget_equipgem_d;
	public GameObject widget_suitpart_1;
	public GameObject widget_suitpart_2;
	public GameObject widget_suitpart_3;
	public GameObject widget_suitpart_4;
	public GameObject widget_suitpart_5;
	public UILabel label_effect_name;
	public UILabel label_equipcount;
	public UILabel label_equipment_bp;
	public UILabel label_equipname;
	public UILabel label_gem_title;
	public UILabel label_set_effect;
	public UILabel label_set_title;
	public UILabel label_type;
	/// <summary>
	/// scrollview_prop and table_prop are separate references; this class repositions neither.
	/// </summary>
	public UIScrollView scrollview_prop;
	public UISprite sprite_kuang;
	public UITable table_prop;
	public UITexture texture_icon;

	public void LinkUI() {}
}
