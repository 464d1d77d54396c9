/*
 * Holds references to the widgets of a list panel and fills in its fixed captions. The public
 * fields are serialized by Unity, so they are wired on the scene or prefab object. This class only
 * reads them. When the component wakes, Awake looks up each mltext_ label's caption in the edStr
 * string table. Inputs, buttons, the wrap list and the other labels are left for outside code to
 * drive.
 */
using UnityEngine;

public class ui_unionlist : MonoBehaviour
{
	public BoxCollider btn_back;
	public BoxCollider btn_create;
	public BoxCollider btn_createcancel;
	public BoxCollider btn_createok;
	public BoxCollider btn_request;
	public BoxCollider btn_search;
	public UIInput input_name;
	public UIInput input_search;
	public UILabel label_createprice;
	public UILabel label_declaration;
	public UILabel label_input_name;
	public UILabel label_input_search;
	public UILabel label_request;
	public UILabel mltext_biaozhi;
	public UILabel mltext_chuangjian;
	public UILabel mltext_chuangjiangonghui;
	public UILabel mltext_cjcghzdz;
	public UILabel mltext_createname;
	public UILabel mltext_createtitle;
	public UILabel mltext_dengji;
	public UILabel mltext_gonghuigonggao;
	public UILabel mltext_gonghuiliebiao;
	public UILabel mltext_gonghuiming;
	public UILabel mltext_huichang;
	public UILabel mltext_nsfhflcj;
	public UILabel mltext_quxiao;
	public UILabel mltext_renshu;
	public UILabel mltext_sousuo;
	public UILabel mltext_title_union;
	public UISprite sprite_1;
	/// <summary>
	/// An NGUI UIWrapContent moves a fixed pool of child items into place as the list scrolls.
	/// Nothing in this class adds to it or sets it up.
	/// </summary>
	public UIWrapContent wrap_list_item;

	/// <summary>
	/// Unity calls Awake once per component, when its object is first activated. edStr.Inst must
	/// therefore already exist at that moment, because this class never reapplies captions later.
	/// </summary>
	void Awake()
	{
		// With no string table, every caption keeps the text authored on the prefab, and nothing
		// here retries.
		if(edStr.Inst==null)
		{
			return;
		}
		// Unity's bool conversion treats unassigned or destroyed widgets as false, so an empty
		// slot is skipped instead of throwing. Each key is the class name, then "_mltext_", then a
		// suffix, e.g. "ui_unionlist" + "_mltext_" + "BiaoZhi".
		if(mltext_biaozhi)
		{
			mltext_biaozhi.text = edStr.Inst.GetStr("ui_unionlist_mltext_BiaoZhi");
		}
		if(mltext_chuangjian)
		{
			mltext_chuangjian.text = edStr.Inst.GetStr("ui_unionlist_mltext_ChuangJian");
		}
		if(mltext_chuangjiangonghui)
		{
			mltext_chuangjiangonghui.text = edStr.Inst.GetStr("ui_unionlist_mltext_ChuangJianGongHui");
		}
		if(mltext_cjcghzdz)
		{
			mltext_cjcghzdz.text = edStr.Inst.GetStr("ui_unionlist_mltext_CJCGHZDZ");
		}
		if(mltext_createname)
		{
			mltext_createname.text = edStr.Inst.GetStr("ui_unionlist_mltext_createname");
		}
		if(mltext_createtitle)
		{
			mltext_createtitle.text = edStr.Inst.GetStr("ui_unionlist_mltext_createtitle");
		}
		if(mltext_dengji)
		{
			mltext_dengji.text = edStr.Inst.GetStr("ui_unionlist_mltext_DengJi");
		}
		if(mltext_gonghuigonggao)
		{
			mltext_gonghuigonggao.text = edStr.Inst.GetStr("ui_unionlist_mltext_GongHuiGongGao");
		}
		if(mltext_gonghuiliebiao)
		{
			mltext_gonghuiliebiao.text = edStr.Inst.GetStr("ui_unionlist_mltext_GongHuiLieBiao");
		}
		if(mltext_gonghuiming)
		{
			mltext_gonghuiming.text = edStr.Inst.GetStr("ui_unionlist_mltext_GongHuiMing");
		}
		if(mltext_huichang)
		{
			mltext_huichang.text = edStr.Inst.GetStr("ui_unionlist_mltext_HuiChang");
		}
		if(mltext_nsfhflcj)
		{
			mltext_nsfhflcj.text = edStr.Inst.GetStr("ui_unionlist_mltext_NSFHFLCJ");
		}
		if(mltext_quxiao)
		{
			mltext_quxiao.text = edStr.Inst.GetStr("ui_unionlist_mltext_QuXiao");
		}
		if(mltext_renshu)
		{
			mltext_renshu.text = edStr.Inst.GetStr("ui_unionlist_mltext_RenShu");
		}
		if(mltext_sousuo)
		{
			mltext_sousuo.text = edStr.Inst.GetStr("ui_unionlist_mltext_SouSuo");
		}
		if(mltext_title_union)
		{
			mltext_title_union.text = edStr.Inst.GetStr("ui_unionlist_mltext_title_union");
		}
	}
	/// <summary>
	/// The body is empty, so calling this changes nothing.
	/// </summary>
	public void LinkUI()
	{
	}
}
