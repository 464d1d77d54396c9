/*
 * Holds references for the tower screen's buttons, panels, labels, sprites and textures, and on
 * Awake localizes its fixed labels and swaps seven images inside the clear panel by language. When
 * edStr.Inst is null Awake returns at once, skipping both labels and textures. Labels are set only
 * when assigned, while the seven texture fields are re-read from child paths under this transform,
 * replacing inspector values. Each texture follows one rule: ja and sc keep the existing image, en
 * loads an _en asset, and any other language loads the base asset.
 */
using UnityEngine;
public class ui_tower_2d : MonoBehaviour
{
    /// <summary>
    /// Public fields are filled through Unity serialization; only the mltext_ labels and the last
    /// seven textures are written by this class.
    /// </summary>
    public BoxCollider btn_achieve;
    public BoxCollider btn_attack;
    public BoxCollider btn_buff;
    public BoxCollider btn_close;
    public BoxCollider btn_left;
    public BoxCollider btn_lineup;
    public BoxCollider btn_march;
    public BoxCollider btn_ok;
    public BoxCollider btn_rank;
    public BoxCollider btn_refresh;
    public BoxCollider btn_reset;
    public BoxCollider btn_reward_1;
    public BoxCollider btn_reward_2;
    public BoxCollider btn_rule;
    public BoxCollider btn_treasure;
    public BoxCollider button_back;
    public GameObject obj_buff_tip;
    public GameObject obj_panel_lineup;
    public GameObject obj_redpoint;
    public GameObject pgo_clear;
    public GameObject pgo_march_pivot;
    public GameObject pgo_panel_enemy;
    public GameObject pgo_panel_main;
    public GameObject pgo_panel_march;
    public GameObject pgo_panel_treasure;
    public GameObject pgo_reward_info;
    /// <summary>
    /// Apart from the mltext_ labels, no label, sprite or panel here is read or changed by this
    /// class.
    /// </summary>
    public UILabel label_buff_tip;
    public UILabel label_challenge_coint;
    public UILabel label_darkl_lyra;
    public UILabel label_gem;
    public UILabel label_gold;
    public UILabel label_left;
    public UILabel label_level;
    public UILabel label_march;
    public UILabel label_num1;
    public UILabel label_num2;
    public UILabel label_power;
    public UILabel label_power_point;
    public UILabel label_reset_time;
    public UILabel label_rewarddesc;
    public UILabel label_sweep;
    public UILabel label_sweep_num;
    public UILabel label_sweep_ticket;
    public UILabel label_tip;
    public UILabel label_wavecount;
    public UILabel mltext_achieve;
    public UILabel mltext_challenge_enemy;
    public UILabel mltext_dianjipingmujixu;
    public UILabel mltext_fight_point;
    public UILabel mltext_levelreward;
    public UILabel mltext_line_up;
    public UILabel mltext_rank;
    public UILabel mltext_refresh;
    public UILabel mltext_reset;
    public UILabel mltext_tower;
    public UILabel mltext_towerrewardtitle;
    public UILabel mltext_treasure_box_found;
    public UILabel mltext_wave_count;
    public UILabel mltext_wodezhenrong;
    public UILabel mltext_yizhenwang;
    public UILabel mltext_yizhenwang1;
    public UILabel mltext_yizhenwang2;
    public UILabel mltext_yizhenwang3;
    public UISprite sprite_arrow;
    public UISprite sprite_arrow_down;
    public UISprite sprite_died;
    public UISprite sprite_gem;
    public UITexture texture_1;
    public UITexture texture_2;
    public UITexture texture_3;
    public UITexture texture_4;
    public UITexture texture_buff;
    public UITexture texture_sweep;
    /// <summary>
    /// Unless edStr.Inst is null, Awake replaces these seven references from fixed child paths, so
    /// values set in the inspector do not last past Awake.
    /// </summary>
    public UITexture uistatus_dl_clr_lblnth0;
    public UITexture uistatus_dl_clr_c1;
    public UITexture uistatus_dl_clr_l2;
    public UITexture uistatus_dl_clr_e3;
    public UITexture uistatus_dl_clr_a4;
    public UITexture uistatus_dl_clr_r5;
    public UITexture gongxitongguan6;
    /// <summary>
    /// Runs once when Unity loads the object; the early return makes the string instance a
    /// precondition for every change below, including the image swaps that do not use it.
    /// </summary>
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // The Unity null check skips unassigned or destroyed labels; each key is
        // ui_tower_2d_mltext_ plus a name whose casing can differ from the field, e.g.
        // mltext_levelreward reads ui_tower_2d_mltext_levelReward.
        if (mltext_achieve) mltext_achieve.text = edStr.Inst.GetStr("ui_tower_2d_mltext_achieve");
        if (mltext_challenge_enemy) mltext_challenge_enemy.text = edStr.Inst.GetStr("ui_tower_2d_mltext_challenge_enemy");
        if (mltext_dianjipingmujixu) mltext_dianjipingmujixu.text = edStr.Inst.GetStr("ui_tower_2d_mltext_DianJiPingMuJiXu");
        if (mltext_fight_point) mltext_fight_point.text = edStr.Inst.GetStr("ui_tower_2d_mltext_fight_point");
        if (mltext_levelreward) mltext_levelreward.text = edStr.Inst.GetStr("ui_tower_2d_mltext_levelReward");
        if (mltext_line_up) mltext_line_up.text = edStr.Inst.GetStr("ui_tower_2d_mltext_line_up");
        if (mltext_rank) mltext_rank.text = edStr.Inst.GetStr("ui_tower_2d_mltext_rank");
        if (mltext_refresh) mltext_refresh.text = edStr.Inst.GetStr("ui_tower_2d_mltext_refresh");
        if (mltext_reset) mltext_reset.text = edStr.Inst.GetStr("ui_tower_2d_mltext_Reset");
        if (mltext_tower) mltext_tower.text = edStr.Inst.GetStr("ui_tower_2d_mltext_tower");
        if (mltext_towerrewardtitle) mltext_towerrewardtitle.text = edStr.Inst.GetStr("ui_tower_2d_mltext_towerRewardTitle");
        if (mltext_treasure_box_found) mltext_treasure_box_found.text = edStr.Inst.GetStr("ui_tower_2d_mltext_treasure_box_found");
        if (mltext_wave_count) mltext_wave_count.text = edStr.Inst.GetStr("ui_tower_2d_mltext_wave_count");
        if (mltext_wodezhenrong) mltext_wodezhenrong.text = edStr.Inst.GetStr("ui_tower_2d_mltext_WoDeZhenRong");
        if (mltext_yizhenwang) mltext_yizhenwang.text = edStr.Inst.GetStr("ui_tower_2d_mltext_YiZhenWang");
        if (mltext_yizhenwang1) mltext_yizhenwang1.text = edStr.Inst.GetStr("ui_tower_2d_mltext_YiZhenWang1");
        if (mltext_yizhenwang2) mltext_yizhenwang2.text = edStr.Inst.GetStr("ui_tower_2d_mltext_YiZhenWang2");
        if (mltext_yizhenwang3) mltext_yizhenwang3.text = edStr.Inst.GetStr("ui_tower_2d_mltext_YiZhenWang3");
        // Lookups start from this transform through main/pgo_clear rather than from the pgo_clear
        // field; if a segment is renamed, Find returns null and GetComponent throws, stopping
        // Awake and leaving the later images unswapped.
        uistatus_dl_clr_lblnth0 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_all").GetComponent<UITexture>();
        // Config.Get() is read again for every test. With Language en this loads
        // uistatus_dl_clr_lblnth_en; with a language other than ja, sc or en it loads
        // uistatus_dl_clr_lblnth; with ja or sc nothing is loaded.
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                // Resources.Load returns null for a missing asset and the as cast returns null for
                // a non-Texture, so in either case null is assigned to mainTexture instead of
                // keeping the old image.
                uistatus_dl_clr_lblnth0.mainTexture = Resources.Load("main_language/uistatus_dl_clr_lblnth_en") as Texture;
            }
            else uistatus_dl_clr_lblnth0.mainTexture = Resources.Load("main_language/uistatus_dl_clr_lblnth") as Texture;
        }
        // The c, l, e, a and r images repeat the same pattern, each pairing the child lbrnth_x
        // with the asset uistatus_dl_clr_x or its _en variant.
        uistatus_dl_clr_c1 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_c").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                uistatus_dl_clr_c1.mainTexture = Resources.Load("main_language/uistatus_dl_clr_c_en") as Texture;
            }
            else uistatus_dl_clr_c1.mainTexture = Resources.Load("main_language/uistatus_dl_clr_c") as Texture;
        }
        uistatus_dl_clr_l2 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_l").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                uistatus_dl_clr_l2.mainTexture = Resources.Load("main_language/uistatus_dl_clr_l_en") as Texture;
            }
            else uistatus_dl_clr_l2.mainTexture = Resources.Load("main_language/uistatus_dl_clr_l") as Texture;
        }
        uistatus_dl_clr_e3 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_e").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                uistatus_dl_clr_e3.mainTexture = Resources.Load("main_language/uistatus_dl_clr_e_en") as Texture;
            }
            else uistatus_dl_clr_e3.mainTexture = Resources.Load("main_language/uistatus_dl_clr_e") as Texture;
        }
        uistatus_dl_clr_a4 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_a").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                uistatus_dl_clr_a4.mainTexture = Resources.Load("main_language/uistatus_dl_clr_a_en") as Texture;
            }
            else uistatus_dl_clr_a4.mainTexture = Resources.Load("main_language/uistatus_dl_clr_a") as Texture;
        }
        // Last of the win images; because each lookup can throw, this order decides which images
        // are already swapped if a later path is missing.
        uistatus_dl_clr_r5 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/win/lbrnth_r").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                uistatus_dl_clr_r5.mainTexture = Resources.Load("main_language/uistatus_dl_clr_r_en") as Texture;
            }
            else uistatus_dl_clr_r5.mainTexture = Resources.Load("main_language/uistatus_dl_clr_r") as Texture;
        }
        // Unlike the six win images, this one sits directly under panel_item as Texture_2 and uses
        // the gongxitongguan asset pair.
        gongxitongguan6 = transform.Find("main/pgo_clear/ui_rewardShow/MainObj/panel_item/Texture_2").GetComponent<UITexture>();
        if (Config.Get().Language != LanguageType.ja && Config.Get().Language != LanguageType.sc)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                gongxitongguan6.mainTexture = Resources.Load("main_language/gongxitongguan_en") as Texture;
            }
            else gongxitongguan6.mainTexture = Resources.Load("main_language/gongxitongguan") as Texture;
        }
    }

    public void LinkUI()
    {

    }
}
