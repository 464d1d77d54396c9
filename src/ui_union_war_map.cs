/*
 * Holds the references for the union war battle map and fills its fixed-text labels when it wakes.
 * Each side has up, center and down towers in two indexes, plus score widgets, event and kill-rank
 * panels, a warning box, buff and dragon textures and two tables. The fields are public and set in
 * the Inspector, and Awake is the only method that reads any of them. It returns at once when
 * edStr.Inst is null; otherwise it looks up each assigned mltext label's string by its key and
 * writes it to the label's text.
 */
using UnityEngine;

// DO NOT MODIFY THIS FILE.

public class ui_union_war_map : MonoBehaviour
{
    // btn (button)
    public BoxCollider btn_battle_event;
    /// <summary>
    /// The twelve fight buttons are named by side, lane and index. By name they line up with the
    /// tower objects, tower sprites, life-bar sprites and hp labels below. For example,
    /// btn_blueup_fight_1 pairs with pgo_blue_uptower_1, sprite_blue_uptower_1,
    /// sprite_blue_uptower_life_bar_1 and label_blue_uptowerhp_1.
    /// </summary>
    public BoxCollider btn_bluecenter_fight_1;
    public BoxCollider btn_bluecenter_fight_2;
    public BoxCollider btn_bluedown_fight_1;
    public BoxCollider btn_bluedown_fight_2;
    public BoxCollider btn_blueup_fight_1;
    public BoxCollider btn_blueup_fight_2;
    public BoxCollider btn_create_dragonlist;
    public BoxCollider btn_create_fightenemy;
    public BoxCollider btn_group_fight_button01;
    public BoxCollider btn_group_fight_button02;
    public BoxCollider btn_group_fight_button03;
    public BoxCollider btn_killing_rank;
    public BoxCollider btn_my_event;
    public BoxCollider btn_redcenter_fight_1;
    public BoxCollider btn_redcenter_fight_2;
    public BoxCollider btn_reddown_fight_1;
    public BoxCollider btn_reddown_fight_2;
    public BoxCollider btn_redup_fight_1;
    public BoxCollider btn_redup_fight_2;
    public BoxCollider btn_warningbox_confirm;

    // pgo (gameobject)
    public GameObject pgo_battle_event;
    public GameObject pgo_battle_map;
    public GameObject pgo_blue_centertower_1;
    public GameObject pgo_blue_centertower_2;
    public GameObject pgo_blue_downtower_1;
    public GameObject pgo_blue_downtower_2;
    public GameObject pgo_blue_uptower_1;
    public GameObject pgo_blue_uptower_2;
    public GameObject pgo_event_panel;
    public GameObject pgo_killing_rank;
    public GameObject pgo_my_event;
    public GameObject pgo_red_centertower_1;
    public GameObject pgo_red_centertower_2;
    public GameObject pgo_red_downtower_1;
    public GameObject pgo_red_downtower_2;
    public GameObject pgo_red_uptower_1;
    public GameObject pgo_red_uptower_2;
    public GameObject pgo_top;
    public GameObject pgo_union_info;
    /// <summary>
    /// By name, the warning box panel goes with btn_warningbox_confirm and with the label_confirm
    /// and label_content labels.
    /// </summary>
    public GameObject pgo_warningbox_panel;
    public GameObject widget_blue_score;
    public GameObject widget_red_score;

    // label
    public UILabel label_blue_centertowerhp_1;
    public UILabel label_blue_centertowerhp_2;
    public UILabel label_blue_downtowerhp_1;
    public UILabel label_blue_downtowerhp_2;
    public UILabel label_blue_union_name;
    public UILabel label_blue_uptowerhp_1;
    public UILabel label_blue_uptowerhp_2;
    public UILabel label_blue02_score;
    public UILabel label_blue03_score;
    public UILabel label_blue04_score;
    public UILabel label_confirm;
    public UILabel label_content;
    public UILabel label_event_item;
    public UILabel label_red_centertowerhp_1;
    public UILabel label_red_centertowerhp_2;
    public UILabel label_red_downtowerhp_1;
    public UILabel label_red_downtowerhp_2;
    public UILabel label_red_union_name;
    public UILabel label_red_uptowerhp_1;
    public UILabel label_red_uptowerhp_2;
    public UILabel label_red02_score;
    public UILabel label_red03_score;
    public UILabel label_red04_score;

    // mltext
    public UILabel mltext_daye;
    public UILabel mltext_jisha;
    public UILabel mltext_jisha1;
    public UILabel mltext_jishapaixing;
    public UILabel mltext_paiming;
    public UILabel mltext_paiming1;
    public UILabel mltext_wanjia;
    public UILabel mltext_wanjia1;
    public UILabel mltext_wodeshijian;
    public UILabel mltext_zhanchangshijian;
    public UILabel mltext_zhandou;

    // res

    // txt

    // img
    public UISprite sprite_blue_center_3;
    /// <summary>
    /// Besides the two indexed towers, each lane has a third sprite per side, such as
    /// sprite_blue_up_3, and one shared middle sprite per lane. None of these has a matching button
    /// or hp label.
    /// </summary>
    public UISprite sprite_blue_centertower_1;
    public UISprite sprite_blue_centertower_2;
    public UISprite sprite_blue_centertower_life_bar_1;
    public UISprite sprite_blue_centertower_life_bar_2;
    public UISprite sprite_blue_down_3;
    public UISprite sprite_blue_downtower_1;
    public UISprite sprite_blue_downtower_2;
    public UISprite sprite_blue_downtower_life_bar_1;
    public UISprite sprite_blue_downtower_life_bar_2;
    public UISprite sprite_blue_up_3;
    public UISprite sprite_blue_uptower_1;
    public UISprite sprite_blue_uptower_2;
    public UISprite sprite_blue_uptower_life_bar_1;
    public UISprite sprite_blue_uptower_life_bar_2;
    public UISprite sprite_blue02_bar;
    public UISprite sprite_blue03_bar;
    public UISprite sprite_blue04_bar;
    public UISprite sprite_center_middle;
    public UISprite sprite_down_middle;
    public UISprite sprite_red_center_3;
    public UISprite sprite_red_centertower_1;
    public UISprite sprite_red_centertower_2;
    public UISprite sprite_red_centertower_life_bar_1;
    public UISprite sprite_red_centertower_life_bar_2;
    public UISprite sprite_red_down_3;
    public UISprite sprite_red_downtower_1;
    public UISprite sprite_red_downtower_2;
    public UISprite sprite_red_downtower_life_bar_1;
    public UISprite sprite_red_downtower_life_bar_2;
    public UISprite sprite_red_up_3;
    public UISprite sprite_red_uptower_1;
    public UISprite sprite_red_uptower_2;
    public UISprite sprite_red_uptower_life_bar_1;
    public UISprite sprite_red_uptower_life_bar_2;
    public UISprite sprite_red02_bar;
    public UISprite sprite_red03_bar;
    public UISprite sprite_red04_bar;
    public UISprite sprite_up_middle;

    // scroll_view
    public UITable table_blue;
    /// <summary>
    /// The two tables are one per side, and nothing in this class fills them.
    /// </summary>
    public UITable table_red;

    // model
    public UITexture texture_big_dragon;
    public UITexture texture_blue_buff_1;
    public UITexture texture_blue_buff_2;
    public UITexture texture_red_buff_1;
    public UITexture texture_red_buff_2;
    public UITexture texture_small_dragon;

    // -- mltext 変数 --

    void Awake()
    {
        // Returning here leaves all eleven map labels with their authored text. Because Awake runs
        // once per instance, they are not retried when edStr.Inst is set later.
        if (edStr.Inst == null) {
            return;
        }

        // mltext
        if (mltext_daye) {
			mltext_daye.text = edStr.Inst.GetStr("ui_union_war_map_mltext_DaYe");
        }
        // mltext
        if (mltext_jisha) {
			// Labels with a 1 suffix, such as mltext_jisha1, have their own key ending in 1, so
			// each copy of a heading is looked up separately.
			mltext_jisha.text = edStr.Inst.GetStr("ui_union_war_map_mltext_JiSha");
        }
        // mltext
        if (mltext_jisha1) {
			mltext_jisha1.text = edStr.Inst.GetStr("ui_union_war_map_mltext_JiSha1");
        }
        // mltext
        if (mltext_jishapaixing) {
			mltext_jishapaixing.text = edStr.Inst.GetStr("ui_union_war_map_mltext_JiShaPaiXing");
        }
        // mltext
        if (mltext_paiming) {
			mltext_paiming.text = edStr.Inst.GetStr("ui_union_war_map_mltext_PaiMing");
        }
        // mltext
        if (mltext_paiming1) {
			mltext_paiming1.text = edStr.Inst.GetStr("ui_union_war_map_mltext_PaiMing1");
        }
        // mltext
        if (mltext_wanjia) {
			mltext_wanjia.text = edStr.Inst.GetStr("ui_union_war_map_mltext_WanJia");
        }
        // mltext
        if (mltext_wanjia1) {
			mltext_wanjia1.text = edStr.Inst.GetStr("ui_union_war_map_mltext_WanJia1");
        }
        // mltext
        if (mltext_wodeshijian) {
			mltext_wodeshijian.text = edStr.Inst.GetStr("ui_union_war_map_mltext_WoDeShiJian");
        }
        // mltext
        if (mltext_zhanchangshijian) {
			mltext_zhanchangshijian.text = edStr.Inst.GetStr("ui_union_war_map_mltext_ZhanChangShiJian");
        }
        // mltext
        if (mltext_zhandou) {
			// Here mltext_zhandou reads ui_union_war_map_mltext_ZhanDou, while the main panel
			// reads ui_union_war_main_mltext_ZhanDou for a field of the same name. Changing one
			// key does not touch the other panel.
			mltext_zhandou.text = edStr.Inst.GetStr("ui_union_war_map_mltext_ZhanDou");
        }
    }

    /// <summary>
    /// Takes no arguments and changes no state, and Awake does not call it.
    /// </summary>
    public void LinkUI()
    {
    }
}
