/*
 * Holds a ranking panel's scroll view, wrap content, time label, tip object, a self rank item and
 * five numbered rank items. Awake fills three description captions from edStr, each only when its
 * label is assigned.
 */
using UnityEngine;

public class huodong_rank : MonoBehaviour
{
	public UIScrollView scrollview_rank;

	public UIWrapContent wrap_list_item;

	public UILabel label_time;

	public UILabel mltext_desc;

	public UILabel mltext_rewarddesc;

	public UILabel mltext_desc2;

	public GameObject pgo_tip;

	public GameObject widget_huodongrankitem_self;

	public GameObject widget_huodongrankitem_1;

	public GameObject widget_huodongrankitem_2;

	public GameObject widget_huodongrankitem_3;

	public GameObject widget_huodongrankitem_4;

	public GameObject widget_huodongrankitem_5;

	private void Awake()
	{
		if (edStr.Inst == null)
		{
			return;
		}
		if (mltext_desc)
		{
			mltext_desc.text = edStr.Inst.GetStr("huodong_rank_mltext_desc");
		}
		if (mltext_desc2)
		{
			mltext_desc2.text = edStr.Inst.GetStr("huodong_rank_mltext_desc2");
		}
		// The key spells rewardDesc with a capital D, unlike the field.
		if (mltext_rewarddesc)
		{
			mltext_rewarddesc.text = edStr.Inst.GetStr("huodong_rank_mltext_rewardDesc");
		}
	}

	
	public void LinkUI()
	{
	}
}
