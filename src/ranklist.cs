/*
 * Holds references for a ranking panel: numbered buttons and sprites, five list rows and a self
 * row, info labels and a UIWrapContent list, all assigned from outside the class. Its only logic
 * is Awake, which writes localized text into the seventeen mltext_ captions, one string-table key
 * per label.
 */
using UnityEngine;

public class ranklist : MonoBehaviour
{
    /// <summary>
    /// btn_1 to btn_8 and the other colliders are plain references. No code in this class attaches
    /// handlers to them.
    /// </summary>
    public UnityEngine.BoxCollider btn_1;
    public UnityEngine.BoxCollider btn_2;
    public UnityEngine.BoxCollider btn_3;
    public UnityEngine.BoxCollider btn_4;
    public UnityEngine.BoxCollider btn_5;
    public UnityEngine.BoxCollider btn_6;
    public UnityEngine.BoxCollider btn_7;
    public UnityEngine.BoxCollider btn_8;
    public UnityEngine.BoxCollider btn_add;
    public UnityEngine.BoxCollider btn_add_to_union;
    public UnityEngine.BoxCollider btn_chat;
    public UnityEngine.BoxCollider btn_close;
    public UnityEngine.BoxCollider btn_close_rankinfo;
    public UnityEngine.BoxCollider btn_mask;
    public UnityEngine.BoxCollider btn_reward;
    public UnityEngine.GameObject pgo_rank_info;
    public UnityEngine.GameObject pgo_union_emblem_cover;
    /// <summary>
    /// widget_ranklistitem_1 to _5 and widget_ranklistitem_self are row objects, and their contents
    /// are not set here.
    /// </summary>
    public UnityEngine.GameObject widget_ranklistitem_1;
    public UnityEngine.GameObject widget_ranklistitem_2;
    public UnityEngine.GameObject widget_ranklistitem_3;
    public UnityEngine.GameObject widget_ranklistitem_4;
    public UnityEngine.GameObject widget_ranklistitem_5;
    public UnityEngine.GameObject widget_ranklistitem_self;
    public UILabel label_annoucement;
    public UILabel label_id;
    public UILabel label_member;
    public UILabel label_name;
    public UILabel label_rank;
    public UILabel label_time;
    public UILabel label_title;
    public UILabel label_union;
    public UILabel label_unionrank;
    /// <summary>
    /// The mltext_ labels are the only fields Awake writes. Any left unassigned in the prefab are
    /// skipped.
    /// </summary>
    public UILabel mltext_chengyuanrenshu;
    public UILabel mltext_chuangguanxingshu;
    public UILabel mltext_dengji;
    public UILabel mltext_gonghuixinxi;
    public UILabel mltext_gonghuixuanyan;
    public UILabel mltext_huichang;
    public UILabel mltext_jiarugonghui;
    public UILabel mltext_jingji;
    public UILabel mltext_paiming;
    public UILabel mltext_paixing;
    public UILabel mltext_qinmidu;
    public UILabel mltext_siliao;
    public UILabel mltext_tip;
    public UILabel mltext_towerrank;
    public UILabel mltext_union;
    public UILabel mltext_zhandouli;
    public UILabel mltext_zuofengbang;
    public UISprite sprite_1;
    public UISprite sprite_2;
    public UISprite sprite_3;
    public UISprite sprite_4;
    public UISprite sprite_5;
    public UISprite sprite_6;
    public UISprite sprite_7;
    public UISprite sprite_8;
    /// <summary>
    /// Holds NGUI's wrap-content component, which recycles child rows as a list scrolls. This class
    /// only stores it.
    /// </summary>
    public UIWrapContent wrap_list_item;

    private void Awake()
    {
        // When edStr has no instance yet, Awake returns before any label is touched, so every
        // caption keeps its prefab text. Awake runs once per component, so edStr appearing later
        // does not update them.
        if (edStr.Inst == null)
        {
            return;
        }
        // Each field passes Unity's overloaded bool check first, so a null or destroyed label is
        // skipped instead of throwing. The keys start with RankList_ rather than the class name.
        if (mltext_chengyuanrenshu)
        {
            mltext_chengyuanrenshu.text = edStr.Inst.GetStr("RankList_mltext_ChengYuanRenShu");
        }
        if (mltext_chuangguanxingshu)
        {
            mltext_chuangguanxingshu.text = edStr.Inst.GetStr("RankList_mltext_ChuangGuanXingShu");
        }
        if (mltext_dengji)
        {
            mltext_dengji.text = edStr.Inst.GetStr("RankList_mltext_DengJi");
        }
        if (mltext_gonghuixinxi)
        {
            mltext_gonghuixinxi.text = edStr.Inst.GetStr("RankList_mltext_GongHuiXinXi");
        }
        if (mltext_gonghuixuanyan)
        {
            mltext_gonghuixuanyan.text = edStr.Inst.GetStr("RankList_mltext_GongHuiXuanYan");
        }
        if (mltext_huichang)
        {
            mltext_huichang.text = edStr.Inst.GetStr("RankList_mltext_HuiChang");
        }
        if (mltext_jiarugonghui)
        {
            mltext_jiarugonghui.text = edStr.Inst.GetStr("RankList_mltext_JiaRuGongHui");
        }
        if (mltext_jingji)
        {
            mltext_jingji.text = edStr.Inst.GetStr("RankList_mltext_JingJi");
        }
        if (mltext_paiming)
        {
            mltext_paiming.text = edStr.Inst.GetStr("RankList_mltext_PaiMing");
        }
        if (mltext_paixing)
        {
            mltext_paixing.text = edStr.Inst.GetStr("RankList_mltext_PaiXing");
        }
        if (mltext_qinmidu)
        {
            mltext_qinmidu.text = edStr.Inst.GetStr("RankList_mltext_QinMiDu");
        }
        if (mltext_siliao)
        {
            mltext_siliao.text = edStr.Inst.GetStr("RankList_mltext_SiLiao");
        }
        if (mltext_tip)
        {
            mltext_tip.text = edStr.Inst.GetStr("RankList_mltext_tip");
        }
        if (mltext_towerrank)
        {
            mltext_towerrank.text = edStr.Inst.GetStr("RankList_mltext_towerrank");
        }
        if (mltext_union)
        {
            mltext_union.text = edStr.Inst.GetStr("RankList_mltext_union");
        }
        if (mltext_zhandouli)
        {
            mltext_zhandouli.text = edStr.Inst.GetStr("RankList_mltext_ZhanDouLi");
        }
        if (mltext_zuofengbang)
        {
            mltext_zuofengbang.text = edStr.Inst.GetStr("RankList_mltext_ZuoFengBang");
        }
    }

    /// <summary>
    /// LinkUI has an empty body, so calling it changes nothing.
    /// </summary>
    public void LinkUI()
    {
    }
}
