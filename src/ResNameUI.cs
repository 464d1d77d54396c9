/*
 * Holds the string names of UI screens, widgets, battle pop-ups, shaders and images as constants,
 * so code can name a member instead of repeating a literal. Every member is a public string
 * constant inside one region. There are no methods, no instance fields and no shared state, so no
 * call order matters. Many values carry a slash-separated prefix such as "ui_new/",
 * "ui_newunionwar/", "ui_heroes/", "battle/" or "ui_crusade/", while others are bare names. C#
 * copies const values into the code that uses them when it compiles, so any assembly that
 * references a constant must be rebuilt to see a changed value.
 */
using UnityEngine;

/// <summary>
/// Inherits from ScriptableObject but declares only const fields. Consts are static, so callers
/// read them as ResNameUI.Name without loading or creating an instance. No instance of this class
/// holds any data of its own.
/// </summary>
public class ResNameUI : ScriptableObject
{
    #region - resource constants
    /// <summary>
    /// Shader constants
    /// </summary>
    public const string UnlitBlack = "Unlit/Transparent Black";
    /// <summary>
    /// These two values are the only ones here that contain spaces, and they are the only ones that
    /// differ only in their final word. The part before the slash is shared, so editing one of the
    /// two does not change the other.
    /// </summary>
    public const string UnlitColored = "Unlit/Transparent Colored";

    /// <summary>
    /// UI Scene constants
    /// </summary>
    public const string ui_root = "ui_new/ui_root";
    /// <summary>
    /// Every scene constant from here to the arena entries puts "ui_new/" before a name that
    /// repeats the constant's own name. Renaming a constant leaves its value unchanged, and
    /// changing a value does not rename the constant, so the two have to be edited separately.
    /// </summary>
    public const string ui_scene_start_up = "ui_new/ui_scene_startup";
    public const string ui_scene_select_hero = "ui_new/ui_scene_select_hero";
    public const string ui_scene_main_3d = "ui_new/ui_scene_main_3d";
    public const string ui_scene_main_menu = "ui_new/ui_scene_main_menu";
    public const string ui_scene_level_select = "ui_new/ui_scene_level_select";
    public const string ui_scene_stage_select = "ui_new/ui_scene_stage_select";
    public const string ui_scene_mystic_store = "ui_new/ui_scene_mystic_store";
    public const string ui_scene_calling = "ui_new/ui_scene_calling";
    public const string ui_scene_backpack = "ui_new/ui_scene_backpack";
    public const string ui_scene_equip = "ui_new/ui_scene_equip";
    public const string ui_scene_team = "ui_new/ui_scene_team";
    public const string ui_scene_team_3d = "ui_new/ui_scene_team_3d";
    public const string ui_scene_hero = "ui_new/ui_scene_hero";
    public const string ui_scene_hero_3d = "ui_new/ui_scene_hero_3d";

    /// <summary>
    /// The three player-hero values differ only in the digit after "playerhero". The first has no
    /// digit, the second has 2 and the third has 3, so the numbering does not start at 1.
    /// </summary>
    public const string ui_scene_playerhero_3d  = "ui_new/ui_scene_playerhero_3d";
    public const string ui_scene_playerhero2_3d = "ui_new/ui_scene_playerhero2_3d";
    public const string ui_scene_playerhero3_3d = "ui_new/ui_scene_playerhero3_3d";

    public const string ui_scene_targethero_3d = "ui_new/ui_scene_targethero_3d";
    public const string ui_scene_select_hero_3d = "ui_new/ui_scene_select_hero_3d";

    public const string ui_scene_pray = "ui_new/ui_scene_pray";
    public const string ui_scene_arena_pvp = "ui_new/ui_scene_arena_pvp";
    public const string ui_widget_pvp_mode = "ui_new/ui_widget_pvp_mode";

    public const string ui_scene_constellation_collection = "ui_new/ui_scene_constellation_collection";
    public const string ui_scene_constellation_page = "ui_new/ui_scene_constellation_page";
    public const string ui_scene_get_card = "ui_new/ui_scene_get_card";
    public const string ui_scene_get_card_3d = "ui_new/ui_scene_get_card_3d";

    public const string ui_scene_train = "ui_new/ui_scene_train";

    public const string ui_scene_battleprepare = "ui_new/ui_scene_battleprepare";

    public const string ui_panel_marquee = "ui_new/ui_panel_marquee";
    /// <summary>
    /// The value keeps "Notice" with a capital N while the constant name is all lower case.
    /// Matching on the value means using the exact mixed-case string, not the constant's spelling.
    /// </summary>
    public const string ui_panel_lawchaosnotice = "ui_new/ui_panel_lawchaosNotice";

    public const string ui_widget_topbar_1 = "ui_new/ui_widget_topbar1";
    public const string ui_widget_topbar_base    = "ui_new/ui_widget_topbar_base";
    public const string ui_widget_warning_box    = "ui_new/ui_widget_warning_box";
    public const string ui_widget_warning_box2   = "ui_new/ui_widget_warning_box2";
    public const string ui_widget_buy_stamina_box = "ui_new/ui_widget_buy_stamina_box";
    /// <summary>
    /// Unlike the other warning boxes around it, this value sits under "ui_newunionwar/" rather
    /// than "ui_new/". A text search limited to one prefix will miss it.
    /// </summary>
    public const string ui_widget_warning_box_checked = "ui_newunionwar/ui_widget_warning_box_checked";
    public const string ui_widget_maintenance_box = "ui_new/ui_widget_maintenance_box";
	
    public const string ui_funds                 = "ui_new/ui_funds";
    public const string ui_widget_huodong        = "ui_new/ui_widget_huodong";
    public const string ui_widget_award          = "ui_new/ui_widget_award";
    public const string ui_widget_mail           = "ui_new/ui_widget_mail";
    public const string ui_widget_mailbox_mail   = "ui_new/ui_widget_mailbox_mail";
    public const string ui_widget_mission        = "ui_new/ui_widget_mission";
    public const string ui_widget_first_recharge = "ui_new/ui_widget_first_recharge";
    public const string ui_widget_gift           = "ui_new/ui_widget_gift";
    public const string ui_widget_gift2          = "ui_new/ui_widget_gift2"; //分享礼包
    public const string ui_widget_userinfo_base   = "ui_new/ui_widget_userinfo_base";
    public const string ui_widget_userinfo_name   = "ui_new/ui_widget_userinfo_name";
    public const string ui_widget_binding         = "ui_new/ui_widget_binding";
    public const string ui_widget_userinfo_icon   = "ui_new/ui_widget_userinfo_icon";
    public const string ui_widget_system          = "ui_new/ui_widget_system";
    public const string ui_widget_title           = "ui_new/ui_widget_title";

    public const string ui_widget_world_map       = "ui_new/ui_widget_world_map";
    public const string ui_widget_adventure       = "ui_new/ui_widget_adventure";

    public const string ui_widget_events_story            = "ui_new/ui_widget_events_story";
    public const string ui_widget_alchemy         = "ui_new/ui_widget_alchemy";
    public const string ui_widget_recharge        = "ui_new/ui_widget_recharge";
    public const string ui_widget_wealth          = "ui_new/ui_widget_wealth"; // 财富界面
    public const string ui_widget_stage_info      = "ui_new/ui_widget_stage_info";
    public const string ui_widget_shop            = "ui_new/ui_widget_shop";
    public const string ui_widget_sweep_choice    = "ui_new/ui_widget_sweep_choice";
    public const string ui_widget_sweep_result    = "ui_new/ui_widget_sweep_result";
    public const string ui_equip_combine_result   = "ui_new/ui_equip_combine_result";
    /// <summary>
    /// This value has no folder prefix even though most of its neighbours start with "ui_new/". The
    /// same holds for ui_mine_battle and ui_realtime_degree_change below.
    /// </summary>
    public const string ui_union_academy = "ui_union_academy";
    /// <summary>
    /// The value spells "DanList" with capitals, unlike the lower-case constant name, so the
    /// constant name cannot be used to rebuild the string.
    /// </summary>
    public const string ui_score_danlist = "ui_new/ui_score_DanList";
    public const string ui_mine_battle = "ui_mine_battle";
    public const string ui_battle_line_formation  = "ui_new/ui_battle_line_formation";
    public const string ui_battle_line_upgrade    = "ui_new/ui_battle_line_upgrade";
    public const string ui_attribute_pop_tip      = "ui_new/ui_attribute_pop_tip";
    public const string ui_realtime_degree_change = "ui_realtime_degree_change";
    public const string ui_widget_adventure_menu    = "ui_new/ui_widget_adventure_menu";
    public const string ui_widget_adventure_battle_menu = "ui_new/ui_widget_adventure_battle_menu";
    public const string ui_widget_chara_menu        = "ui_new/ui_widget_chara_menu";
    public const string ui_widget_battle_menu       = "ui_new/ui_widget_battle_menu";

    public const string ui_data_migration = "ui_new/ui_data_migration";

    //联盟养成
    public const string ui_newunionwar_entry  = "ui_newunionwar/ui_newunionwar_entry";
    /// <summary>
    /// Each union-war entry here shares the "ui_newunionwar/" prefix. BattleTower and BattleMarch
    /// further down keep capital letters in both the name and the value.
    /// </summary>
    public const string ui_newunionwar_entry_rank = "ui_newunionwar/ui_newunionwar_entry_rank";
    public const string ui_newunionwar_entry_reward = "ui_newunionwar/ui_newunionwar_entry_reward";
    public const string ui_newunionwar_battlefield = "ui_newunionwar/ui_newunionwar_battlefield";
    public const string ui_newunionwar_widgets_ranklist = "ui_newunionwar/ui_newunionwar_widgets_ranklist";
    public const string ui_newunionwar_widgets_reward = "ui_newunionwar/ui_newunionwar_widgets_reward";
    public const string ui_newunionwar_BattleTower = "ui_newunionwar/ui_newunionwar_BattleTower";
    public const string ui_newunionwar_BattleMarch = "ui_newunionwar/ui_newunionwar_BattleMarch";

    public const string ui_widget_newunionwar_battleranklist = "ui_newunionwar/ui_widget_newunionwar_battleranklist";

    public const string ui_scene_arena_shop = "ui_new/ui_scene_arena_shop";

    /// <summary>
    /// These constant names begin with ui_widget_ and often include "hero", but their values are
    /// short names under "ui_heroes/" that drop those parts. For example,
    /// ui_widget_hero_ui_info_box holds "ui_heroes/info_box", so the value cannot be derived from
    /// the name.
    /// </summary>
    public const string ui_widget_equip_box_skin = "ui_heroes/equip_box_skin";
    public const string ui_widget_hero_equip_info_popbox = "ui_heroes/equip_info_popbox";
    public const string ui_widget_hero_equip_list = "ui_heroes/equip_list";
    public const string ui_widget_hero_skin_popbox = "ui_heroes/equip_skin_popbox";
    public const string ui_widget_hero_ui_info_box = "ui_heroes/info_box";
    public const string ui_widget_panel_rune = "ui_heroes/panel_rune";
    public const string ui_widget_hero_property_box = "ui_heroes/property_box";
    public const string ui_widget_skill_box = "ui_heroes/skill_box";
    public const string ui_widget_hero_source_popbox = "ui_heroes/source_popbox";
    public const string ui_widget_upgrade_box = "ui_heroes/upgrade_box";
    public const string ui_widget_equip_goto = "ui_heroes/equipupgrade_goto";
    public const string ui_widget_equip_relation = "ui_heroes/equip_relation";
    public const string ui_widget_goods_list = "ui_heroes/goods_list";
    public const string ui_widget_goods_upgrade_list = "ui_heroes/goods_upgrade_list";

    /// <summary>
    /// The calling tabs come as 2d/3d pairs for heroes and free draws, but equip and goods have a
    /// single value each. Adding a 3d variant for those means adding a new constant.
    /// </summary>
    public const string ui_widget_calling_tab_hero_2d  = "ui_new/ui_widget_calling_tab_hero_2d";
    public const string ui_widget_calling_tab_hero_3d  = "ui_new/ui_widget_calling_tab_hero_3d";
    public const string ui_widget_calling_tab_equip	= "ui_new/ui_widget_calling_tab_equip";
    public const string ui_widget_calling_tab_goods    = "ui_new/ui_widget_calling_tab_goods";
    public const string ui_widget_calling_tab_free_2d  = "ui_new/ui_widget_calling_tab_free_2d";
    public const string ui_widget_calling_tab_free_3d  = "ui_new/ui_widget_calling_tab_free_3d";

    public const string uiroot_splash_screen      = "uiroot_splash_screen";

    public const string uiroot_switch = "uiroot_switch";
	
    /// <summary>
    /// root
    /// </summary>
    public const string login        = "panel_login";
    /// <summary>
    /// The names in this root group are short camel-case words, while the values add a prefix such
    /// as "panel_" or "root_". For example, login holds "panel_login" and warningBox holds
    /// "root_warningbox".
    /// </summary>
    public const string enterGame    = "panel_entergame";
    public const string serverAll    = "panel_serverall";
    public const string binding      = "panel_binding";
    public const string signup       = "panel_singup";
    public const string panel_download = "panel_download";
    public const string panel_chat   = "panel_chat";
    public const string panel_chat_new = "panel_chat_new";
    public const string warningBox   = "root_warningbox";
    public const string warningboxUserSet = "root_warningbox_UserSet";
    public const string networkWaiting = "root_networkwaitingbox";
    public const string panel_player_info = "panel_player_info";
    public const string playerequip_tips = "playerequip_tips";

    public const string uipanel_star_up    = "uipanel_star_up";
    public const string uipanel_star_up_3d = "uipanel_star_up_3d";
    /// <summary>
    /// battle
    /// </summary>
    public const string battle3d = "battle/root_battle3d";
    public const string battle = "root_battle_new02";
    public const string uistatus_countdown = "uistatus_countdown";
    public const string lifeEnemy = "battle/progress_life_enemy";
    public const string lifeNeutralEnemy = "battle/progress_life_neutral";
    public const string lifeSelf = "battle/progress_life";
    public const string pvp_3v3_name_self  = "battle/pvp_3v3_name_self";
    public const string pvp_3v3_name_enemy = "battle/pvp_3v3_name_enemy";
    public const string battle_player_tag  = "battle_player_tag";

    public const string drop_item = "battle/drop_item";
    public const string uiroot_win_pve_2d = "uiroot_win_pve_2d";
    public const string uiroot_win_pve_3d = "uiroot_win_pve_3d";
    public const string uiroot_win_pve_pvp = "uiroot_win_pve_pvp";
    public const string uiroot_win_goldrush = "uiroot_win_goldrush";
    public const string uiroot_win_devil01 = "uiroot_win_devil01";
    public const string battleFail         = "battle_fail";
    public const string pauseBox           = "root_warningbox_Pause";
    public const string playerLevelUpBox   = "root_warningbox_PlayerLevelUp";
    public const string squMask    = "SquareMask";
    public const string speSquMask = "SpeSquMask";
    public const string rewardItem = "RewardItem";
    public const string dialogForGuide = "dialog_guide";
    public const string dialogForGuide2 = "dialog_guide2";

    public const string uistatus_start = "uistatus_start";
    public const string uistatus_win   = "uistatus_win";
    public const string uistatus_lose  = "uistatus_lose";
    public const string uistatus_zdks  = "uistatus_zdks";
    public const string uistatus_zdsl  = "uistatus_zdsl";
    public const string uistatus_zdsb  = "uistatus_zdsb";
    // challenge win
    public const string uistatus_challenge_win = "uistatus_challenge_win";
    // time out
    public const string uistatus_timeout = "uistatus_timeout";
    // wave
    public const string uistatus_wave      = "uistatus_wave";
    public const string uistatus_number_cure  = "uistatus_number_cure";
    /// <summary>
    /// From here the number pop-up values do not echo their constant names. uistatus_number_damage
    /// holds "shuzi_enemy" and uistatus_number_hit holds "shuzi_hero", so a search for the constant
    /// name will not find the string.
    /// </summary>
    public const string uistatus_number_damage="shuzi_enemy";
    public const string uistatus_number_hit="shuzi_hero";
    public const string uistatus_number_baoji="shuzi_baoji";
    public const string uistatus_sb = "uistatus_sb";
    // miss
    public const string uistatus_miss = "uistatus_miss";
    public const string uistatus_gedang = "uistatus_gedang";

    public const string uistatus_ah = "uistatus_ah";

    public const string ui_battle_dialog = "ui_battle_dialog";

    public const string uistatus_transmit = "uistatus_transmit";
    public const string uistatus_crit = "uistatus_crit";
    public const string uistatus_phyharmzero = "uistatus_phyharmzero";
    public const string uistatus_spellharmzero = "uistatus_spellharmzero";
    public const string uistatus_change = "uistatus_change";
    public const string uistatus_mianyi = "uistatus_mianyi";
    public const string uistatus_xishou = "uistatus_xishou";
    public const string dialog_text      = "dialog_text";

    public const string dialog_model_2d = "dialog_model_2d";
    public const string dialog_model_3d = "dialog_model_3d";

    public const string ui_magicbox_reward = "ui_magicbox_reward";
	
    public const string ui_union_topbar = "ui_new/ui_union_topbar";
	
    public const string ui_global_notice = "ui_global_notice";

    /// <summary>
    /// The trailing 2 lives only in the constant name. The value reads "uiroot_train_new_upgrade"
    /// and carries no digit.
    /// </summary>
    public const string uiroot_train_upgrade2  = "uiroot_train_new_upgrade";

    public const string ui_stageSelect_boxRewardGet = "ui_stageSelect_boxRewardGet";
    public const string ui_boxRewardShow = "ui_boxRewardShow";
    // loading界面
    public const string uiroot_loadingUI_cloud = "uiroot_loadingUI_cloud";

    /// <summary>
    /// The value shares no part with the constant name, so the only link between them is this line.
    /// </summary>
    public const string model_stageArrow        = "zhixiang";

    public const string uiroot_arena_matching = "uiroot_arena_matching";
    public const string uiroot_jinbi_2d       = "uiroot_jinbi_2d";
    //联盟试炼
    public const string union_boss_3d = "ui_new/union_boss_3d";
    public const string ui_union_boss_rank = "ui_union_boss_rank";
    /// <summary>
    /// The three rate values follow one pattern, "uistatus_" followed by the multiplier and
    /// "times". The constant names end in the same numbers: 2, 3 and 5.
    /// </summary>
    public const string ui_union_boss_rate2 = "uistatus_2times";
    public const string ui_union_boss_rate3 = "uistatus_3times";
    public const string ui_union_boss_rate5 = "uistatus_5times";
    public const string uiroot_battle_analyzing = "uiroot_battle_analyzing";
    public const string ui_arena_shop_item = "ui_arena_shop_item";
    //Pvp
    public const string panel_arena_rank = "panel_arena_rank";
    /// <summary>
    /// The value begins with a capital P, as does the constant name. ui_arrow, ui_arrowpoint and
    /// ui_screenTouch below also hold capitalised values.
    /// </summary>
    public const string Panel_rankitem = "Panel_rankitem";
    public const string ui_skill = "ui_skill";
    public const string ui_skip_skill_closeup = "ui_skip_skill_closeup";

    //boss调查
    public const string ui_boss_finish = "ui_new/boss_finish";

    //PVP升级界面
    public const string ui_pvp_rank_up = "ui_new/ui_PVP_rank_up";

    //奖励列表
    public const string ui_rewardShow = "ui_rewardShow";
    public const string ui_arrow = "Arrow";
    public const string ui_RewardMissionIcon = "RewardMissionIcon";

    public const string ui_arrowpoint = "ArrowPoint";
    public const string ui_screenTouch = "ScreenTouch";

    public const string ui_floatTextBox = "ui_floatTextBox";
    public const string ui_rankinglist = "RankList";

    public const string ui_friend = "ui_friend";
    public const string ui_itemInfoTipBox = "ui_itemInfoTipBox";

    public const string uiroot_crusade = "ui_crusade/uiroot_crusade";
    /// <summary>
    /// Unlike the UI entries around it, this value follows a different naming pattern and has no
    /// "ui" part. It pairs with uiroot_crusade only by its place in the list.
    /// </summary>
    public const string scene_crusade = "batmap18_1";

    public const string ui_icons = "ui_icons";
    public const string uiroot_skill_upgrade = "uiroot_skill_upgrade";
    public const string ui_starupShow = "ui_new/ui_starupShow";
    public const string ui_transferShow = "ui_new/ui_transferShow";

    //矿山战报
    public const string ui_minewar_ranklist = "ui_minewar_ranklist";
    public const string ui_robstar_ranklist = "ui_robstar_ranklist";

    public const string ui_vip_shop = "ui_new/ui_vip_shop";

    public const string CardItem_chuangguan = "CardItem_chuangguan";

    public const string loading1 = "loading1";
    /// <summary>
    /// The two values differ only in the trailing 0, so they are separate strings even though one's
    /// name contains the other.
    /// </summary>
    public const string loadinguiwhite = "loadinguiwhite";
    public const string loadinguiwhite0 = "loadinguiwhite0";

    public const string panel_friend_info = "panel_friend_info";
    public const string uiroot_joystick = "uiroot_joystick";

    /// <summary>
    /// The two camera values differ only in their final digit. There is no UI_camera_black1
    /// constant in this class.
    /// </summary>
    public const string UI_camera_black2 = "UI_camera_black2";
    public const string UI_camera_black3 = "UI_camera_black3";

    public const string ui_mbox_msg = "ui_mbox_msg";

    /// <summary>
    /// These constants put "ui_new_" at the front of the name to mirror the "ui_new/" prefix in the
    /// value. Each has a counterpart without "_3d" above, except the calling one, whose 2d form is
    /// ui_scene_calling.
    /// </summary>
    public const string ui_new_ui_scene_arena_pvp_3d = "ui_new/ui_scene_arena_pvp_3d";
    public const string ui_new_ui_scene_battleprepare_3d = "ui_new/ui_scene_battleprepare_3d";
    public const string ui_new_ui_scene_constellation_page_3d = "ui_new/ui_scene_constellation_page_3d";
    public const string ui_new_ui_arena_matching_3d = "ui_new/ui_arena_matching_3d";
    public const string ui_new_ui_scene_calling_3d = "ui_new/ui_scene_calling_3d";
    public const string zhaomu_level1 = "zhaomu_level1";
	
    /// <summary>
    /// This value and uiroot_arena_matching differ only by the "ui_new/" prefix. They are two
    /// distinct strings, so code that uses one does not reach the other.
    /// </summary>
    public const string ui_new_uiroot_arena_matching = "ui_new/uiroot_arena_matching";
    /// <summary>
    /// FB_1 to FB_6 form a base set of six. The "_tw" and "_en" blocks below repeat the same six
    /// numbers with a suffix added, so a number present in one block has a partner in each of the
    /// others.
    /// </summary>
    public const string FB_1 = "FB_1";
    public const string FB_2 = "FB_2";
    public const string FB_3 = "FB_3";
    public const string FB_4 = "FB_4";
    public const string FB_5 = "FB_5";
    public const string FB_6 = "FB_6";

    //处理文字霸屏的图片资源
    public const string FB_1_tw = "FB_1_tw";
    public const string FB_2_tw = "FB_2_tw";
    public const string FB_3_tw = "FB_3_tw";
    public const string FB_4_tw = "FB_4_tw";
    public const string FB_5_tw = "FB_5_tw";
    public const string FB_6_tw = "FB_6_tw";

    /// <summary>
    /// The "_en" block mirrors the "_tw" block entry for entry. For example, FB_3 has FB_3_tw and
    /// FB_3_en, each holding a value identical to its own constant name.
    /// </summary>
    public const string FB_1_en = "FB_1_en";
    public const string FB_2_en = "FB_2_en";
    public const string FB_3_en = "FB_3_en";
    public const string FB_4_en = "FB_4_en";
    public const string FB_5_en = "FB_5_en";
    public const string FB_6_en = "FB_6_en";

    //卡牌框图片资源
    public const string card_bg_img = "bg_";

    //装备框图片资源
    public const string equip_kuang_img = "bg_";
    //抽将
    public const string OpenShowBoss = "openshow_boss/Openshow_hero2290";

    //全屏广告
    public const string ui_widget_ad = "ui_new/ui_widget_ad";
    #endregion
}
