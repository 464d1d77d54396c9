/*
 * Holds a property info box's name, value, add and growth labels, two colliders and three effect
 * objects. Awake fills five captions from edStr, each behind its own check, so any subset may be
 * unassigned.
 */
using UnityEngine;

public class info_box : MonoBehaviour
{
	public UILabel label_prop_name;

	public UILabel label_prop_value;

	public UILabel label_prop_add;

	public UILabel label_growth;

	public UnityEngine.BoxCollider button_heicheng;

	public UnityEngine.BoxCollider but_upgradeinfo;

	public GameObject fx_kuang;

	public GameObject fx_kuang01;

	public GameObject fx_kuang_round1;

	public UILabel mltext_chengchangshuxing;

	public UILabel mltext_cijishuxing;

	public UILabel mltext_hecheng;

	public UILabel mltext_huoqu;

	public UILabel mltext_yingxiongjieshao;

	private void Awake()
	{
		// With edStr.Inst null, none of the five captions changes.
		if (edStr.Inst == null)
		{
			return;
		}
		// Keys use capitalized segments like ChengChangShuXing while fields are lowercase, so keys
		// cannot be derived from field names.
		if (mltext_chengchangshuxing)
		{
			mltext_chengchangshuxing.text = edStr.Inst.GetStr("info_box_mltext_ChengChangShuXing");
		}
		if (mltext_cijishuxing)
		{
			mltext_cijishuxing.text = edStr.Inst.GetStr("info_box_mltext_CiJiShuXing");
		}
		if (mltext_hecheng)
		{
			mltext_hecheng.text = edStr.Inst.GetStr("info_box_mltext_HeCheng");
		}
		if (mltext_huoqu)
		{
			mltext_huoqu.text = edStr.Inst.GetStr("info_box_mltext_HuoQu");
		}
		if (mltext_yingxiongjieshao)
		{
			mltext_yingxiongjieshao.text = edStr.Inst.GetStr("info_box_mltext_YingXiongJieShao");
		}
	}

	
	public void LinkUI()
	{
	}
}
