/*
 * Holds the references for the union war status panel and sets its fixed-text labels when the
 * component wakes. The panel covers both sides' union names, counts, score bars and effect
 * objects. The fields are public and assigned in the Inspector, and only the mltext labels are
 * written here. Awake exits early when edStr.Inst is null, leaving those labels as authored;
 * otherwise it sets each assigned one from its key.
 */
using UnityEngine;

// DO NOT MODIFY THIS FILE.

public class ui_union_war_main : MonoBehaviour
{
    // btn (button)
    public BoxCollider btn_create_dragonlist;
    public BoxCollider btn_create_fightenemy;

    // pgo (gameobject)
    public GameObject fx_center;
    public GameObject fx_line;
    public GameObject fx_star;
    public GameObject fx_sui;
    public GameObject fx_sui_vc;
    public GameObject pgo_battle_event;
    public GameObject pgo_event_panel;
    public GameObject pgo_my_info;
    public GameObject pgo_score_slider;
    public GameObject pgo_top;
    public GameObject pgo_union_info;

    // label
    public UILabel label_blue_encourage_score;
    public UILabel label_blue_number;
    public UILabel label_blue_union_name;
    /// <summary>
    /// The score labels 02 to 04 on each side share their suffix with the sprite bars
    /// sprite_blue02_bar to sprite_red04_bar. By name, each side therefore has three label and bar
    /// pairs.
    /// </summary>
    public UILabel label_blue02_score;
    public UILabel label_blue03_score;
    public UILabel label_blue04_score;
    public UILabel label_event_item;
    public UILabel label_kill_myrank;
    public UILabel label_kill_straight;
    public UILabel label_mykillnum;
    public UILabel label_red_encourage_score;
    public UILabel label_red_number;
    public UILabel label_red_union_name;
    public UILabel label_red02_score;
    public UILabel label_red03_score;
    public UILabel label_red04_score;

    // mltext
    public UILabel mltext_boss;
    public UILabel mltext_dangqianliansha;
    public UILabel mltext_gonghuizhanzheng;
    public UILabel mltext_gonghuizhanzheng1;
    public UILabel mltext_jishapaiming;
    public UILabel mltext_jishazongshu;
    public UILabel mltext_shiqi;
    public UILabel mltext_wodezhanji;
    public UILabel mltext_zhandou;

    // res

    // txt

    // img
    public UISprite sprite_blue_bar_enemylist;
    public UISprite sprite_blue02_bar;
    public UISprite sprite_blue03_bar;
    public UISprite sprite_blue04_bar;
    public UISprite sprite_red_bar_enemylist;
    public UISprite sprite_red02_bar;
    public UISprite sprite_red03_bar;
    public UISprite sprite_red04_bar;

    // scroll_view

    // model

    // -- mltext 変数 --

    void Awake()
    {
        // This guard runs before any label check, so a missing string source skips all nine labels
        // at once rather than one by one.
        if (edStr.Inst == null) {
            return;
        }

        // mltext
        if (mltext_boss) {
			mltext_boss.text = edStr.Inst.GetStr("ui_union_war_main_mltext_BOSS");
        }
        // mltext
        if (mltext_dangqianliansha) {
			// Each label is filled independently, so an unassigned label does not stop the ones
			// after it.
			mltext_dangqianliansha.text = edStr.Inst.GetStr("ui_union_war_main_mltext_DangQianLianSha");
        }
        // mltext
        if (mltext_gonghuizhanzheng) {
			// Keys carry the class prefix ui_union_war_main_. The same field name in another panel
			// class, such as mltext_gonghuizhanzheng in the prepare panel, therefore reads a
			// different key.
			mltext_gonghuizhanzheng.text = edStr.Inst.GetStr("ui_union_war_main_mltext_gonghuizhanzheng");
        }
        // mltext
        if (mltext_gonghuizhanzheng1) {
			mltext_gonghuizhanzheng1.text = edStr.Inst.GetStr("ui_union_war_main_mltext_gonghuizhanzheng1");
        }
        // mltext
        if (mltext_jishapaiming) {
			mltext_jishapaiming.text = edStr.Inst.GetStr("ui_union_war_main_mltext_JiShaPaiMing");
        }
        // mltext
        if (mltext_jishazongshu) {
			mltext_jishazongshu.text = edStr.Inst.GetStr("ui_union_war_main_mltext_JiShaZongShu");
        }
        // mltext
        if (mltext_shiqi) {
			mltext_shiqi.text = edStr.Inst.GetStr("ui_union_war_main_mltext_ShiQi");
        }
        // mltext
        if (mltext_wodezhanji) {
			mltext_wodezhanji.text = edStr.Inst.GetStr("ui_union_war_main_mltext_WoDeZhanJi");
        }
        // mltext
        if (mltext_zhandou) {
			// The order of these blocks has no effect on the result, because no label's text
			// depends on another's.
			mltext_zhandou.text = edStr.Inst.GetStr("ui_union_war_main_mltext_ZhanDou");
        }
    }

    public void LinkUI()
    {
    }
}
