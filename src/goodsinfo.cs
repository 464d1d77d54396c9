/*
 * Holds an item info panel's icon, equip and unload hints and colliders, name and level labels,
 * and property scroll view and table. Awake writes the equip and unload captions from edStr,
 * checking each label separately so one unassigned label does not block the other.
 */
using UnityEngine;

public class goodsinfo : MonoBehaviour
{
	public GameObject pgo_item_icon;

	public GameObject hint_unload;

	public GameObject hint_equip;

	public UILabel label_goods_name;

	public UILabel label_goods_level;

	public UnityEngine.BoxCollider btn_equip;

	public UnityEngine.BoxCollider btn_unload;

	public GameObject pgo_part2;

	public UIScrollView scrollview_prop;

	public UITable table_prop;

	public UILabel label_effect_name;

	public UILabel mltext_equip;

	public UILabel mltext_unload;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_equip)
		{
			mltext_equip.text = edStr.Inst.GetStr("widget_goodsinfo_mltext_Equip");
		}
		if (mltext_unload)
		{
			mltext_unload.text = edStr.Inst.GetStr("widget_goodsinfo_mltext_Unload");
		}
	}

	
	public void LinkUI()
	{
	}
}
