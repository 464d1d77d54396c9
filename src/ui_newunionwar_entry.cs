/*
 * Binds the union war entry panel's NGUI colliders, labels, sprites and GameObjects through public
 * fields set in the Unity Inspector, and localizes its static captions when the component wakes.
 * Awake looks up one string per mltext_ label through edStr.Inst.GetStr and stores it in that
 * label's text. It first checks the lookup object, then checks each label reference.
 */
using UnityEngine;

public class ui_newunionwar_entry : MonoBehaviour
{
    public BoxCollider btn_chat;
    public BoxCollider btn_close_panel;
    public BoxCollider btn_closecallbosspanel;
    public BoxCollider btn_confirm_panel;
    public BoxCollider btn_enterbattle;
    public BoxCollider btn_realcallboss;
    public BoxCollider btn_rule;
    public BoxCollider btn_shownote;
    public BoxCollider btn_shownotes;
    public BoxCollider btn_treasurebox;
    public BoxCollider btn_unionwarrank;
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
    public UILabel label_callboss_lasttime;
    public UILabel label_cost_1000;
    public UILabel label_countdown;
    public UILabel label_effect_2;
    public UILabel label_effect1;
    public UILabel label_encourage_cost;
    public UILabel label_match_times;
    public UILabel label_oblivion;
    public UILabel label_ok;
    public UILabel label_recd_times;
    /// <summary>
    /// All 21 mltext_ labels are filled in Awake. The label_ fields above and the sprite and
    /// GameObject fields are not set anywhere in this class.
    /// </summary>
    public UILabel mltext_autologin;
    public UILabel mltext_bravely;
    public UILabel mltext_challenge_time;
    public UILabel mltext_ghbosslx;
    public UILabel mltext_gonghuiboss1;
    public UILabel mltext_gonghuizhan;
    public UILabel mltext_guwu;
    public UILabel mltext_guwuchixushijian;
    public UILabel mltext_jianli;
    public UILabel mltext_jinrigerenpaiming;
    public UILabel mltext_jinruzhanchang;
    public UILabel mltext_jishajiangli;
    public UILabel mltext_jrgwyjsq;
    public UILabel mltext_lijizhaohuan;
    public UILabel mltext_paixing;
    public UILabel mltext_queren;
    public UILabel mltext_weijihuo;
    public UILabel mltext_yijihuo;
    public UILabel mltext_zhandoujilu;
    public UILabel mltext_zhandoujilu1;
    public UILabel mltext_zhaohuanboss;
    public UISprite sprite_bg;
    public UISprite sprite_notebg;
    public UISprite sprite_chance_0;
    public UISprite sprite_chance_1;
    public UISprite sprite_chance_2;
    public UISprite sprite_gongxiandu;
    public UISprite sprite_hint1;
    public UISprite sprite_inform;
    
    /// <summary>
    /// Many field names repeat those of ui_newunionwar_battletower, but every key here starts with
    /// ui_newunionwar_entry_. The two panels therefore read separate keys and can show different
    /// text for labels with the same field name.
    /// </summary>
    void Awake()
    {
        // A null edStr.Inst makes Awake return before any label is touched, so every caption keeps
        // its existing text. Nothing in this class runs the lookups again later.
        if(edStr.Inst == null)
            return;
		// Each reference is tested on its own through UnityEngine.Object's bool conversion, so an
		// unassigned or destroyed label is skipped without throwing and the other labels are still
		// filled. For example, with only mltext_bravely unassigned, the other 20 labels still get
		// text.
		if (mltext_autologin)
			mltext_autologin.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_autologin");
		if (mltext_bravely)
			mltext_bravely.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_bravely");
		if (mltext_challenge_time)
			mltext_challenge_time.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_challenge_time");
		// Key suffix casing is not derived from the field name: mltext_gonghuiboss1 reads
		// _GongHuiBOSS1 and mltext_jrgwyjsq reads _JRGWYJSQ. New lines must copy the exact key.
		if (mltext_ghbosslx)
			mltext_ghbosslx.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_GHBOSSLX");
		if (mltext_gonghuiboss1)
			mltext_gonghuiboss1.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_GongHuiBOSS1");
		if (mltext_gonghuizhan)
			mltext_gonghuizhan.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_GongHuiZhan");
		if (mltext_guwu)
			mltext_guwu.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_GuWu");
		if (mltext_guwuchixushijian)
			mltext_guwuchixushijian.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_guwuchixushijian");
		if (mltext_jianli)
			mltext_jianli.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JianLi");
		if (mltext_jinrigerenpaiming)
			mltext_jinrigerenpaiming.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JinRiGeRenPaiMing");
		if (mltext_jinruzhanchang)
			mltext_jinruzhanchang.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JinRuZhanChang");
		if (mltext_jishajiangli)
			mltext_jishajiangli.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JiShaJiangLi");
		if (mltext_jrgwyjsq)
			mltext_jrgwyjsq.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_JRGWYJSQ");
		if (mltext_lijizhaohuan)
			mltext_lijizhaohuan.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_LiJiZhaoHuan");
		if (mltext_paixing)
			mltext_paixing.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_PaiXing");
		if (mltext_queren)
			mltext_queren.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_QueRen");
		if (mltext_weijihuo)
			mltext_weijihuo.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_WeiJiHuo");
		if (mltext_yijihuo)
			mltext_yijihuo.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_YiJiHuo");
		if (mltext_zhandoujilu)
			mltext_zhandoujilu.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_ZhanDouJiLu");
		if (mltext_zhandoujilu1)
			mltext_zhandoujilu1.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_ZhanDouJiLu1");
		if (mltext_zhaohuanboss)
			mltext_zhaohuanboss.text = edStr.Inst.GetStr("ui_newunionwar_entry_mltext_ZhaoHuanboss");
    }
    public void LinkUI()
    {
    }
}
