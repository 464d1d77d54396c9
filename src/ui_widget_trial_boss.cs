/*
 * Holds a panel's colliders, GameObjects, labels and sprites as public fields and, in Awake, fills
 * its thirteen mltext_ captions from edStr.Inst.GetStr by literal key. None of the buttons,
 * checkmarks, lock objects, reward slots or sprites is read or changed here, and the labels
 * without the mltext_ prefix keep their prefab text. When edStr.Inst is null at wake-up, the
 * captions are left untouched as well.
 */
using UnityEngine;

public class ui_widget_trial_boss : MonoBehaviour
{
    /// <summary>
    /// Collider references are only stored; no input handling is attached in this class.
    /// </summary>
    public UnityEngine.BoxCollider btn_back;

    public UnityEngine.BoxCollider btn_buy_times;

    public UnityEngine.BoxCollider btn_fight;

    public UnityEngine.BoxCollider btn_hard;

    public UnityEngine.BoxCollider btn_help;

    public UnityEngine.BoxCollider btn_normal;

    public UnityEngine.BoxCollider btn_notice;

    public UnityEngine.BoxCollider btn_sweep;

    public UnityEngine.BoxCollider btn_very_hard;

    public UnityEngine.BoxCollider button_selectcard;

    public UnityEngine.GameObject obj_rewarditem;

    public UnityEngine.GameObject pgo_btn_diff;

    public UnityEngine.GameObject pgo_btnpanel;

    /// <summary>
    /// Three checkmark objects and two lock objects are separate fields; nothing here shows, hides
    /// or switches between them.
    /// </summary>
    public UnityEngine.GameObject pgo_checkmark_hard;

    public UnityEngine.GameObject pgo_checkmark_normal;

    public UnityEngine.GameObject pgo_checkmark_veryhard;

    public UnityEngine.GameObject pgo_hardlock;

    public UnityEngine.GameObject pgo_panelmask;

    public UnityEngine.GameObject pgo_passrequire;

    /// <summary>
    /// Four reward slots, 0 to 3, as separate fields rather than an array.
    /// </summary>
    public UnityEngine.GameObject pgo_rewarditem_0;

    public UnityEngine.GameObject pgo_rewarditem_1;

    public UnityEngine.GameObject pgo_rewarditem_2;

    public UnityEngine.GameObject pgo_rewarditem_3;

    public UnityEngine.GameObject pgo_sweeplockicon;

    public UnityEngine.GameObject pgo_table_yseraitem;

    public UnityEngine.GameObject pgo_veryhardlock;

    public UnityEngine.GameObject widget_yseraitemlist;

    public UILabel label_0;

    public UILabel label_0_head;

    public UILabel label_1;

    public UILabel label_1_head;

    public UILabel label_2;

    public UILabel label_2_head;

    public UILabel label_challangetimes;

    public UILabel label_costnum;

    public UILabel label_double;

    public UILabel label_lockstory;

    public UILabel label_num;

    public UILabel label_requirebp;

    public UILabel label_stage_desc1;

    public UILabel label_stagename;

    public UILabel mltext_bossmengjing;

    public UILabel mltext_bossmengjing1;

    public UILabel mltext_diaoluo;

    public UILabel mltext_goumai;

    public UILabel mltext_jingying;

    public UILabel mltext_kunnan;

    public UILabel mltext_putong;

    public UILabel mltext_saodang;

    public UILabel mltext_tiaozhancishu;

    public UILabel mltext_xingjitiaojian;

    public UILabel mltext_xuqiuzhanli;

    public UILabel mltext_zhandou;

    public UILabel mltext_zhenrong;

    /// <summary>
    /// Three completion sprites, 0 to 2, stored only; their sprite names are not set here.
    /// </summary>
    public UISprite sprite_complish_0;

    public UISprite sprite_complish_1;

    public UISprite sprite_complish_2;

    public UISprite sprite_double;

    public UISprite sprite_rare;

    public ui_widget_trial_boss()
    {
    }

    /// <summary>
    /// Called once per instance when Unity loads the component; the thirteen captions are set only
    /// at that moment.
    /// </summary>
    private void Awake()
    {
        // Without edStr.Inst no caption is assigned, and Awake does not run again to retry.
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's bool conversion skips an unassigned or destroyed label, so one missing reference
        // does not stop the others.
        if (this.mltext_bossmengjing)
        {
            this.mltext_bossmengjing.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_BossMengJing");
        }
        if (this.mltext_bossmengjing1)
        {
            // The two similar captions read separate keys, ..._BossMengJing and ..._BossMengJing1,
            // so each needs its own entry in the string table.
            this.mltext_bossmengjing1.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_BossMengJing1");
        }
        if (this.mltext_diaoluo)
        {
            this.mltext_diaoluo.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_DiaoLuo");
        }
        if (this.mltext_goumai)
        {
            this.mltext_goumai.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_GouMai");
        }
        if (this.mltext_jingying)
        {
            this.mltext_jingying.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_JingYing");
        }
        if (this.mltext_kunnan)
        {
            this.mltext_kunnan.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_KunNan");
        }
        if (this.mltext_putong)
        {
            this.mltext_putong.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_PuTong");
        }
        if (this.mltext_saodang)
        {
            this.mltext_saodang.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_SaoDang");
        }
        if (this.mltext_tiaozhancishu)
        {
            this.mltext_tiaozhancishu.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_TiaoZhanCiShu");
        }
        if (this.mltext_xingjitiaojian)
        {
            this.mltext_xingjitiaojian.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_XingJiTiaoJian");
        }
        if (this.mltext_xuqiuzhanli)
        {
            this.mltext_xuqiuzhanli.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_XuQiuZhanLi");
        }
        if (this.mltext_zhandou)
        {
            this.mltext_zhandou.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_ZhanDou");
        }
        if (this.mltext_zhenrong)
        {
            this.mltext_zhenrong.text = edStr.Inst.GetStr("ui_widget_trial_boss_mltext_ZhenRong");
        }
    }

    public void LinkUI()
    {
    }
}
