/*
 * Holds references for a union boss panel and, on Awake, fills each assigned mltext_ label with a
 * localized string from edStr.Inst.GetStr. The buttons, label_ fields, panels, slider, sprites and
 * hero widgets are only stored here. No method in this class reads or changes them, and LinkUI has
 * an empty body.
 */
using UnityEngine;

public class union_boss_2d : MonoBehaviour {
		
	/// <summary>
	/// Button colliders; this class registers no click handlers on them.
	/// </summary>
	public BoxCollider btn_buy_times;
	
	public BoxCollider btn_callboss;
	
	public BoxCollider btn_chat;
	
	public BoxCollider btn_close_panel;
	
	public BoxCollider btn_closecallbosspanel;
	
	public BoxCollider btn_confirm_panel;
	
	public BoxCollider btn_damagerank;
	
	public BoxCollider btn_encourage;
	
	public BoxCollider btn_match;
	
	public BoxCollider btn_modify;
	
	public BoxCollider btn_quick_match;
	
	public BoxCollider btn_realcallboss;
	
	public BoxCollider btn_rule;
	
	public BoxCollider btn_shownote;
	
	public BoxCollider btn_shownotes;
	
	/// <summary>
	/// The but_ colliders differ from the btn_ ones only by prefix; this class treats them all
	/// alike.
	/// </summary>
	public BoxCollider but_back;
	
	public BoxCollider but_canel;
	
	public BoxCollider but_ok;
	
	public GameObject fx_effect;
	
	/// <summary>
	/// Plain label_ fields, which Awake leaves unchanged.
	/// </summary>
	public UILabel label_boss_bloodpercent;
	
	public UILabel label_boss_level;
	
	public UILabel label_boss_name;
	
	public UILabel label_boss_raceadditive;
	
	public UILabel label_bossdisappeartime;
	
	public UILabel label_bravely;
	
	public UILabel label_buy_cost;
	
	public UILabel label_callboss_lasttime;
	
	public UILabel label_challenge_time;
	
	public UILabel label_cost_1000;
	
	public UILabel label_countdown;
	
	public UILabel label_damage;
	
	public UILabel label_effect_2;
	
	public UILabel label_effect1;
	
	public UILabel label_encourage_cost;
	
	public UILabel label_encourage_effect;
	
	public UILabel label_item_cost;
	
	public UILabel label_last_time;
	
	public UILabel label_match_times;
	
	public UILabel label_my_rank;
	
	public UILabel label_oblivion;
	
	public UILabel label_ok;
	
	public UILabel label_recd_times;
	
	public UILabel label_token;
	
	public UILabel label_union_rank;
	
	/// <summary>
	/// Static-text labels: each of the 27 mltext_ fields gets its text once in Awake. Its key is
	/// Union_Boss_2d_mltext_ plus a suffix written out per block rather than derived from the field
	/// name, so renaming a field leaves its key as it is.
	/// </summary>
	public UILabel mltext_bossxiaoshidaojishi;
	
	public UILabel mltext_buy;
	
	public UILabel mltext_bzghpm;
	
	public UILabel mltext_callboss;
	
	public UILabel mltext_ghbosslx;
	
	public UILabel mltext_gonghuiboss;
	
	public UILabel mltext_gonghuiboss1;
	
	public UILabel mltext_guwu;
	
	public UILabel mltext_guwu1;
	
	public UILabel mltext_guwuchixushijian;
	
	public UILabel mltext_jinrigerenpaiming;
	
	public UILabel mltext_jishajiangli;
	
	public UILabel mltext_jrgwyjsq;
	
	public UILabel mltext_kuaisutiaozhan;
	
	public UILabel mltext_lijizhaohuan;
	
	public UILabel mltext_mianfei;
	
	public UILabel mltext_paixing;
	
	public UILabel mltext_queren;
	
	public UILabel mltext_tiaozhan;
	
	public UILabel mltext_weijihuo;
	
	public UILabel mltext_wodezhenrong;
	
	public UILabel mltext_yijihuo;
	
	public UILabel mltext_zhandoujilu;
	
	public UILabel mltext_zhandoujilu1;
	
	public UILabel mltext_zhaohuan;
	
	public UILabel mltext_zhaohuanboss;
	
	public UILabel mltext_zhenrong;
	
	/// <summary>
	/// Panel and container objects; nothing in this class shows or hides them.
	/// </summary>
	public GameObject pgo_attacknotes_panel;
	
	public GameObject pgo_attacknotes_panel_hide;
	
	public GameObject pgo_callboss_panel;
	
	public GameObject pgo_encourage_panel;
	
	public GameObject pgo_encouraged;
	
	public GameObject pgo_encouragefinished;
	
	public GameObject pgo_notesgrid;
	
	public GameObject pgo_notesscrollview;
	
	public GameObject pgo_reward_panel;
	
	public GameObject pgo_rewardbox_grid;
	
	public GameObject pgo_scroll_view_rewardbox;
	
	public GameObject pgo_unencouraged;
	
	/// <summary>
	/// Slider and sprites, likewise untouched by this class.
	/// </summary>
	public UISlider slider_life;
	
	public UISprite sprite_bg;
	
	public UISprite sprite_bottom;
	
	/// <summary>
	/// Three chance sprites numbered 0 to 2, with no counting logic here.
	/// </summary>
	public UISprite sprite_chance_0;
	
	public UISprite sprite_chance_1;
	
	public UISprite sprite_chance_2;
	
	public UISprite sprite_match_times;
	
	public UISprite sprite_notebg;
	
	public UISprite sprite_treasurebox;
	
	/// <summary>
	/// Four hero widget references numbered 0 to 3.
	/// </summary>
	public GameObject widget_unionbosshero_0;
	
	public GameObject widget_unionbosshero_1;
	
	public GameObject widget_unionbosshero_2;
	
	public GameObject widget_unionbosshero_3;

	
    void Awake()
    {
        // Returns before any lookup when edStr.Inst is null, so every mltext label then keeps the
        // text it already has.
        if (edStr.Inst == null)
            return;
		
		// The if tests use UnityEngine.Object's bool conversion, which is false for an unassigned
		// or destroyed reference, so one missing label skips only its own assignment.
		if(mltext_bossxiaoshidaojishi)
		{
            // GetStr is called once per label in field order. Nothing iterates the fields, so a
            // new localized label needs its own field and its own block here.
            mltext_bossxiaoshidaojishi.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_BOSSXiaoShiDaoJiShi");
		}
		if(mltext_buy)
		{
            mltext_buy.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_buy");
		}
		if(mltext_bzghpm)
		{
            mltext_bzghpm.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_BZGHPM");
		}
		if(mltext_callboss)
		{
            mltext_callboss.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_callboss");
		}
		if(mltext_ghbosslx)
		{
            mltext_ghbosslx.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_GHBOSSLX");
		}
		if(mltext_gonghuiboss)
		{
            mltext_gonghuiboss.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_GongHuiBOSS");
		}
		// GongHuiBOSS and GongHuiBOSS1 are distinct keys, as are GuWu/GuWu1 and
		// ZhanDouJiLu/ZhanDouJiLu1, so each label of a pair is looked up separately.
		if(mltext_gonghuiboss1)
		{
            mltext_gonghuiboss1.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_GongHuiBOSS1");
		}
		if(mltext_guwu)
		{
            mltext_guwu.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_GuWu");
		}
		if(mltext_guwu1)
		{
            mltext_guwu1.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_GuWu1");
		}
		if(mltext_guwuchixushijian)
		{
            mltext_guwuchixushijian.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_guwuchixushijian");
		}
		if(mltext_jinrigerenpaiming)
		{
            mltext_jinrigerenpaiming.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_JinRiGeRenPaiMing");
		}
		if(mltext_jishajiangli)
		{
            mltext_jishajiangli.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_JiShaJiangLi");
		}
		if(mltext_jrgwyjsq)
		{
            mltext_jrgwyjsq.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_JRGWYJSQ");
		}
		if(mltext_kuaisutiaozhan)
		{
            mltext_kuaisutiaozhan.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_KuaiSuTiaoZhan");
		}
		if(mltext_lijizhaohuan)
		{
            mltext_lijizhaohuan.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_LiJiZhaoHuan");
		}
		if(mltext_mianfei)
		{
            mltext_mianfei.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_MianFei");
		}
		if(mltext_paixing)
		{
            mltext_paixing.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_PaiXing");
		}
		if(mltext_queren)
		{
            mltext_queren.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_QueRen");
		}
		if(mltext_tiaozhan)
		{
            mltext_tiaozhan.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_TiaoZhan");
		}
		if(mltext_weijihuo)
		{
            mltext_weijihuo.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_WeiJiHuo");
		}
		if(mltext_wodezhenrong)
		{
            mltext_wodezhenrong.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_WoDeZhenRong");
		}
		if(mltext_yijihuo)
		{
            mltext_yijihuo.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_YiJiHuo");
		}
		if(mltext_zhandoujilu)
		{
            mltext_zhandoujilu.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_ZhanDouJiLu");
		}
		if(mltext_zhandoujilu1)
		{
            mltext_zhandoujilu1.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_ZhanDouJiLu1");
		}
		if(mltext_zhaohuan)
		{
            mltext_zhaohuan.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_ZhaoHuan");
		}
		if(mltext_zhaohuanboss)
		{
            mltext_zhaohuanboss.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_ZhaoHuanboss");
		}
		if(mltext_zhenrong)
		{
            mltext_zhenrong.text = edStr.Inst.GetStr("Union_Boss_2d_mltext_ZhenRong");
		}
    }
		
	/// <summary>
	/// LinkUI has no body, so calling it changes nothing.
	/// </summary>
	public void LinkUI()
	{
	}

}
