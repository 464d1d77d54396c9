/*
 * Holds references to the widgets of one panel and, when the component wakes, fills its mltext_
 * caption labels with text looked up through edStr.Inst.GetStr by literal key. The colliders,
 * GameObjects, sprites, textures, the Gadget and the labels without the mltext_ prefix are only
 * stored as public fields; this class never reads or writes them. edStr.Inst must exist when the
 * object loads, or every caption keeps its prefab text.
 */
using UnityEngine;

public class ui_widget_stage_info : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes each reference with the object and it can be set in the
    /// Inspector.
    /// </summary>
    public UnityEngine.BoxCollider btn_changeformation;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_fight;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_return;

    public UnityEngine.BoxCollider btn_sweep;

    public Gadget gadget_icon;

    public UnityEngine.GameObject obj_enemylist;

    public UnityEngine.GameObject obj_formation;

    public UnityEngine.GameObject obj_rewarditem;

    public UnityEngine.GameObject pgo_adv;

    /// <summary>
    /// The enemy slots are four separate fields, 0 to 3, not an array, so another slot means
    /// another field.
    /// </summary>
    public UnityEngine.GameObject widget_stageinfoenemy_0;

    public UnityEngine.GameObject widget_stageinfoenemy_1;

    public UnityEngine.GameObject widget_stageinfoenemy_2;

    public UnityEngine.GameObject widget_stageinfoenemy_3;

    /// <summary>
    /// Labels without the mltext_ prefix are not touched by Awake and keep their prefab text unless
    /// something else assigns it.
    /// </summary>
    public UILabel label_0;

    public UILabel label_0_head;

    public UILabel label_1;

    public UILabel label_1_head;

    public UILabel label_2;

    public UILabel label_2_head;

    public UILabel label_desc1;

    public UILabel label_difficult;

    public UILabel label_difficultystar;

    public UILabel label_double;

    public UILabel label_lefttime;

    public UILabel label_lock;

    public UILabel label_nodif;

    public UILabel label_num;

    public UILabel label_number_level;

    public UILabel label_number_normal;

    public UILabel label_prefix;

    public UILabel label_title;

    public UILabel label_zhujiang;

    /// <summary>
    /// Each mltext_ label has its own hard-coded block in Awake, so a new caption field also needs
    /// a matching block there.
    /// </summary>
    public UILabel mltext_busi;

    public UILabel mltext_diaoluo;

    public UILabel mltext_difang;

    public UILabel mltext_grouppower;

    public UILabel mltext_guankaxinxi;

    public UILabel mltext_jingling;

    public UILabel mltext_nanduxuanze;

    public UILabel mltext_nonerequire;

    public UILabel mltext_renlei;

    public UILabel mltext_saodang;

    public UILabel mltext_sgpower;

    public UILabel mltext_shouren;

    public UILabel mltext_tiaozhancishu;

    public UILabel mltext_tongguantiaojian;

    public UILabel mltext_trial_name;

    public UILabel mltext_xingjitiaojian;

    public UILabel mltext_zhandou;

    public UILabel mltext_zhenrong;

    public UILabel mltext_zhongzukezhi1;

    public UISprite sprite_double;

    public UISprite sprite_empty;

    public UISprite sprite_image_normal;

    public UISprite sprite_rim_normal;

    public UISprite sprite_star_normal;

    public UISprite sprite_vocation;

    public UISprite sprite_zhujiang;

    public UITexture texture_banner;

    public UITexture texture_image_normal;

    public ui_widget_stage_info()
    {
    }

    /// <summary>
    /// Unity calls this once per instance when the component loads, before Start, and nothing in
    /// this class sets the captions again.
    /// </summary>
    private void Awake()
    {
        // A null edStr.Inst skips every caption at once; because Awake is not called again, an
        // edStr.Inst created later leaves them unfilled.
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's bool conversion is false for an unassigned or destroyed label, so a missing
        // reference is skipped instead of throwing, and the other captions are still set.
        if (this.mltext_busi)
        {
            // Keys are literal strings, not built from the field name: mltext_busi uses
            // ui_widget_stage_info_mltext_BuSi, so renaming the field keeps the key, and the key
            // must match the string table's entry.
            this.mltext_busi.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_BuSi");
        }
        if (this.mltext_diaoluo)
        {
            this.mltext_diaoluo.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_DiaoLuo");
        }
        if (this.mltext_difang)
        {
            this.mltext_difang.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_DiFang");
        }
        if (this.mltext_grouppower)
        {
            this.mltext_grouppower.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_grouppower");
        }
        if (this.mltext_guankaxinxi)
        {
            this.mltext_guankaxinxi.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_GuanKaXinXi");
        }
        if (this.mltext_jingling)
        {
            this.mltext_jingling.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_JingLing");
        }
        if (this.mltext_nanduxuanze)
        {
            this.mltext_nanduxuanze.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_NanDuXuanZe");
        }
        if (this.mltext_nonerequire)
        {
            this.mltext_nonerequire.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_nonerequire");
        }
        if (this.mltext_renlei)
        {
            this.mltext_renlei.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_RenLei");
        }
        if (this.mltext_saodang)
        {
            this.mltext_saodang.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_SaoDang");
        }
        if (this.mltext_sgpower)
        {
            this.mltext_sgpower.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_sgpower");
        }
        if (this.mltext_shouren)
        {
            this.mltext_shouren.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_ShouRen");
        }
        if (this.mltext_tiaozhancishu)
        {
            this.mltext_tiaozhancishu.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_TiaoZhanCiShu");
        }
        if (this.mltext_tongguantiaojian)
        {
            this.mltext_tongguantiaojian.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_TongGuanTiaoJian");
        }
        if (this.mltext_trial_name)
        {
            this.mltext_trial_name.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_trial_name");
        }
        if (this.mltext_xingjitiaojian)
        {
            this.mltext_xingjitiaojian.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_XingJiTiaoJian");
        }
        if (this.mltext_zhandou)
        {
            this.mltext_zhandou.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_ZhanDou");
        }
        if (this.mltext_zhenrong)
        {
            this.mltext_zhenrong.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_ZhenRong");
        }
        if (this.mltext_zhongzukezhi1)
        {
            this.mltext_zhongzukezhi1.text = edStr.Inst.GetStr("ui_widget_stage_info_mltext_ZhongZuKeZhi1");
        }
    }

    public void LinkUI()
    {
    }
}
