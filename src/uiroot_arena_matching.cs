/*
 * Holds the widget references of one large screen as public Inspector-assigned fields: click
 * colliders, effect and container objects, NGUI grids, labels, sprites, textures, a scroll view
 * and a wrap content. In Awake it writes localized text into the mltext labels from edStr.Inst,
 * one fixed key per label, and changes nothing else. The label_ fields, sprites and textures keep
 * their serialized content as far as this class goes. Unity saves these references by field name,
 * so renaming a field loses its assignment in the prefab or scene.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class uiroot_arena_matching : MonoBehaviour
{
    /// <summary>
    /// Box colliders stand for clickable areas here, since NGUI delivers clicks to objects with
    /// colliders; disabling a collider stops its clicks while leaving the visuals in place.
    /// </summary>
    public UnityEngine.BoxCollider btn_addlevel;

    public UnityEngine.BoxCollider btn_album;

    public UnityEngine.BoxCollider btn_allhero;

    public UnityEngine.BoxCollider btn_battle_reward;

    public UnityEngine.BoxCollider btn_buy_times;

    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_coin;

    public UnityEngine.BoxCollider btn_day;

    public UnityEngine.BoxCollider btn_home_back;

    public UnityEngine.BoxCollider btn_info_close;

    /// <summary>
    /// btn_invite1 to btn_invite3 form a numbered trio like btn_team_head1 to btn_team_head3 and
    /// the other 1-to-3 sets below; each is a separate field, so index-based code has to switch on
    /// the number.
    /// </summary>
    public UnityEngine.BoxCollider btn_invite1;

    public UnityEngine.BoxCollider btn_invite2;

    public UnityEngine.BoxCollider btn_invite3;

    public UnityEngine.BoxCollider btn_join;

    public UnityEngine.BoxCollider btn_leave_team;

    public UnityEngine.BoxCollider btn_magichero;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_match;

    public UnityEngine.BoxCollider btn_meathero;

    public UnityEngine.BoxCollider btn_mode_single;

    public UnityEngine.BoxCollider btn_mode_team;

    public UnityEngine.BoxCollider btn_modify;

    public UnityEngine.BoxCollider btn_physichero;

    public UnityEngine.BoxCollider btn_player_info;

    public UnityEngine.BoxCollider btn_rank_reward;

    public UnityEngine.BoxCollider btn_recall;

    public UnityEngine.BoxCollider btn_rewardbox;

    public UnityEngine.BoxCollider btn_selectback;

    public UnityEngine.BoxCollider btn_setcancel;

    public UnityEngine.BoxCollider btn_setok;

    public UnityEngine.BoxCollider btn_shop;

    public UnityEngine.BoxCollider btn_start_battle;

    public UnityEngine.BoxCollider btn_store;

    public UnityEngine.BoxCollider btn_sublevel;

    public UnityEngine.BoxCollider btn_summon;

    public UnityEngine.BoxCollider btn_supplyhero;

    public UnityEngine.BoxCollider btn_team_create;

    public UnityEngine.BoxCollider btn_team_head1;

    public UnityEngine.BoxCollider btn_team_head2;

    public UnityEngine.BoxCollider btn_team_head3;

    public UnityEngine.BoxCollider btn_team_refresh;

    public UnityEngine.BoxCollider btn_week;

    /// <summary>
    /// These three use the but_ prefix rather than btn_, so code or tooling that picks out fields
    /// by the btn_ prefix would miss them.
    /// </summary>
    public UnityEngine.BoxCollider but_back;

    public UnityEngine.BoxCollider but_canel;

    public UnityEngine.BoxCollider but_ok;

    /// <summary>
    /// The fx_ fields are plain GameObject references rather than widget components, so no widget
    /// property such as text or color is reachable through them without a GetComponent call.
    /// </summary>
    public UnityEngine.GameObject fx_huodong_square1;

    public UnityEngine.GameObject fx_label_power;

    public UnityEngine.GameObject fx_self3;

    public UnityEngine.GameObject fx_ui_shua;

    /// <summary>
    /// The pgo_ entries are held as GameObjects; activating or deactivating one also switches every
    /// child under it in the hierarchy.
    /// </summary>
    public UnityEngine.GameObject pgo_battle_mode;

    public UnityEngine.GameObject pgo_battlereward_item;

    public UnityEngine.GameObject pgo_battlerewardlist;

    public UnityEngine.GameObject pgo_disable_panel;

    public UnityEngine.GameObject pgo_encouraged;

    public UnityEngine.GameObject pgo_encouragefinished;

    public UnityEngine.GameObject pgo_every_day_scroll_grid;

    public UnityEngine.GameObject pgo_every_week_scroll_grid;

    public UnityEngine.GameObject pgo_hero_item;

    public UnityEngine.GameObject pgo_hero_select;

    public UnityEngine.GameObject pgo_home_limit;

    public UnityEngine.GameObject pgo_info;

    public UnityEngine.GameObject pgo_opponent_info;

    public UnityEngine.GameObject pgo_pivot3d;

    public UnityEngine.GameObject pgo_player_home;

    /// <summary>
    /// pgo_player1 to pgo_player3 share their numbering with label_wait_player1 to
    /// label_wait_player3 and texture_team_icon1 to texture_team_icon3.
    /// </summary>
    public UnityEngine.GameObject pgo_player1;

    public UnityEngine.GameObject pgo_player2;

    public UnityEngine.GameObject pgo_player3;

    public UnityEngine.GameObject pgo_rewardranklist;

    public UnityEngine.GameObject pgo_team_home;

    public UnityEngine.GameObject pgo_unencouraged;

    /// <summary>
    /// widget_freehero_0 to widget_freehero_5 count from zero, six in all, while
    /// widget_realrankrewarditem_1 to widget_realrankrewarditem_5 below count from one; code that
    /// builds either name from a loop index has to use the matching base.
    /// </summary>
    public UnityEngine.GameObject widget_freehero_0;

    public UnityEngine.GameObject widget_freehero_1;

    public UnityEngine.GameObject widget_freehero_2;

    public UnityEngine.GameObject widget_freehero_3;

    public UnityEngine.GameObject widget_freehero_4;

    public UnityEngine.GameObject widget_freehero_5;

    public UnityEngine.GameObject widget_realrankrewarditem_1;

    public UnityEngine.GameObject widget_realrankrewarditem_2;

    public UnityEngine.GameObject widget_realrankrewarditem_3;

    public UnityEngine.GameObject widget_realrankrewarditem_4;

    public UnityEngine.GameObject widget_realrankrewarditem_5;

    /// <summary>
    /// UIGrid arranges its children in rows or columns when repositioned, so children added at run
    /// time need a Reposition call before the layout updates.
    /// </summary>
    public UIGrid grid_battle_reward;

    public UIGrid grid_select;

    public UIGrid grid_team;

    /// <summary>
    /// The label_ fields are not written anywhere in this class; their text is whatever was
    /// serialized until something else changes it.
    /// </summary>
    public UILabel label_allhero;

    public UILabel label_arenamsg_countdown;

    public UILabel label_battle_jiangli;

    public UILabel label_battle_reward;

    public UILabel label_countdown;

    public UILabel label_cursegval;

    public UILabel label_dan;

    public UILabel label_degree_level;

    public UILabel label_effect_2;

    public UILabel label_effect1;

    public UILabel label_floor;

    public UILabel label_get;

    public UILabel label_home_condition;

    public UILabel label_home_limit;

    public UILabel label_home_title;

    public UILabel label_info_title;

    public UILabel label_jj_paimin;

    public UILabel label_join;

    public UILabel label_join_level_limit;

    public UILabel label_leave_team;

    public UILabel label_level_between;

    public UILabel label_magichero;

    public UILabel label_match;

    public UILabel label_match_times;

    public UILabel label_match_times_title;

    public UILabel label_matchexp;

    public UILabel label_mc;

    public UILabel label_meathero;

    public UILabel label_mode_single;

    public UILabel label_mode_team;

    public UILabel label_needtimes;

    public UILabel label_next_level_num;

    public UILabel label_next_level_score;

    public UILabel label_notice;

    public UILabel label_now_degree;

    public UILabel label_now_score;

    public UILabel label_now_score_num;

    public UILabel label_ok;

    public UILabel label_on;

    public UILabel label_opponent_name;

    public UILabel label_opponent_rank;

    public UILabel label_para_refresh_cost;

    public UILabel label_physichero;

    public UILabel label_pk_lefttime;

    public UILabel label_player_home_title;

    public UILabel label_prefix;

    public UILabel label_rank_reward;

    public UILabel label_require_level;

    public UILabel label_select_team_hero;

    public UILabel label_setcancel;

    public UILabel label_setok;

    public UILabel label_shangzhen;

    public UILabel label_shangzhen2;

    public UILabel label_start_battle;

    public UILabel label_supplyhero;

    public UILabel label_team_battle_time;

    public UILabel label_team_create;

    /// <summary>
    /// The team level, team name and texture_team_icon sets each run from 1 to 3, in step with
    /// btn_team_head1 to btn_team_head3.
    /// </summary>
    public UILabel label_team_level1;

    public UILabel label_team_level2;

    public UILabel label_team_level3;

    public UILabel label_team_name1;

    public UILabel label_team_name2;

    public UILabel label_team_name3;

    public UILabel label_team_refresh;

    public UILabel label_team_type;

    public UILabel label_tibu;

    public UILabel label_time;

    public UILabel label_username;

    public UILabel label_username1;

    public UILabel label_vectornum;

    public UILabel label_vectortext;

    public UILabel label_vectortitle;

    public UILabel label_wait_player1;

    public UILabel label_wait_player2;

    public UILabel label_wait_player3;

    /// <summary>
    /// Only these mltext_ labels are written in Awake; adding a new one here has no effect on its
    /// text until a matching guarded write is added there.
    /// </summary>
    public UILabel mltext_dangqianduanwei;

    public UILabel mltext_day;

    public UILabel mltext_day1;

    public UILabel mltext_duihuanjiangli;

    public UILabel mltext_intime;

    public UILabel mltext_intime1;

    public UILabel mltext_jinrimianfei;

    public UILabel mltext_jyxzwlhj;

    public UILabel mltext_shangdian;

    public UILabel mltext_shishiduizhan;

    public UILabel mltext_shishiduizhan1;

    public UILabel mltext_shuaxin;

    public UILabel mltext_tiantisai;

    public UILabel mltext_tujian;

    public UILabel mltext_week;

    public UILabel mltext_week1;

    public UILabel mltext_wodeduanwei;

    public UILabel mltext_yijihuo;

    public UILabel mltext_zhenrong;

    public UIScrollView scrollview_team;

    /// <summary>
    /// Sprites and textures are kept as references only; no sprite name or texture asset is set in
    /// this class.
    /// </summary>
    public UISprite sprite_1;

    public UISprite sprite_bg;

    public UISprite sprite_bg_single;

    public UISprite sprite_bg_team;

    public UISprite sprite_image;

    public UISprite sprite_leave_bg;

    public UISprite sprite_noticebg;

    public UISprite sprite_start_bg;

    public UISprite sprite_wait;

    public UITexture texture_image;

    public UITexture texture_team_icon1;

    public UITexture texture_team_icon2;

    public UITexture texture_team_icon3;

    /// <summary>
    /// UIWrapContent reuses a fixed set of child items while its scroll view moves, so item widgets
    /// are repositioned and refilled rather than created per entry.
    /// </summary>
    public UIWrapContent wrap_rewardlist_item;

    /// <summary>
    /// Unity calls Awake once per instance, before Start, so by the first frame every assigned
    /// mltext label already carries its string, provided edStr.Inst existed at that point.
    /// </summary>
    private void Awake()
    {
        // The singleton is tested once for all the labels below; when it is null the whole block
        // is skipped and no label text changes.
        if (edStr.Inst != null)
        {
            // Each write is guarded by Unity's object truth test, so a field left unassigned or
            // already destroyed is passed over without an exception.
            if (this.mltext_dangqianduanwei)
            {
                this.mltext_dangqianduanwei.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_DangQianDuanWei");
            }
            if (this.mltext_day)
            {
                // Keys are literal strings with their own capitalization, here "day" in lowercase
                // next to "DangQianDuanWei", so renaming the field leaves the key, and the text it
                // fetches, unchanged.
                this.mltext_day.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_day");
            }
            if (this.mltext_day1)
            {
                // The numbered twin gets a separate key ending in "1", so mltext_day and
                // mltext_day1 can show different strings; the same holds for the intime,
                // ShiShiDuiZhan and week pairs.
                this.mltext_day1.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_day1");
            }
            if (this.mltext_duihuanjiangli)
            {
                this.mltext_duihuanjiangli.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_DuiHuanJiangLi");
            }
            if (this.mltext_intime)
            {
                this.mltext_intime.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_intime");
            }
            if (this.mltext_intime1)
            {
                this.mltext_intime1.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_intime1");
            }
            if (this.mltext_jinrimianfei)
            {
                this.mltext_jinrimianfei.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_JinRiMianFei");
            }
            if (this.mltext_jyxzwlhj)
            {
                // The key suffix "JYXZWLHJ" is written in capitals while the field name is
                // lowercase; the lookup uses the key exactly as written, not the field name.
                this.mltext_jyxzwlhj.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_JYXZWLHJ");
            }
            if (this.mltext_shangdian)
            {
                this.mltext_shangdian.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_ShangDian");
            }
            if (this.mltext_shishiduizhan)
            {
                this.mltext_shishiduizhan.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_ShiShiDuiZhan");
            }
            if (this.mltext_shishiduizhan1)
            {
                this.mltext_shishiduizhan1.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_ShiShiDuiZhan1");
            }
            if (this.mltext_shuaxin)
            {
                this.mltext_shuaxin.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_ShuaXin");
            }
            if (this.mltext_tiantisai)
            {
                this.mltext_tiantisai.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_TianTiSai");
            }
            if (this.mltext_tujian)
            {
                this.mltext_tujian.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_TuJian");
            }
            if (this.mltext_week)
            {
                this.mltext_week.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_week");
            }
            if (this.mltext_week1)
            {
                this.mltext_week1.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_week1");
            }
            if (this.mltext_wodeduanwei)
            {
                this.mltext_wodeduanwei.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_WoDeDuanWei");
            }
            if (this.mltext_yijihuo)
            {
                this.mltext_yijihuo.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_YiJiHuo");
            }
            if (this.mltext_zhenrong)
            {
                // The writes are independent of one another, so their order does not matter, and a
                // missing label never stops the ones after it.
                this.mltext_zhenrong.text = edStr.Inst.GetStr("uiroot_arena_matching_mltext_ZhenRong");
            }
        }
    }

    public void LinkUI()
    {
    }

}
