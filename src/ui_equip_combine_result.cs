/*
 * Holds Inspector-assigned references for a result list of five numbered item objects and a
 * UIWrapContent. On Awake it sets its one mltext label from edStr.Inst.
 */
using UnityEngine;

public class ui_equip_combine_result : MonoBehaviour
{
	public BoxCollider btn_close;
	public GameObject widget_equip_combine_item_1;
	public GameObject widget_equip_combine_item_2;
	public GameObject widget_equip_combine_item_3;
	public GameObject widget_equip_combine_item_4;
	public GameObject widget_equip_combine_item_5;
	public UILabel mltext_zidonghechengjieguo;
	public UIWrapContent wrap_list_item;

	// Use this for initialization
	void Awake ()
	{
		// When edStr.Inst is null the label keeps its saved text.
		if (edStr.Inst == null) {
			return;
		}
		if (mltext_zidonghechengjieguo) {
			mltext_zidonghechengjieguo.text = edStr.Inst.GetStr ("ui_equip_combine_result_mltext_ZiDongHeChengJieGuo");
		}
	}
	
	public void LinkUI ()
	{
	}
}
