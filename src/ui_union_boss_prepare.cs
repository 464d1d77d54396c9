/*
 * Holds references for the union boss preparation screen, including buttons, a Gadget, labels,
 * sprites, textures and five toggles, and on Awake localizes fifteen fixed labels. The labels come
 * in pairs such as mltext_wuli and mltext_wuli1, each with its own key, so both copies get text
 * separately. If edStr.Inst is null the method returns before any label is set.
 */
using UnityEngine;
public class ui_union_boss_prepare : MonoBehaviour
{
    /// <summary>
    /// Serialized references; only the mltext_ labels are written by this class.
    /// </summary>
    public BoxCollider btn_formation;
    public BoxCollider but_back;
    public BoxCollider button_card;
    public BoxCollider button_change;
    public BoxCollider button_fight;
    public BoxCollider button_next;
    public BoxCollider button_pre;
    public Gadget gadget_icon;
    public GameObject fx_label_power;
    public UILabel label_fight;
    public UILabel label_number_level;
    public UILabel label_number_normal;
    public UILabel label_power;
    public UILabel label_prepare_title;
    public UILabel label_teamlevel;
    public UILabel label_zhujiang;
    public UILabel mltext_fashu;
    public UILabel mltext_fashu1;
    public UILabel mltext_fuzhu;
    public UILabel mltext_fuzhu1;
    public UILabel mltext_jingji;
    public UILabel mltext_jinrizhufu;
    public UILabel mltext_kapai;
    public UILabel mltext_quanbu;
    public UILabel mltext_quanbu1;
    public UILabel mltext_roudun;
    public UILabel mltext_roudun1;
    public UILabel mltext_shanghaijiabei;
    public UILabel mltext_tuanduizhanli;
    public UILabel mltext_wuli;
    public UILabel mltext_wuli1;
    public UISprite sprite_empty;
    public UISprite sprite_image_normal;
    public UISprite sprite_rim_normal;
    public UISprite sprite_star_normal;
    public UISprite sprite_vocation;
    public UISprite sprite_zhujiang;
    public UITexture texture_image;
    public UITexture texture_image_normal;
    /// <summary>
    /// The five toggles are only referenced here; nothing in this class reads or changes their
    /// state.
    /// </summary>
    public UIToggle toggle_hero;
    public UIToggle toggle_magic;
    public UIToggle toggle_phsic;
    public UIToggle toggle_roudun;
    public UIToggle toggle_supply;

    /// <summary>
    /// Runs once when Unity loads the object; it reads edStr.Inst but not Config, so no
    /// per-language textures are chosen here.
    /// </summary>
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Keys are ui_union_boss_prepare_mltext_ plus a name; a field with a 1 suffix, e.g.
        // mltext_fashu1, reads its own FaShu1 key, so the two copies can differ per language.
        if (mltext_fashu) mltext_fashu.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_FaShu");
        if (mltext_fashu1) mltext_fashu1.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_FaShu1");
        if (mltext_fuzhu) mltext_fuzhu.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_FuZhu");
        if (mltext_fuzhu1) mltext_fuzhu1.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_FuZhu1");
        if (mltext_jingji) mltext_jingji.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_JingJi");
        if (mltext_jinrizhufu) mltext_jinrizhufu.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_JinRiZhuFu");
        if (mltext_kapai) mltext_kapai.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_KaPai");
        if (mltext_quanbu) mltext_quanbu.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_QuanBu");
        if (mltext_quanbu1) mltext_quanbu1.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_QuanBu1");
        if (mltext_roudun) mltext_roudun.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_RouDun");
        if (mltext_roudun1) mltext_roudun1.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_RouDun1");
        if (mltext_shanghaijiabei) mltext_shanghaijiabei.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_ShangHaiJiaBei");
        if (mltext_tuanduizhanli) mltext_tuanduizhanli.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_TuanDuiZhanLi");
        if (mltext_wuli) mltext_wuli.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_WuLi");
        if (mltext_wuli1) mltext_wuli1.text = edStr.Inst.GetStr("ui_union_boss_prepare_mltext_WuLi1");
    }

    public void LinkUI()
    {

    }
}
