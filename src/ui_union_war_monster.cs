/*
 * Holds the references for the union war monster panel and sets its four fixed-text labels when it
 * wakes. The panel has normal and special fight buttons, left and right controls, a life slider, a
 * damage widget per side, and cost and challenge-count labels. If edStr.Inst is null, Awake
 * returns and none of the four labels is set.
 */
using UnityEngine;

// DO NOT MODIFY THIS FILE.

public class ui_union_war_monster : MonoBehaviour
{
    // btn (button)
    public BoxCollider btn_closemonsterlist_panel;
    public BoxCollider btn_left;
    public BoxCollider btn_normal_fight;
    public BoxCollider btn_right;
    public BoxCollider btn_special_fight;

    // pgo (gameobject)
    public GameObject fx_effect;
    public GameObject pgo_monster_list;
    public GameObject widget_blue_dragon_damage;
    public GameObject widget_red_dragon_damage;

    // label
    public UILabel label_boss_bloodpercent;
    public UILabel label_con1_value;
    public UILabel label_con2_value;
    public UILabel label_cost_coin;
    public UILabel label_cost_diamond;
    public UILabel label_damage;
    public UILabel label_dragon_time_count;
    public UILabel label_dragonorbaronbuff;
    public UILabel label_left;
    public UILabel label_monster_challangetimes;
    public UILabel label_monster_lasttimes;
    public UILabel label_monstername;
    public UILabel label_right;

    // mltext
    public UILabel mltext_3beigongji;
    public UILabel mltext_gongjicishu;
    public UILabel mltext_hxszshgd;
    public UILabel mltext_putonggongji;

    // res

    // txt

    // img
    public UISlider slider_life;
    public UISprite sprite_union_construct;
    public UISprite sprite_user_construct;

    // scroll_view

    // model
    public UITexture texture_dragonorbaron;

    // -- mltext 変数 --

    void Awake()
    {
        // Each of the four blocks below checks its own label. For example, an unassigned
        // mltext_hxszshgd is skipped while mltext_putonggongji is still set.
        if (edStr.Inst == null) {
            return;
        }

        // mltext
        if (mltext_3beigongji) {
			mltext_3beigongji.text = edStr.Inst.GetStr("ui_union_war_monster_mltext_3BeiGongJi");
        }
        // mltext
        if (mltext_gongjicishu) {
			mltext_gongjicishu.text = edStr.Inst.GetStr("ui_union_war_monster_mltext_GongJiCiShu");
        }
        // mltext
        if (mltext_hxszshgd) {
			// The key suffix HXSZSHGD is an upper-case copy of the field name, unlike the
			// mixed-case suffixes of its neighbours.
			mltext_hxszshgd.text = edStr.Inst.GetStr("ui_union_war_monster_mltext_HXSZSHGD");
        }
        // mltext
        if (mltext_putonggongji) {
			mltext_putonggongji.text = edStr.Inst.GetStr("ui_union_war_monster_mltext_PuTongGongJi");
        }
    }

    public void LinkUI()
    {
    }
}
