/*
 * Holds Inspector-assigned effect objects, a pivot and labels for one panel, and in Awake fills
 * four mltext labels through edStr.Inst. The label_ fields, such as label_skill_name, are not
 * written here, so their text stays as serialized until changed elsewhere.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class uipanel_star_up : MonoBehaviour
{
    public UnityEngine.BoxCollider but_cancel;

    public UnityEngine.GameObject fx_icon_out;

    public UnityEngine.GameObject fx_icon_round1;

    /// <summary>
    /// fx_star1 to fx_star5 number from one, while fx_start_word00 to fx_start_word05 number from
    /// zero and count six, so an index used for one set does not line up with the other.
    /// </summary>
    public UnityEngine.GameObject fx_star1;

    public UnityEngine.GameObject fx_star2;

    public UnityEngine.GameObject fx_star3;

    public UnityEngine.GameObject fx_star4;

    public UnityEngine.GameObject fx_star5;

    public UnityEngine.GameObject fx_start_word00;

    public UnityEngine.GameObject fx_start_word01;

    public UnityEngine.GameObject fx_start_word02;

    public UnityEngine.GameObject fx_start_word03;

    public UnityEngine.GameObject fx_start_word04;

    public UnityEngine.GameObject fx_start_word05;

    public UnityEngine.GameObject pgo_pivot;

    public UILabel label_skill_desc;

    public UILabel label_skill_name;

    public UILabel label_yidazuigao;

    public UILabel label_zuigaoxingji;

    public UILabel mltext_juexingchenggong;

    public UILabel mltext_juexingchenggong1;

    public UILabel mltext_wutianfu;

    public UILabel mltext_xingji;

    private void Awake()
    {
        if (edStr.Inst != null)
        {
            // Each of the four writes stands alone; removing or reordering one does not affect the
            // others.
            if (this.mltext_juexingchenggong)
            {
                this.mltext_juexingchenggong.text = edStr.Inst.GetStr("uipanel_star_up_mltext_JueXingChengGong");
            }
            if (this.mltext_juexingchenggong1)
            {
                this.mltext_juexingchenggong1.text = edStr.Inst.GetStr("uipanel_star_up_mltext_JueXingChengGong1");
            }
            if (this.mltext_wutianfu)
            {
                this.mltext_wutianfu.text = edStr.Inst.GetStr("uipanel_star_up_mltext_WuTianFu");
            }
            if (this.mltext_xingji)
            {
                this.mltext_xingji.text = edStr.Inst.GetStr("uipanel_star_up_mltext_XingJi");
            }
        }
    }

    public void LinkUI()
    {
    }

}
