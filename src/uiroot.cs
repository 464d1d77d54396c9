/*
 * Holds inspector-assigned references to buttons, GameObjects, labels, sprites and textures for
 * several screens, and fills the mltext_ labels with strings from edStr.Inst when each component
 * wakes. Each Awake first returns if edStr.Inst is null, so every label keeps the text it was
 * saved with in the scene or prefab. Otherwise each assigned mltext_ label gets the string for a
 * key made of the class name, then "_mltext_", then a suffix written by hand. uiroot_skill_upgrade
 * also finds a child UITexture by path and, depending on Config.Get().Language, may replace its
 * texture with one loaded from Resources. The classes share no state, and they change the UI only
 * inside Awake.
 */
using UnityEngine;

/// <summary>
/// Reference holder for the score-ring screen. Its Awake reads only the mltext_ fields and writes
/// their text; it never reads or changes any collider, effect, panel, sprite, texture or label_
/// field declared here.
/// </summary>
public class uiroot_scorering : MonoBehaviour
{

    /// <summary>
    /// Serialized button colliders, assigned in the Unity inspector. This class does not read them,
    /// so whatever responds to these buttons is wired up outside this component.
    /// </summary>
    public BoxCollider btn__reward_hero_info;
    public BoxCollider btn_back;
    public BoxCollider btn_buyvigor;
    public BoxCollider btn_cancel_use;
    public BoxCollider btn_close_panel_reward;
    public BoxCollider btn_increase;
    public BoxCollider btn_markreward;
    public BoxCollider btn_match;
    public BoxCollider btn_max;
    public BoxCollider btn_modify;
    public BoxCollider btn_player_info;
    public BoxCollider btn_rank;
    public BoxCollider btn_reduce;
    public BoxCollider btn_reward;
    public BoxCollider btn_rewardbox;
    public BoxCollider btn_title;
    public BoxCollider btn_use_confirm;
    public BoxCollider btn_victory;
    public BoxCollider but_canel;
    public BoxCollider but_ok;
    public BoxCollider button_close;
    /// <summary>
    /// Serialized GameObject references (fx_ and pgo_ groups). Nothing in this class shows, hides
    /// or moves them.
    /// </summary>
    public GameObject fx_bottom_fire_spark;
    public GameObject fx_bottom_fire1;
    public GameObject fx_bottom_fire2;
    public GameObject fx_bottom_qi;
    public GameObject fx_card_orange;
    public GameObject fx_card_purple;
    public GameObject fx_huodong_square1;
    public GameObject pgo_disable_panel;
    public GameObject pgo_downanchor;
    public GameObject pgo_encouraged;
    public GameObject pgo_encouragefinished;
    public GameObject pgo_enemyinfo;
    public GameObject pgo_preparemark;
    public GameObject pgo_rewardicon;
    public GameObject pgo_unencouraged;
    public GameObject pgo_upanchor;
    public GameObject pgo_use_box;
    /// <summary>
    /// The label_ fields are never written in this class, so the text they show comes from the
    /// prefab or from code outside it.
    /// </summary>
    public UILabel label_arenamsg_countdown;
    public UILabel label_banner_word;
    public UILabel label_bx1_time;
    public UILabel label_bx1_title;
    public UILabel label_countdown;
    public UILabel label_earea;
    public UILabel label_effect_2;
    public UILabel label_effect1;
    public UILabel label_elevel;
    public UILabel label_ename;
    public UILabel label_get;
    public UILabel label_hero_name;
    public UILabel label_jingli;
    public UILabel label_jinglirecover;
    public UILabel label_jj_paimin;
    public UILabel label_lianshengcishu;
    public UILabel label_number;
    public UILabel label_prefix;
    public UILabel label_price;
    public UILabel label_season;
    public UILabel label_season_name;
    public UILabel label_seasondesc;
    public UILabel label_seg;
    public UILabel label_sell_num;
    public UILabel label_time;
    public UILabel label_titlenotice;
    public UILabel label_todayscore_value;
    public UILabel label_todayscorerank_value;
    public UILabel label_totalscore_value;
    public UILabel label_totalscorerank_value;
    public UILabel label_utitle;
    public UILabel label_word_double_times;
    /// <summary>
    /// Each mltext_ field below is filled in Awake from its own key. Renaming a field does not
    /// change its key: the key is a separate string literal in Awake and has to be edited by hand.
    /// </summary>
    public UILabel mltext_benqidajiang;
    public UILabel mltext_benzhoupaixing;
    public UILabel mltext_chushoudanjia;
    public UILabel mltext_chushoushuliang;
    public UILabel mltext_dengdaipipei;
    public UILabel mltext_djpxbksx;
    public UILabel mltext_jifenjiangli;
    public UILabel mltext_jifensai;
    public UILabel mltext_jifensai1;
    public UILabel mltext_jinripaixing;
    public UILabel mltext_jrgwyjsq;
    public UILabel mltext_kaizhan;
    public UILabel mltext_knhdyxjl;
    public UILabel mltext_label1;
    public UILabel mltext_label2;
    public UILabel mltext_lianshengjiang;
    public UILabel mltext_mc;
    public UILabel mltext_paimingjiangli;
    public UILabel mltext_queding;
    public UILabel mltext_queren;
    public UILabel mltext_quxiao;
    public UILabel mltext_sell_box_max_btn;
    public UILabel mltext_sell_box_own_number;
    public UILabel mltext_shangdian;
    public UILabel mltext_todayscore;
    public UILabel mltext_todayscorerank;
    public UILabel mltext_totalscore;
    public UILabel mltext_totalscorerank;
    public UILabel mltext_weikaifang;
    public UILabel mltext_wodeduanwei;
    public UILabel mltext_wupinchushou;
    public UILabel mltext_yijihuo;
    public UILabel mltext_zhandoujiangli;
    public UILabel mltext_zhenrong;
    public UISprite sprite_bg;
    public UISprite sprite_image;
    public UISprite sprite_kuang;
    public UISprite sprite_light;
    public UISprite sprite_lockinbattle;
    public UISprite sprite_lockinrank;
    public UISprite sprite_lockrankdaily;
    public UISprite sprite_mask;
    public UISprite sprite_star;
    public UISprite sprite_wait;
    public UITexture texture_hero_image;
    public UITexture texture_image;
    public UITexture texture_utitle;
    /// <summary>
    /// Unity calls Awake once per instance, when its GameObject is first activated, and before that
    /// object's Start. Any text written here is therefore in place before other Start methods on
    /// that object read it.
    /// </summary>
    void Awake()
    {
        // Without a string source there is nothing to look up. Returning here leaves every mltext_
        // label with its saved text instead of failing on edStr.Inst.GetStr.
        if (edStr.Inst == null)
        {
            return;
        }
        // The if uses UnityEngine.Object's bool conversion, which is false both for an unassigned
        // field and for a destroyed label. A prefab that leaves a label empty is skipped instead
        // of throwing.
        if (mltext_benqidajiang)
        {
            // Key example: "uiroot_scorering" + "_mltext_" + "BenQiDaJiang". The suffix casing
            // does not come from the field name mltext_benqidajiang, so copy it exactly from the
            // existing literal.
            mltext_benqidajiang.text = edStr.Inst.GetStr("uiroot_scorering_mltext_BenQiDaJiang");
        }
        if (mltext_benzhoupaixing)
        {
            mltext_benzhoupaixing.text = edStr.Inst.GetStr("uiroot_scorering_mltext_BenZhouPaiXing");
        }
        if (mltext_chushoudanjia)
        {
            mltext_chushoudanjia.text = edStr.Inst.GetStr("uiroot_scorering_mltext_ChuShouDanJia");
        }
        if (mltext_chushoushuliang)
        {
            mltext_chushoushuliang.text = edStr.Inst.GetStr("uiroot_scorering_mltext_ChuShouShuLiang");
        }
        if (mltext_dengdaipipei)
        {
            mltext_dengdaipipei.text = edStr.Inst.GetStr("uiroot_scorering_mltext_DengDaiPiPei");
        }
        if (mltext_djpxbksx)
        {
            // This suffix is all upper case, unlike the field name. Add new keys in the same
            // casing as the string table they must match.
            mltext_djpxbksx.text = edStr.Inst.GetStr("uiroot_scorering_mltext_DJPXBKSX");
        }
        if (mltext_jifenjiangli)
        {
            mltext_jifenjiangli.text = edStr.Inst.GetStr("uiroot_scorering_mltext_JiFenJiangLi");
        }
        if (mltext_jifensai)
        {
            mltext_jifensai.text = edStr.Inst.GetStr("uiroot_scorering_mltext_JiFenSai");
        }
        if (mltext_jifensai1)
        {
            // mltext_jifensai and mltext_jifensai1 look up different keys, "..._JiFenSai" and
            // "..._JiFenSai1", so the two labels can show different strings.
            mltext_jifensai1.text = edStr.Inst.GetStr("uiroot_scorering_mltext_JiFenSai1");
        }
        if (mltext_jinripaixing)
        {
            mltext_jinripaixing.text = edStr.Inst.GetStr("uiroot_scorering_mltext_JinRiPaiXing");
        }
        if (mltext_jrgwyjsq)
        {
            mltext_jrgwyjsq.text = edStr.Inst.GetStr("uiroot_scorering_mltext_JRGWYJSQ");
        }
        if (mltext_kaizhan)
        {
            mltext_kaizhan.text = edStr.Inst.GetStr("uiroot_scorering_mltext_KaiZhan");
        }
        if (mltext_knhdyxjl)
        {
            mltext_knhdyxjl.text = edStr.Inst.GetStr("uiroot_scorering_mltext_KNHDYXJL");
        }
        if (mltext_label1)
        {
            // Here the suffix keeps the field's lower-case spelling, "label1", which shows that
            // suffix casing differs from key to key.
            mltext_label1.text = edStr.Inst.GetStr("uiroot_scorering_mltext_label1");
        }
        if (mltext_label2)
        {
            mltext_label2.text = edStr.Inst.GetStr("uiroot_scorering_mltext_label2");
        }
        if (mltext_lianshengjiang)
        {
            mltext_lianshengjiang.text = edStr.Inst.GetStr("uiroot_scorering_mltext_LianShengJiang");
        }
        if (mltext_mc)
        {
            mltext_mc.text = edStr.Inst.GetStr("uiroot_scorering_mltext_mc");
        }
        if (mltext_paimingjiangli)
        {
            mltext_paimingjiangli.text = edStr.Inst.GetStr("uiroot_scorering_mltext_PaiMingJiangLi");
        }
        if (mltext_queding)
        {
            mltext_queding.text = edStr.Inst.GetStr("uiroot_scorering_mltext_QueDing");
        }
        if (mltext_queren)
        {
            mltext_queren.text = edStr.Inst.GetStr("uiroot_scorering_mltext_QueRen");
        }
        if (mltext_quxiao)
        {
            mltext_quxiao.text = edStr.Inst.GetStr("uiroot_scorering_mltext_QuXiao");
        }
        if (mltext_sell_box_max_btn)
        {
            // Underscores in the field name also appear in the key, "..._mltext_sell_box_max_btn",
            // unlike the mixed-case suffixes above.
            mltext_sell_box_max_btn.text = edStr.Inst.GetStr("uiroot_scorering_mltext_sell_box_max_btn");
        }
        if (mltext_sell_box_own_number)
        {
            mltext_sell_box_own_number.text = edStr.Inst.GetStr("uiroot_scorering_mltext_sell_box_own_number");
        }
        if (mltext_shangdian)
        {
            mltext_shangdian.text = edStr.Inst.GetStr("uiroot_scorering_mltext_ShangDian");
        }
        if (mltext_todayscore)
        {
            mltext_todayscore.text = edStr.Inst.GetStr("uiroot_scorering_mltext_todayscore");
        }
        if (mltext_todayscorerank)
        {
            mltext_todayscorerank.text = edStr.Inst.GetStr("uiroot_scorering_mltext_todayscorerank");
        }
        if (mltext_totalscore)
        {
            mltext_totalscore.text = edStr.Inst.GetStr("uiroot_scorering_mltext_totalscore");
        }
        if (mltext_totalscorerank)
        {
            mltext_totalscorerank.text = edStr.Inst.GetStr("uiroot_scorering_mltext_totalscorerank");
        }
        if (mltext_weikaifang)
        {
            mltext_weikaifang.text = edStr.Inst.GetStr("uiroot_scorering_mltext_WeiKaiFang");
        }
        if (mltext_wodeduanwei)
        {
            mltext_wodeduanwei.text = edStr.Inst.GetStr("uiroot_scorering_mltext_WoDeDuanWei");
        }
        if (mltext_wupinchushou)
        {
            mltext_wupinchushou.text = edStr.Inst.GetStr("uiroot_scorering_mltext_WuPinChuShou");
        }
        if (mltext_yijihuo)
        {
            mltext_yijihuo.text = edStr.Inst.GetStr("uiroot_scorering_mltext_YiJiHuo");
        }
        if (mltext_zhandoujiangli)
        {
            mltext_zhandoujiangli.text = edStr.Inst.GetStr("uiroot_scorering_mltext_ZhanDouJiangLi");
        }
        if (mltext_zhenrong)
        {
            mltext_zhenrong.text = edStr.Inst.GetStr("uiroot_scorering_mltext_ZhenRong");
        }
    }
    public void LinkUI() { }
}

/// <summary>
/// Second score-ring screen with the same pattern. Its key prefix is "uiroot_scorering_2_mltext_",
/// so a label name that also appears in uiroot_scorering gets a different key. For example,
/// mltext_queren here reads "uiroot_scorering_2_mltext_QueRen", not
/// "uiroot_scorering_mltext_QueRen".
/// </summary>
public class uiroot_scorering_2 : MonoBehaviour
{

    /// <summary>
    /// Serialized button colliders. This class only stores them, and its Awake never reads them.
    /// </summary>
    public BoxCollider btn_back;
    public BoxCollider btn_buyvigor;
    public BoxCollider btn_cancel_use;
    public BoxCollider btn_close;
    public BoxCollider btn_close_gain01;
    public BoxCollider btn_close_gain02;
    public BoxCollider btn_increase;
    public BoxCollider btn_markrank;
    public BoxCollider btn_max;
    public BoxCollider btn_modify;
    public BoxCollider btn_ranklist;
    public BoxCollider btn_reduce;
    public BoxCollider btn_title;
    public BoxCollider btn_use_confirm;
    public BoxCollider btn_victory;
    public BoxCollider button_attack;
    public BoxCollider button_attack2;
    public BoxCollider button_attack3;
    public BoxCollider button_change;
    public BoxCollider button_close;
    /// <summary>
    /// The numbered anchor and icon fields are separate references, one per number. This class does
    /// not gather them into an array or list.
    /// </summary>
    public GameObject pgo_anchor_1;
    public GameObject pgo_anchor_2;
    public GameObject pgo_anchor_3;
    public GameObject pgo_anchor_4;
    public GameObject pgo_checkmark;
    /// <summary>
    /// Enemy slots 0 through 4, and the hero slots below, are five single fields each. Code that
    /// loops over them has to name every field.
    /// </summary>
    public GameObject pgo_enemy_item_0;
    public GameObject pgo_enemy_item_1;
    public GameObject pgo_enemy_item_2;
    public GameObject pgo_enemy_item_3;
    public GameObject pgo_enemy_item_4;
    public GameObject pgo_enemy_team;
    public GameObject pgo_gain01;
    public GameObject pgo_gain02;
    public GameObject pgo_hero_item_0;
    public GameObject pgo_hero_item_1;
    public GameObject pgo_hero_item_2;
    public GameObject pgo_hero_item_3;
    public GameObject pgo_hero_item_4;
    public GameObject pgo_icon_1;
    public GameObject pgo_icon_2;
    public GameObject pgo_icon_3;
    public GameObject pgo_icon_4;
    public GameObject pgo_my_team;
    public GameObject pgo_sweepatkbtn;
    public GameObject pgo_sweepitem;
    public GameObject pgo_use_box;
    /// <summary>
    /// None of the label_ fields is written in this class. Only the mltext_ labels get text in
    /// Awake.
    /// </summary>
    public UILabel label_changeenemy_cost;
    public UILabel label_efightpoint;
    public UILabel label_elevel;
    public UILabel label_ename;
    public UILabel label_etitle;
    public UILabel label_fightpoint;
    public UILabel label_fightpoint2;
    public UILabel label_fightpoint3;
    public UILabel label_freerefresh;
    public UILabel label_jingli;
    public UILabel label_jinglirecover;
    public UILabel label_lianshengcishu;
    public UILabel label_markreward;
    public UILabel label_mini_prefix;
    public UILabel label_myscoreorwholescore;
    public UILabel label_price;
    public UILabel label_sell_num;
    public UILabel label_sweep_result;
    public UILabel label_sweepgainscore01;
    public UILabel label_sweepgetscore;
    public UILabel label_sweepticket_num;
    public UILabel label_time;
    public UILabel label_ufightpoint;
    public UILabel label_ulevel;
    public UILabel label_uname;
    public UILabel label_uscore;
    public UILabel label_utitle;
    public UILabel label_utodayrank;
    public UILabel label_utotalrank;
    public UILabel label_winrate;
    public UILabel label_winrate2;
    public UILabel label_winrate3;
    /// <summary>
    /// Each mltext_ field below has a matching assignment in Awake, whose key uses the
    /// "uiroot_scorering_2_mltext_" prefix.
    /// </summary>
    public UILabel mltext_1ssdzwss;
    public UILabel mltext_attack;
    public UILabel mltext_attack2;
    public UILabel mltext_attack3;
    public UILabel mltext_bzjfjlyq;
    public UILabel mltext_change;
    public UILabel mltext_gjsfzlzd;
    public UILabel mltext_jifenjiang;
    public UILabel mltext_jifensai;
    public UILabel mltext_jifensai2;
    public UILabel mltext_jinripaiming;
    public UILabel mltext_juewei;
    public UILabel mltext_juewei1;
    public UILabel mltext_kuaisuzhandou;
    public UILabel mltext_lianshengjiang;
    public UILabel mltext_num;
    public UILabel mltext_num2;
    public UILabel mltext_num3;
    public UILabel mltext_paixingbang;
    public UILabel mltext_queding2;
    public UILabel mltext_queding3;
    public UILabel mltext_queren;
    public UILabel mltext_quxiao;
    public UILabel mltext_sell_box_max_btn;
    public UILabel mltext_sell_box_own_number;
    public UILabel mltext_shangdian;
    public UILabel mltext_shishiduizhanguize;
    public UILabel mltext_syzdzjhs12;
    public UILabel mltext_wodeliansheng;
    public UILabel mltext_wupinchushou;
    public UILabel mltext_zhanli;
    public UILabel mltext_zhanli1;
    public UILabel mltext_zhenrong;
    public UILabel mltext_zongpaiming;
    public UISprite sprite_bg;
    public UISprite sprite_refreshcoin;
    public UISprite sprite_wait;
    public UITexture texture_1;
    public UITexture texture_etitle;
    public UITexture texture_utitle;
    /// <summary>
    /// Runs once when the component wakes. It has the same shape as uiroot_scorering.Awake but uses
    /// its own keys.
    /// </summary>
    void Awake()
    {
        // If edStr.Inst is missing, every mltext_ label here keeps its saved text, because the
        // method stops before any lookup.
        if (edStr.Inst == null)
        {
            return;
        }
        // Key example: "uiroot_scorering_2" + "_mltext_" + "1SSDZWSS". Here the suffix is upper
        // case, while the field name is lower case.
        if (mltext_1ssdzwss)
        {
            mltext_1ssdzwss.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_1SSDZWSS");
        }
        if (mltext_attack)
        {
            mltext_attack.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_attack");
        }
        if (mltext_attack2)
        {
            mltext_attack2.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_attack2");
        }
        if (mltext_attack3)
        {
            mltext_attack3.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_attack3");
        }
        if (mltext_bzjfjlyq)
        {
            mltext_bzjfjlyq.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_BZJFJLYQ");
        }
        if (mltext_change)
        {
            mltext_change.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_change");
        }
        if (mltext_gjsfzlzd)
        {
            mltext_gjsfzlzd.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_GJSFZLZD");
        }
        if (mltext_jifenjiang)
        {
            mltext_jifenjiang.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_JiFenJiang");
        }
        if (mltext_jifensai)
        {
            // The suffix here is lower case, "jifensai", while uiroot_scorering uses "JiFenSai"
            // for its own label. Keys in the two classes are written separately.
            mltext_jifensai.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_jifensai");
        }
        if (mltext_jifensai2)
        {
            mltext_jifensai2.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_jifensai2");
        }
        if (mltext_jinripaiming)
        {
            mltext_jinripaiming.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_JinRiPaiMing");
        }
        if (mltext_juewei)
        {
            mltext_juewei.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_JueWei");
        }
        if (mltext_juewei1)
        {
            mltext_juewei1.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_JueWei1");
        }
        if (mltext_kuaisuzhandou)
        {
            mltext_kuaisuzhandou.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_KuaiSuZhanDou");
        }
        if (mltext_lianshengjiang)
        {
            mltext_lianshengjiang.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_LianShengJiang");
        }
        if (mltext_num)
        {
            // mltext_num, mltext_num2 and mltext_num3 each look up their own key, so each one can
            // be translated on its own.
            mltext_num.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_num");
        }
        if (mltext_num2)
        {
            mltext_num2.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_num2");
        }
        if (mltext_num3)
        {
            mltext_num3.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_num3");
        }
        if (mltext_paixingbang)
        {
            mltext_paixingbang.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_PaiXingBang");
        }
        if (mltext_queding2)
        {
            // This class has only mltext_queding2 and mltext_queding3, with keys "..._QueDing2"
            // and "..._QueDing3". No plain "..._QueDing" key is used here.
            mltext_queding2.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_QueDing2");
        }
        if (mltext_queding3)
        {
            mltext_queding3.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_QueDing3");
        }
        if (mltext_queren)
        {
            mltext_queren.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_QueRen");
        }
        if (mltext_quxiao)
        {
            mltext_quxiao.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_QuXiao");
        }
        if (mltext_sell_box_max_btn)
        {
            mltext_sell_box_max_btn.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_sell_box_max_btn");
        }
        if (mltext_sell_box_own_number)
        {
            mltext_sell_box_own_number.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_sell_box_own_number");
        }
        if (mltext_shangdian)
        {
            mltext_shangdian.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ShangDian");
        }
        if (mltext_shishiduizhanguize)
        {
            mltext_shishiduizhanguize.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ShiShiDuiZhanGuiZe");
        }
        if (mltext_syzdzjhs12)
        {
            mltext_syzdzjhs12.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_SYZDZJHS12");
        }
        if (mltext_wodeliansheng)
        {
            mltext_wodeliansheng.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_WoDeLianSheng");
        }
        if (mltext_wupinchushou)
        {
            mltext_wupinchushou.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_WuPinChuShou");
        }
        if (mltext_zhanli)
        {
            mltext_zhanli.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ZhanLi");
        }
        if (mltext_zhanli1)
        {
            mltext_zhanli1.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ZhanLi1");
        }
        if (mltext_zhenrong)
        {
            mltext_zhenrong.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ZhenRong");
        }
        if (mltext_zongpaiming)
        {
            mltext_zongpaiming.text = edStr.Inst.GetStr("uiroot_scorering_2_mltext_ZongPaiMing");
        }
    }
    public void LinkUI() { }
}

/// <summary>
/// Holds a single label reference. There is no Awake, so label_text is not given a looked-up string
/// by this class.
/// </summary>
public class uiroot_scorering_change : MonoBehaviour
{

    public UILabel label_text;
    public void LinkUI() { }
}

/// <summary>
/// The Awake method appears above the field declarations, but C# field order does not affect
/// access. Awake can use mltext_close, mltext_jineng and shengjichenggong0 declared below it.
/// </summary>
public class uiroot_skill_upgrade : MonoBehaviour
{
    /// <summary>
    /// Fills the two mltext_ labels, then resolves shengjichenggong0 from the hierarchy and may
    /// change its texture based on Config.Get().Language. All of this comes after the edStr.Inst
    /// check.
    /// </summary>
    void Awake()
    {
        // This early return also skips the child lookup and the texture swap. When edStr.Inst is
        // null, shengjichenggong0 keeps whatever inspector reference it had.
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_close)
        {
            // Key example: "uiroot_skill_upgrade" + "_mltext_" + "close".
            mltext_close.text = edStr.Inst.GetStr("uiroot_skill_upgrade_mltext_close");
        }
        if (mltext_jineng)
        {
            mltext_jineng.text = edStr.Inst.GetStr("uiroot_skill_upgrade_mltext_JiNeng");
        }
        // transform.Find searches under this object by the relative path
        // "main_panel/baoti2/Texture". The path must exist and that child must carry a UITexture,
        // or this line fails before the language check. Renaming or moving that child in the
        // prefab breaks this lookup.
        shengjichenggong0 = transform.Find("main_panel/baoti2/Texture").GetComponent<UITexture>();
        // Worked cases: LanguageType.ja and LanguageType.sc skip the block and keep the prefab
        // texture. LanguageType.en takes the "_en" resource. Any other language takes
        // "main_language/shengjichenggong". Config.Get() is called again for each comparison.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                // Resources.Load looks this path up under a Resources folder in the project. The
                // asset "main_language/shengjichenggong_en" must exist there with that exact name.
                shengjichenggong0.mainTexture = Resources.Load<Texture>("main_language/shengjichenggong_en");
            }
            else
            {
                // Every language except ja, sc and en ends up here, so they all share this one
                // texture.
                shengjichenggong0.mainTexture = Resources.Load<Texture>("main_language/shengjichenggong");
            }
        }
    }

    public BoxCollider btn_close;
    public UILabel label_fight_point_now;
    public UILabel label_fight_point_upgrade;
    public UILabel label_level_now;
    public UILabel label_level_upgrade;
    public UILabel label_skill_desc;
    public UILabel mltext_close;
    public UILabel mltext_jineng;
    public UITexture texture_bg;
    /// <summary>
    /// Although public and serializable, this field is overwritten in Awake whenever edStr.Inst is
    /// non-null. An inspector assignment only lasts when Awake returns early.
    /// </summary>
    public UITexture shengjichenggong0;
    public void LinkUI() { }
}

/// <summary>
/// Holds a single texture reference for the splash screen. There is no Awake, and the class sets
/// nothing on it.
/// </summary>
public class uiroot_splash_screen : MonoBehaviour
{
    public UITexture texture_logo;
    public void LinkUI() { }
}

/// <summary>
/// Reference holder for an upgrade result screen. Its Awake fills only the mltext_ labels, the same
/// way as the other classes, with the "uiroot_train_new_upgrade_mltext_" key prefix.
/// </summary>
public class uiroot_train_new_upgrade : MonoBehaviour
{

    public BoxCollider btn_close;
    public BoxCollider but_cancel;
    /// <summary>
    /// Serialized GameObject references. This class never reads, enables or disables them.
    /// </summary>
    public GameObject fx_card_juexing;
    public GameObject fx_card_juexing2;
    public GameObject fx_icon_out;
    public GameObject fx_icon_round1;
    public GameObject fx_star_get;
    /// <summary>
    /// Six separately numbered fields, 00 through 05, with no array. Each must be assigned and used
    /// on its own.
    /// </summary>
    public GameObject fx_start_word00;
    public GameObject fx_start_word01;
    public GameObject fx_start_word02;
    public GameObject fx_start_word03;
    public GameObject fx_start_word04;
    public GameObject fx_start_word05;
    public GameObject pgo_pivot;
    /// <summary>
    /// These label_ fields are not written in this class. Their text comes from the prefab or from
    /// other code.
    /// </summary>
    public UILabel label_skill_desc;
    public UILabel label_skill_name;
    public UILabel label_yidazuigao;
    public UILabel mltext_jinjiechenggong;
    public UILabel mltext_jinjiechenggong1;
    public UILabel mltext_jjdlshzs;
    public UILabel mltext_queding;
    public UILabel mltext_wutianfu;
    public UILabel mltext_xinjinengget;
    /// <summary>
    /// Runs once on wake. If edStr.Inst is null, it returns before any lookup, so each of the six
    /// mltext_ labels keeps its saved text.
    /// </summary>
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_jinjiechenggong)
        {
            // Key example: "uiroot_train_new_upgrade" + "_mltext_" + "JinJieChengGong". The next
            // label adds a trailing "1" to both the field name and the key suffix.
            mltext_jinjiechenggong.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_JinJieChengGong");
        }
        if (mltext_jinjiechenggong1)
        {
            mltext_jinjiechenggong1.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_JinJieChengGong1");
        }
        if (mltext_jjdlshzs)
        {
            mltext_jjdlshzs.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_JJDLSHZS");
        }
        if (mltext_queding)
        {
            mltext_queding.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_QueDing");
        }
        if (mltext_wutianfu)
        {
            mltext_wutianfu.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_WuTianFu");
        }
        if (mltext_xinjinengget)
        {
            // The suffix "XinJiNengGET" mixes cases, so copy it exactly. It cannot be rebuilt from
            // the field name mltext_xinjinengget.
            mltext_xinjinengget.text = edStr.Inst.GetStr("uiroot_train_new_upgrade_mltext_XinJiNengGET");
        }
    }
    public void LinkUI() { }
}
