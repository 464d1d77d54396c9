/*
 * Holds references to the battle tower panel's NGUI colliders, labels, sprites, slider and
 * GameObjects as public fields, which are assigned in the Unity Inspector, and fills its
 * fixed-text labels once when the component loads. Awake asks edStr.Inst.GetStr for one string per
 * mltext_ label, using a literal key, and writes the result to that label's text. No other field
 * is read or written in this class.
 */
using UnityEngine;

public class ui_newunionwar_battletower : MonoBehaviour
{
    public BoxCollider btn_atk;
    public BoxCollider btn_chat;
    public BoxCollider btn_close_panel;
    public BoxCollider btn_closecallbosspanel;
    public BoxCollider btn_confirm_panel;
    public BoxCollider btn_realcallboss;
    public BoxCollider btn_rule;
    public BoxCollider btn_shownote;
    public BoxCollider btn_shownotes;
    public BoxCollider btn_strick;
    public BoxCollider but_back;
    public BoxCollider but_canel;
    public BoxCollider but_ok;
    public GameObject fx_effect;
    public GameObject pgo_attacknotes_panel;
    public GameObject pgo_attacknotes_panel_hide;
    public GameObject pgo_callboss_panel;
    public GameObject pgo_encourage_panel;
    public GameObject pgo_encouraged;
    public GameObject pgo_encouragefinished;
    public GameObject pgo_notesgrid;
    public GameObject pgo_notesscrollview;
    public GameObject pgo_pivot;
    public GameObject pgo_reward_panel;
    public GameObject pgo_rewardbox_grid;
    public GameObject pgo_scroll_view_rewardbox;
    public GameObject pgo_unencouraged;
    /// <summary>
    /// Awake never touches the label_ fields, so they keep whatever text they already had until
    /// something assigns them.
    /// </summary>
    public UILabel label_atk_information;
    public UILabel label_bossname;
    public UILabel label_bravely;
    public UILabel label_callboss_lasttime;
    public UILabel label_challengecost;
    public UILabel label_cost_1000;
    public UILabel label_countdown;
    public UILabel label_effect_2;
    public UILabel label_effect1;
    public UILabel label_encourage_cost;
    public UILabel label_life;
    public UILabel label_match_times;
    public UILabel label_oblivion;
    public UILabel label_ok;
    public UILabel label_recd_times;
    public UILabel label_reward_introduce;
    public UILabel label_rewardinfo;
    public UILabel label_tower_damage;
    public UILabel label_tower_reward;
    /// <summary>
    /// Each of these 16 mltext_ fields has a matching lookup in Awake. A new one added here keeps
    /// its existing text unless a line for it is also added there.
    /// </summary>
    public UILabel mltext_atk;
    public UILabel mltext_demolitions_information;
    public UILabel mltext_ghbosslx;
    public UILabel mltext_guwu;
    public UILabel mltext_guwuchixushijian;
    public UILabel mltext_jinruzhanchang;
    public UILabel mltext_jishajiangli;
    public UILabel mltext_jrgwyjsq;
    public UILabel mltext_lijizhaohuan;
    public UILabel mltext_queren;
    public UILabel mltext_strick;
    public UILabel mltext_weijihuo;
    public UILabel mltext_yijihuo;
    public UILabel mltext_zhandoujilu;
    public UILabel mltext_zhandoujilu1;
    public UILabel mltext_zhaohuanboss;
    public UISlider slider_lifebar_frame;
    public UISprite sprite_bg;
    public UISprite sprite_notebg;
    public UISprite sprite_rewardinfo;
    public UISprite sprite_tower;
    public UISprite sprite_chance_0;
    public UISprite sprite_chance_1;
    public UISprite sprite_chance_2;
    public UISprite sprite_gem_strick;
    
    /// <summary>
    /// Awake runs once when the component's object is loaded, before any Start call, so localized
    /// captions are set before the first frame.
    /// </summary>
    void Awake()
    {
        // If edStr.Inst is null, the whole method returns and every label keeps its existing text.
        // This class never retries the lookup.
        if(edStr.Inst == null)
            return;
		// The if tests use UnityEngine.Object's bool conversion, which is false for a field never
		// assigned in the Inspector or for a destroyed object. Each missing reference is skipped
		// on its own, and the rest still load.
		if (mltext_atk)
			mltext_atk.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_atk");
		if (mltext_demolitions_information)
			mltext_demolitions_information.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_demolitions_information");
		// Keys are written out in full, and their casing does not follow the field names. Field
		// mltext_ghbosslx reads a key ending in _GHBOSSLX, and the prefix uses BattleTower while
		// the class name is lower case, so copy a key exactly instead of building it from a field
		// name.
		if (mltext_ghbosslx)
			mltext_ghbosslx.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_GHBOSSLX");
		if (mltext_guwu)
			mltext_guwu.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_GuWu");
		if (mltext_guwuchixushijian)
			mltext_guwuchixushijian.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_guwuchixushijian");
		if (mltext_jinruzhanchang)
			mltext_jinruzhanchang.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_JinRuZhanChang");
		if (mltext_jishajiangli)
			mltext_jishajiangli.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_JiShaJiangLi");
		if (mltext_jrgwyjsq)
			mltext_jrgwyjsq.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_JRGWYJSQ");
		if (mltext_lijizhaohuan)
			mltext_lijizhaohuan.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_LiJiZhaoHuan");
		if (mltext_queren)
			mltext_queren.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_QueRen");
		if (mltext_strick)
			mltext_strick.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_strick");
		if (mltext_weijihuo)
			mltext_weijihuo.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_WeiJiHuo");
		if (mltext_yijihuo)
			mltext_yijihuo.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_YiJiHuo");
		if (mltext_zhandoujilu)
			mltext_zhandoujilu.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_ZhanDouJiLu");
		if (mltext_zhandoujilu1)
			mltext_zhandoujilu1.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_ZhanDouJiLu1");
		if (mltext_zhaohuanboss)
			mltext_zhaohuanboss.text = edStr.Inst.GetStr("ui_newunionwar_BattleTower_mltext_ZhaoHuanboss");
    }
    public void LinkUI()
    {
    }
}
