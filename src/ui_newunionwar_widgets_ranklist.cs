/*
 * Carries the union war ranking widget's references as public fields assigned in the Unity
 * Inspector: four numbered buttons with matching numbered sprites, five numbered rank item objects
 * plus widget_ranklistitem_self, a rank info panel and an NGUI UIWrapContent. Awake only localizes
 * the 13 mltext_ captions through edStr.Inst.GetStr. It does not fill the rank rows, the wrap
 * content or any label_ field.
 */
using UnityEngine;

public class ui_newunionwar_widgets_ranklist : MonoBehaviour
{
    public BoxCollider btn_1;
    public BoxCollider btn_2;
    public BoxCollider btn_3;
    public BoxCollider btn_4;
    public BoxCollider btn_add;
    public BoxCollider btn_add_to_union;
    public BoxCollider btn_chat;
    public BoxCollider btn_close;
    public BoxCollider btn_close_rankinfo;
    public BoxCollider btn_mask;
    public BoxCollider btn_reward;
    public GameObject pgo_rank_info;
    public GameObject pgo_union_emblem_cover;
    public GameObject widget_ranklistitem_1;
    public GameObject widget_ranklistitem_2;
    public GameObject widget_ranklistitem_3;
    public GameObject widget_ranklistitem_4;
    public GameObject widget_ranklistitem_5;
    public GameObject widget_ranklistitem_self;
    public UILabel label_annoucement;
    public UILabel label_id;
    public UILabel label_member;
    public UILabel label_name;
    public UILabel label_rank;
    public UILabel label_time;
    public UILabel label_title;
    public UILabel label_union;
    public UILabel mltext_chengyuanrenshu;
    public UILabel mltext_genrenjifen;
    public UILabel mltext_genrenjisha;
    public UILabel mltext_gonghuijifen;
    public UILabel mltext_gonghuiliansheng;
    public UILabel mltext_gonghuixinxi;
    public UILabel mltext_gonghuixuanyan;
    public UILabel mltext_huichang;
    public UILabel mltext_jiarugonghui;
    public UILabel mltext_paiming;
    public UILabel mltext_paixing;
    public UILabel mltext_siliao;
    public UILabel mltext_union;
    public UISprite sprite_1;
    public UISprite sprite_2;
    public UISprite sprite_3;
    public UISprite sprite_4;
    /// <summary>
    /// NGUI's UIWrapContent repositions a small set of child items as the list scrolls. This class
    /// only holds the reference and sets no item count or callback on it.
    /// </summary>
    public UIWrapContent wrap_list_item;
    
    /// <summary>
    /// With edStr.Inst null, Awake exits at once and all 13 captions keep their existing text.
    /// </summary>
    void Awake()
    {
        if(edStr.Inst == null)
            return;
		// Each label is checked with UnityEngine.Object's bool conversion, so a missing Inspector
		// assignment skips only that label.
		if (mltext_chengyuanrenshu)
			mltext_chengyuanrenshu.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_ChengYuanRenShu");
		// Suffix casing varies between keys, for example lowercase _genrenjifen here but
		// _ChengYuanRenShu above. New keys must be copied exactly, not rebuilt from field names.
		if (mltext_genrenjifen)
			mltext_genrenjifen.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_genrenjifen");
		if (mltext_genrenjisha)
			mltext_genrenjisha.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_genrenjisha");
		if (mltext_gonghuijifen)
			mltext_gonghuijifen.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_gonghuijifen");
		if (mltext_gonghuiliansheng)
			mltext_gonghuiliansheng.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_gonghuiliansheng");
		if (mltext_gonghuixinxi)
			mltext_gonghuixinxi.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_GongHuiXinXi");
		if (mltext_gonghuixuanyan)
			mltext_gonghuixuanyan.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_GongHuiXuanYan");
		if (mltext_huichang)
			mltext_huichang.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_HuiChang");
		if (mltext_jiarugonghui)
			mltext_jiarugonghui.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_JiaRuGongHui");
		if (mltext_paiming)
			mltext_paiming.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_PaiMing");
		if (mltext_paixing)
			mltext_paixing.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_PaiXing");
		if (mltext_siliao)
			mltext_siliao.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_SiLiao");
		if (mltext_union)
			mltext_union.text = edStr.Inst.GetStr("ui_newunionwar_widgets_ranklist_mltext_union");
    }
    public void LinkUI()
    {
    }
}
