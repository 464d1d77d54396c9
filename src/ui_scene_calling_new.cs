/*
 * Holds references, assigned in the Unity editor, to the colliders, effect objects, labels,
 * sprites and texture of one screen. In Awake it fills six mltext labels with strings that
 * edStr.Inst.GetStr returns for fixed keys. Nothing in the class reads the other fields; they are
 * public so the editor can assign them and other components can reach them. LinkUI has an empty
 * body, so Awake is the only place this class changes any object.
 */
using LuaInterface;
using UnityEngine;
public class ui_scene_calling_new : MonoBehaviour
{
    /// <summary>
    /// These are collider references wired in the editor; this class stores them but never reads,
    /// enables or disables any of them.
    /// </summary>
    public BoxCollider btn_back;
    public BoxCollider btn_buy_one;
    public BoxCollider btn_buy_refresh;
    public BoxCollider btn_buy_ten;
    public BoxCollider btn_call_help;
    public BoxCollider btn_card_1;
    public BoxCollider btn_card_10;
    public BoxCollider btn_card_11;
    public BoxCollider btn_card_12;
    public BoxCollider btn_card_2;
    public BoxCollider btn_card_3;
    public BoxCollider btn_card_4;
    public BoxCollider btn_card_5;
    public BoxCollider btn_card_6;
    public BoxCollider btn_card_7;
    public BoxCollider btn_card_8;
    public BoxCollider btn_card_9;
    public BoxCollider btn_close;
    public BoxCollider btn_gold_activecall;
    public BoxCollider btn_gold_contractcall;
    public BoxCollider btn_gold_diamondcall;
    public BoxCollider btn_help;
    public BoxCollider btn_useluckyonce;
    public BoxCollider btn_useluckyonce_gray;
    public Gadget gadget_icon;
    public GameObject fx_card_orange;
    public GameObject fx_card_purple;
    public GameObject fx_ui_shua;
    public GameObject fx_ui_shua_alpha;
    public GameObject fx_ui_zhaohuan_shua;
    public GameObject pgo_bg;
    public GameObject pgo_gold_panel_pos;
    public GameObject pgo_help;
    public GameObject pgo_lucky;
    public GameObject pgo_lucky_labels;
    public GameObject pgo_lucky_labels_pos;
    public GameObject pgo_lucky_progress_bar;
    public GameObject pgo_luckycall_tip;
    public GameObject pgo_scret_panel_pos;
    public GameObject pgo_scret_panel_spare_pos;
    public GameObject pgo_stone_panel_pos;
    public GameObject pgo_stone_panel_spare_pos;
    public UILabel label_active_time;
    public UILabel label_banner_word;
    public UILabel label_buy_price;
    public UILabel label_freetime;
    public UILabel label_luckpoint;
    public UILabel label_lucky_price;
    public UILabel label_lucky_price_gray;
    public UILabel label_prefix;
    public UILabel label_refreshtime;
    public UILabel label_summon_desc;
    public UILabel label_titile;
    public UILabel label_title;
    public UILabel label_word_double_times;
    public UILabel label_xinyun;
    public UILabel mltext_bangzhushuoming;
    public UILabel mltext_drawcallnew;
    public UILabel mltext_drawcallnew1;
    public UILabel mltext_lucky_summon;
    public UILabel mltext_summon;
    public UILabel mltext_zzcclgz1;
    public UISprite sprite_activecall_checkmark;
    public UISprite sprite_activecall_checkmask;
    public UISprite sprite_contractcall_checkmark;
    public UISprite sprite_contractcall_checkmask;
    public UISprite sprite_diamondcall_checkmark;
    public UISprite sprite_diamondcall_checkmask;
    public UISprite sprite_light;
    public UISprite sprite_mask;
    public UISprite sprite_zs;
    public UISprite sprite_zs_buy;
    public UISprite sprite_zs_refresh;
    public UITexture texture_qy;

    /// <summary>
    /// Unity calls Awake once per component instance, the first time its GameObject is active. The
    /// label texts are therefore set a single time, and later changes in edStr.Inst do not reach
    /// them.
    /// </summary>
    void Awake()
    {
        // If edStr.Inst is not yet set when Awake runs, every label keeps the text it had in the
        // prefab, because nothing repeats this lookup.
        if (edStr.Inst == null)
        {
            return;
        }
        // The bool conversion of UnityEngine.Object is false for both an unassigned and a
        // destroyed reference, so a label missing from the prefab is skipped instead of throwing.
        if (mltext_bangzhushuoming)
        {
            // Each key is a literal and does not follow the field name (here the casing differs),
            // so renaming the field leaves the lookup unchanged, and renaming the key must be done
            // by hand.
            this.mltext_bangzhushuoming.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_BangZhuShuoMing");
        }
        if (mltext_drawcallnew)
        {
            this.mltext_drawcallnew.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_drawcallnew");
        }
        if (mltext_drawcallnew1)
        {
            this.mltext_drawcallnew1.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_drawcallnew1");
        }
        if (mltext_lucky_summon)
        {
            this.mltext_lucky_summon.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_lucky_summon");
        }
        if (mltext_summon)
        {
            this.mltext_summon.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_summon");
        }
        if (mltext_zzcclgz1)
        {
            this.mltext_zzcclgz1.text = edStr.Inst.GetStr("ui_scene_calling_new_mltext_ZZCCLGZ1");
        }
    }

    public void LinkUI()
    {
    }
}
