/*
 * Holds the references for the union war preparation screen: the enter button object, the close
 * and get buttons, a reward panel with seven reward item objects, win-count and reward labels, and
 * item and tower textures. Awake fills the twenty-two mltext labels from edStr.Inst by key and
 * skips any that are not assigned. It does nothing when edStr.Inst is null. The other fields are
 * only declared here.
 */
using UnityEngine;

// DO NOT MODIFY THIS FILE.

public class ui_union_war_prepare : MonoBehaviour
{
    // btn (button)
    public BoxCollider btn_close;
    public BoxCollider btn_get;

    // pgo (gameobject)
    public GameObject obj_reward_1;
    public GameObject pgo_btn_enter;
    public GameObject pgo_panel_reward;
    public GameObject pgo_prepare;
    /// <summary>
    /// The seven reward item objects are numbered 1 to 7, the same count as the mltext_1sheng to
    /// mltext_7sheng labels. Adding an eighth needs a new field of each kind and its Inspector
    /// link.
    /// </summary>
    public GameObject pgo_unionwarrewarditem1;
    public GameObject pgo_unionwarrewarditem2;
    public GameObject pgo_unionwarrewarditem3;
    public GameObject pgo_unionwarrewarditem4;
    public GameObject pgo_unionwarrewarditem5;
    public GameObject pgo_unionwarrewarditem6;
    public GameObject pgo_unionwarrewarditem7;

    // label
    public UILabel label_enter_desc;
    public UILabel label_getreward;
    public UILabel label_number;
    public UILabel label_rewarddesc;
    public UILabel label_win_times;

    // mltext
    public UILabel mltext_1sheng;
    /// <summary>
    /// Labels with the same stem and a number, such as mltext_yifa to mltext_yifa6, each read a
    /// separate key. Their texts are set one by one, not copied from the first.
    /// </summary>
    public UILabel mltext_2sheng;
    public UILabel mltext_3sheng;
    public UILabel mltext_4sheng;
    public UILabel mltext_5sheng;
    public UILabel mltext_6sheng;
    public UILabel mltext_7sheng;
    public UILabel mltext_baoxiang;
    public UILabel mltext_ghzmzyl7;
    public UILabel mltext_gonghuijiangli;
    public UILabel mltext_gonghuizhanzheng;
    public UILabel mltext_gonghuizhanzheng1;
    public UILabel mltext_jinruzhanchang;
    public UILabel mltext_kelingqu;
    public UILabel mltext_mt00ff00;
    public UILabel mltext_yifa;
    public UILabel mltext_yifa1;
    public UILabel mltext_yifa2;
    public UILabel mltext_yifa3;
    public UILabel mltext_yifa4;
    public UILabel mltext_yifa5;
    public UILabel mltext_yifa6;

    // res

    // txt

    // img
    public UISprite sprite_box;
    public UISprite sprite_fx;
    public UISprite sprite_item;
    public UISprite sprite_item1;

    // scroll_view

    // model
    public UITexture texture_bg;
    public UITexture texture_item;
    public UITexture texture_reward;
    public UITexture texture_tower;

    // -- mltext 変数 --

    void Awake()
    {
        // With no string source, all twenty-two labels keep their prefab text. This is decided
        // once, when the component wakes.
        if (edStr.Inst == null) {
            return;
        }

        // mltext
        if (mltext_1sheng) {
			mltext_1sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_1Sheng");
        }
        // mltext
        if (mltext_2sheng) {
			mltext_2sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_2Sheng");
        }
        // mltext
        if (mltext_3sheng) {
			mltext_3sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_3Sheng");
        }
        // mltext
        if (mltext_4sheng) {
			mltext_4sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_4Sheng");
        }
        // mltext
        if (mltext_5sheng) {
			mltext_5sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_5Sheng");
        }
        // mltext
        if (mltext_6sheng) {
			mltext_6sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_6Sheng");
        }
        // mltext
        if (mltext_7sheng) {
			mltext_7sheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_7Sheng");
        }
        // mltext
        if (mltext_baoxiang) {
			mltext_baoxiang.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_BaoXiang");
        }
        // mltext
        if (mltext_ghzmzyl7) {
			mltext_ghzmzyl7.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_GHZMZYL7");
        }
        // mltext
        if (mltext_gonghuijiangli) {
			mltext_gonghuijiangli.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_GongHuiJiangLi");
        }
        // mltext
        if (mltext_gonghuizhanzheng) {
			// The key suffix here is GongHuiZhanZheng, while the main panel's field of the same
			// name uses the lower-case suffix gonghuizhanzheng, so the two panels look up
			// different keys.
			mltext_gonghuizhanzheng.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_GongHuiZhanZheng");
        }
        // mltext
        if (mltext_gonghuizhanzheng1) {
			mltext_gonghuizhanzheng1.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_GongHuiZhanZheng1");
        }
        // mltext
        if (mltext_jinruzhanchang) {
			mltext_jinruzhanchang.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_JinRuZhanChang");
        }
        // mltext
        if (mltext_kelingqu) {
			mltext_kelingqu.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_KeLingQu");
        }
        // mltext
        if (mltext_mt00ff00) {
			// The key is passed exactly as written. Renaming the field alone does not change which
			// string is read.
			mltext_mt00ff00.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_MT00ff00");
        }
        // mltext
        if (mltext_yifa) {
			mltext_yifa.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa");
        }
        // mltext
        if (mltext_yifa1) {
			mltext_yifa1.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa1");
        }
        // mltext
        if (mltext_yifa2) {
			mltext_yifa2.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa2");
        }
        // mltext
        if (mltext_yifa3) {
			mltext_yifa3.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa3");
        }
        // mltext
        if (mltext_yifa4) {
			mltext_yifa4.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa4");
        }
        // mltext
        if (mltext_yifa5) {
			mltext_yifa5.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa5");
        }
        // mltext
        if (mltext_yifa6) {
			// Awake returns nothing and sets no other field, so after it runs only the text of
			// these labels has changed.
			mltext_yifa6.text = edStr.Inst.GetStr("ui_union_war_prepare_mltext_YiFa6");
        }
    }

    public void LinkUI()
    {
    }
}
