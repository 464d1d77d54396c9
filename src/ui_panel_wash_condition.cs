/*
 * Holds inspector-assigned references for a wash condition panel: four button colliders, a bag
 * object and a select object, sixteen attribute widgets and four condition widgets. Awake fills
 * the six mltext_ labels from edStr.Inst.GetStr when that instance exists, and LinkUI has an empty
 * body.
 */
using UnityEngine;
using DG.Tweening;

public class ui_panel_wash_condition : MonoBehaviour
{
	//main button
	public BoxCollider btn_cancel;
	public BoxCollider btn_close_select;
	public BoxCollider btn_close_select_bg;
	public BoxCollider btn_wash;

	public GameObject pgo_bag;
	public GameObject pgo_select;
	/// <summary>
	/// Attribute widgets are numbered 01 to 16 with two digits, while condition widgets use 1 to 4
	/// with one digit; keep each pattern when adding fields.
	/// </summary>
	public GameObject widget_washattribute_01;
	public GameObject widget_washattribute_02;
	public GameObject widget_washattribute_03;
	public GameObject widget_washattribute_04;
	public GameObject widget_washattribute_05;
	public GameObject widget_washattribute_06;
	public GameObject widget_washattribute_07;
	public GameObject widget_washattribute_08;
	public GameObject widget_washattribute_09;
	public GameObject widget_washattribute_10;
	public GameObject widget_washattribute_11;
	public GameObject widget_washattribute_12;
	public GameObject widget_washattribute_13;
	public GameObject widget_washattribute_14;
	public GameObject widget_washattribute_15;
	public GameObject widget_washattribute_16;
	public GameObject widget_washcondition_1;
	public GameObject widget_washcondition_2;
	public GameObject widget_washcondition_3;
	public GameObject widget_washcondition_4;

	public UILabel mltext_auto_wash;
	public UILabel mltext_cancel;
	public UILabel mltext_quxiao;
	public UILabel mltext_shuxingxuanze;
	public UILabel mltext_tip;
	public UILabel mltext_title;

	void Awake()
	{
		// A null edStr.Inst leaves all six labels with their authored text.
		if(edStr.Inst==null)
		{
			return;
		}
		if(mltext_auto_wash)
		{
			mltext_auto_wash.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_auto_wash");
		}
		if(mltext_cancel)
		{
			mltext_cancel.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_cancel");
		}
		if(mltext_quxiao)
		{
			mltext_quxiao.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_quxiao");
		}
		if(mltext_shuxingxuanze)
		{
			// The key ends in ShuXingXuanZe, capitalised unlike its field, so it stays a literal.
			mltext_shuxingxuanze.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_ShuXingXuanZe");
		}
		if(mltext_tip)
		{
			mltext_tip.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_tip");
		}
		if(mltext_title)
		{
			mltext_title.text = edStr.Inst.GetStr("ui_panel_wash_condition_mltext_title");
		}
	}

	public void LinkUI()
	{
	}
}
