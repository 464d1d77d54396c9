/*
 * Holds references, set in the Inspector, to one panel's BoxColliders, GameObjects, NGUI labels,
 * sprites, textures and three wrap-content lists, and fills its mltext_ labels with strings
 * fetched by key when the component wakes. Awake is the only method with a body: it looks up one
 * fixed key per label through edStr.Inst, and when that instance is null it leaves every label as
 * the prefab had it. No state is kept beyond the serialized fields. LinkUI does nothing, so the
 * order in which it is called has no effect.
 */
using DG.Tweening;
using UnityEngine;

public class ui_newunionwar_widgets_reward : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so each reference comes from the prefab or Inspector. A slot
    /// left empty stays null, and the checks in Awake skip that label.
    /// </summary>
    public BoxCollider btn_1;
    public BoxCollider btn_2;
    public BoxCollider btn_3;
    public BoxCollider btn_4;
    public BoxCollider btn_add;
    public BoxCollider btn_add_to_union;
    public BoxCollider btn_chat;
    public BoxCollider btn_close;
    public BoxCollider btn_close_rankinfo;
    public BoxCollider btn_lingqu;
    public BoxCollider btn_mask;
    public BoxCollider btn_reward;
    public GameObject pgo_daykill;
    public GameObject pgo_daykill_scroll;
    public GameObject pgo_daykillcombo;
    public GameObject pgo_daykillcombo_scroll;
    public GameObject pgo_dayvictory;
    public GameObject pgo_frame_bonus;
    public GameObject pgo_guildwin;
    public GameObject pgo_guildwin_scrollview;
    public GameObject pgo_rank_info;
    public GameObject pgo_union_emblem_cover;
    /// <summary>
    /// Six numbered rank entries plus one named self are stored as plain objects; Awake neither
    /// fills nor shows them.
    /// </summary>
    public GameObject widget_ranklistitem_1;
    public GameObject widget_ranklistitem_2;
    public GameObject widget_ranklistitem_3;
    public GameObject widget_ranklistitem_4;
    public GameObject widget_ranklistitem_5;
    public GameObject widget_ranklistitem_6;
    public GameObject widget_ranklistitem_self;
    /// <summary>
    /// Awake writes none of the label_ fields; only the mltext_ labels further down get text here.
    /// </summary>
    public UILabel label_annoucement;
    public UILabel label_day1;
    public UILabel label_day2;
    public UILabel label_day3;
    public UILabel label_day4;
    public UILabel label_day5;
    public UILabel label_day6;
    public UILabel label_day7;
    public UILabel label_id;
    public UILabel label_lingqu;
    public UILabel label_member;
    public UILabel label_name;
    public UILabel label_rank;
    public UILabel label_time;
    public UILabel label_title;
    public UILabel label_union;
    /// <summary>
    /// Each mltext_ field from here through mltext_union has its own block in Awake, 18 in all. A
    /// new mltext_ label needs a matching block, or it keeps its prefab text.
    /// </summary>
    public UILabel mltext_chengyuanrenshu;
    public UILabel mltext_daykill_hint;
    public UILabel mltext_daykillcombo_hint;
    public UILabel mltext_gonghuijiangli;
    public UILabel mltext_gonghuijifen;
    public UILabel mltext_gonghuiliansheng;
    public UILabel mltext_gonghuixinxi;
    public UILabel mltext_gonghuixuanyan;
    public UILabel mltext_guilwin_hint;
    public UILabel mltext_guilwin_hint2;
    public UILabel mltext_hint;
    public UILabel mltext_huichang;
    public UILabel mltext_jiarugonghui;
    public UILabel mltext_meireliangsha;
    public UILabel mltext_meirijisha;
    public UILabel mltext_paiming;
    public UILabel mltext_siliao;
    public UILabel mltext_union;
    public UISprite sprite_1;
    public UISprite sprite_2;
    public UISprite sprite_3;
    public UISprite sprite_4;
    public UISprite sprite_background;
    public UISprite sprite_day1;
    public UISprite sprite_day2;
    public UISprite sprite_day3;
    public UISprite sprite_day4;
    public UISprite sprite_day5;
    public UISprite sprite_day6;
    public UISprite sprite_day7;
    public UISprite sprite_hint1;
    public UISprite sprite_hint2;
    public UISprite sprite_hint3;
    public UISprite sprite_hint4;
    public UISprite sprite_lingqu;
    public UITexture texture_avatar;
    public UITexture texture_dayvictory_background;
    public UITexture texture_title;
    public UIWrapContent wrap_list_item;
    public UIWrapContent wrap_list_item2;
    public UIWrapContent wrap_list_item4;
	/// <summary>
	/// Unity calls Awake once per instance, when the object is first loaded or activated, so the
	/// texts are in place before any Start on this object runs.
	/// </summary>
	private void Awake()
	{
        // If the string source is missing at this moment, the method returns and this instance
        // never tries again, so every label keeps its prefab text.
        if (edStr.Inst == null)
            return;
        
        // UnityEngine.Object converts to false both when the field is unassigned and when the
        // object has been destroyed, so a missing label is skipped instead of throwing.
        if (mltext_chengyuanrenshu)
        {
            // The key is a literal whose suffix is in mixed case, unlike the lowercase field, so
            // renaming the field does not change which string is fetched.
            mltext_chengyuanrenshu.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_ChengYuanRenShu");
        }
        if (mltext_daykill_hint)
        {
            mltext_daykill_hint.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_daykill_hint");
        }
        if (mltext_daykillcombo_hint)
        {
            mltext_daykillcombo_hint.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_daykillcombo_hint");
        }
        if (mltext_gonghuijiangli)
        {
            mltext_gonghuijiangli.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_gonghuijiangli");
        }
        if (mltext_gonghuijifen)
        {
            mltext_gonghuijifen.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_gonghuijifen");
        }
        if (mltext_gonghuiliansheng)
        {
            mltext_gonghuiliansheng.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_gonghuiliansheng");
        }
        if (mltext_gonghuixinxi)
        {
            mltext_gonghuixinxi.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_GongHuiXinXi");
        }
        if (mltext_gonghuixuanyan)
        {
            mltext_gonghuixuanyan.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_GongHuiXuanYan");
        }
        if (mltext_guilwin_hint)
        {
            mltext_guilwin_hint.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_guilwin_hint");
        }
        if (mltext_guilwin_hint2)
        {
            mltext_guilwin_hint2.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_guilwin_hint2");
        }
        if (mltext_hint)
        {
            mltext_hint.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_hint");
        }
        if (mltext_huichang)
        {
            mltext_huichang.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_HuiChang");
        }
        if (mltext_jiarugonghui)
        {
            mltext_jiarugonghui.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_JiaRuGongHui");
        }
        if (mltext_meireliangsha)
        {
            mltext_meireliangsha.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_meireliangsha");
        }
        if (mltext_meirijisha)
        {
            mltext_meirijisha.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_meirijisha");
        }
        if (mltext_paiming)
        {
            mltext_paiming.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_PaiMing");
        }
        if (mltext_siliao)
        {
            mltext_siliao.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_SiLiao");
        }
        // Last lookup. The blocks do not depend on each other, so their order does not matter and
        // an unset label does not stop the others.
        if (mltext_union)
        {
            mltext_union.text = edStr.Inst.GetStr("ui_newunionwar_widgets_reward_mltext_union");
        }
    }
    /// <summary>
    /// Empty body: it takes no arguments, returns nothing and changes no field.
    /// </summary>
    public void LinkUI()
    {

    }
}
