/*
 * Holds Inspector-assigned references for a screen of buttons, tip and rule panels, star objects,
 * labels, sprites and textures, and in Awake localizes its mltext labels through edStr.Inst. The
 * same Awake then finds a title texture by hierarchy path and, for some languages, replaces its
 * image with one loaded from Resources. Both steps run only when edStr.Inst is not null, so
 * without it the labels and the texture keep their serialized content.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class uiroot_arena_moshen_2d : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_boss_tip;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_damagerank;

    public UnityEngine.BoxCollider btn_match;

    public UnityEngine.BoxCollider btn_modify;

    public UnityEngine.BoxCollider btn_moshop;

    public UnityEngine.BoxCollider btn_rule;

    public UnityEngine.BoxCollider but_back;

    public UnityEngine.BoxCollider but_tip_close;

    public UnityEngine.GameObject pgo_panel2;

    public UnityEngine.GameObject pgo_rule;

    /// <summary>
    /// pgo_star_1 to pgo_star_5 are five separate objects numbered from one, with an underscore
    /// before the digit unlike fx_star1 in other panels, so name-built lookups have to follow this
    /// pattern.
    /// </summary>
    public UnityEngine.GameObject pgo_star_1;

    public UnityEngine.GameObject pgo_star_2;

    public UnityEngine.GameObject pgo_star_3;

    public UnityEngine.GameObject pgo_star_4;

    public UnityEngine.GameObject pgo_star_5;

    public UnityEngine.GameObject pgo_tip;

    public UILabel label_bonusdesc;

    public UILabel label_coin;

    public UILabel label_currank;

    /// <summary>
    /// label_currank and label_currentrank are two distinct fields; neither is written in this
    /// class.
    /// </summary>
    public UILabel label_currentrank;

    public UILabel label_fighttime;

    public UILabel label_gembonus;

    public UILabel label_limitdesc;

    public UILabel label_match_times;

    public UILabel label_mocoming;

    public UILabel label_money;

    public UILabel label_rule_jinbi;

    public UILabel label_rule_jinbi_number;

    public UILabel label_rule_moshi;

    public UILabel label_rule_moshi_number;

    public UILabel label_rule_rank_coin;

    public UILabel label_rule_rank_money;

    public UILabel label_rule_rankitem;

    public UILabel label_rule_title;

    public UILabel label_rule_txt1;

    public UILabel label_tip_chat;

    public UILabel label_tip_desc;

    /// <summary>
    /// Each tip skill comes as a title label, a description label and a texture numbered 1 to 3 in
    /// step, so label_tip_skill1_title, label_tip_skill1_desc and texture_tip_skill1 belong to the
    /// same set.
    /// </summary>
    public UILabel label_tip_race;

    public UILabel label_tip_skill1_desc;

    public UILabel label_tip_skill1_title;

    public UILabel label_tip_skill2_desc;

    public UILabel label_tip_skill2_title;

    public UILabel label_tip_skill3_desc;

    public UILabel label_tip_skill3_title;

    public UILabel label_tip_title;

    public UILabel label_topdamage;

    public UILabel mltext_130jysdw;

    public UILabel mltext_jiangli;

    public UILabel mltext_jieshao;

    public UILabel mltext_jineng;

    public UILabel mltext_jinrizhanji;

    public UILabel mltext_miaoshu;

    public UILabel mltext_moshenjianglin;

    public UILabel mltext_moshenjianglin1;

    public UILabel mltext_moshenjieshao;

    public UILabel mltext_nandu;

    public UILabel mltext_paixing;

    public UILabel mltext_shangdian;

    public UILabel mltext_tiaozhan;

    public UILabel mltext_tiaozhancishu;

    public UILabel mltext_yulu;

    public UILabel mltext_zhenrong;

    public UILabel mltext_zhongzu;

    public UISprite sprite_bg;

    public UISprite sprite_bottom;

    public UISprite sprite_coin;

    public UISprite sprite_gembonus;

    public UISprite sprite_money;

    public UISprite sprite_rule_coin;

    public UISprite sprite_rule_jinbin;

    public UISprite sprite_tip_race;

    public UISprite sprite_top;

    public UITexture texture_tip_skill1;

    public UITexture texture_tip_skill2;

    public UITexture texture_tip_skill3;

    /// <summary>
    /// Public so the Inspector can set it, but Awake overwrites it with the component found by
    /// path, so any Inspector assignment is replaced whenever that branch runs.
    /// </summary>
    public UITexture word_moshenjianglin0;

    private void Awake()
    {
        if (edStr.Inst != null)
        {
            // Each label is written only if it is assigned; a missing one is passed over, and the
            // writes after it still run.
            if (this.mltext_130jysdw)
            {
                this.mltext_130jysdw.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_130JYSDW");
            }
            if (this.mltext_jiangli)
            {
                this.mltext_jiangli.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_JiangLi");
            }
            if (this.mltext_jieshao)
            {
                this.mltext_jieshao.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_JieShao");
            }
            if (this.mltext_jineng)
            {
                this.mltext_jineng.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_JiNeng");
            }
            if (this.mltext_jinrizhanji)
            {
                this.mltext_jinrizhanji.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_JinRiZhanJi");
            }
            if (this.mltext_miaoshu)
            {
                this.mltext_miaoshu.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_MiaoShu");
            }
            if (this.mltext_moshenjianglin)
            {
                this.mltext_moshenjianglin.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_MoShenJiangLin");
            }
            if (this.mltext_moshenjianglin1)
            {
                // "MoShenJiangLin1" is a separate key from the one above, so the two labels can
                // show different text.
                this.mltext_moshenjianglin1.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_MoShenJiangLin1");
            }
            if (this.mltext_moshenjieshao)
            {
                this.mltext_moshenjieshao.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_MoShenJieShao");
            }
            if (this.mltext_nandu)
            {
                this.mltext_nandu.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_NanDu");
            }
            if (this.mltext_paixing)
            {
                this.mltext_paixing.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_PaiXing");
            }
            if (this.mltext_shangdian)
            {
                this.mltext_shangdian.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_ShangDian");
            }
            if (this.mltext_tiaozhan)
            {
                this.mltext_tiaozhan.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_TiaoZhan");
            }
            if (this.mltext_tiaozhancishu)
            {
                this.mltext_tiaozhancishu.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_TiaoZhanCiShu");
            }
            if (this.mltext_yulu)
            {
                this.mltext_yulu.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_YuLu");
            }
            if (this.mltext_zhenrong)
            {
                this.mltext_zhenrong.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_ZhenRong");
            }
            if (this.mltext_zhongzu)
            {
                this.mltext_zhongzu.text = edStr.Inst.GetStr("uiroot_arena_moshen_2d_mltext_ZhongZu");
            }
            // Transform.Find with a slash-separated path walks down from this object through
            // anchor_top and Sprite_top. The child has to exist there, because Find returns null
            // when it does not and GetComponent cannot then be called on the result.
            this.word_moshenjianglin0 = this.transform.Find("anchor_top/Sprite_top/word_moshenjianglin").GetComponent<UITexture>();
            // Config.Get() is read afresh for each comparison; ja and sc skip the swap entirely,
            // leaving the texture already assigned to the found component.
            if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
            {
                // For en this loads main_language/word_moshenjianglin_en; for any language that is
                // not ja, sc or en it loads main_language/word_moshenjianglin. Resources.Load
                // returns null for a missing asset, which would leave the texture unset.
                this.word_moshenjianglin0.mainTexture = ((Config.Get().Language != LanguageType.en) ? Resources.Load<Texture>("main_language/word_moshenjianglin") : Resources.Load<Texture>("main_language/word_moshenjianglin_en"));
            }
        }
    }

    public void LinkUI()
    {
    }

}
