/*
 * Holds references for a rune panel's buttons, effect objects, hero icons and labels. On Awake it
 * writes localized text into the four mltext_ captions, using one edStr key per label.
 */
using UnityEngine;

public class panel_rune : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_active;
    public UnityEngine.BoxCollider btn_rune_upgrade;
    public UnityEngine.GameObject fx_fushi;
    public UnityEngine.GameObject fx_jihuo_word01;
    public UnityEngine.GameObject fx_jihuo_word02;
    public UnityEngine.GameObject fx_jihuo_word03;
    public UnityEngine.GameObject fx_jihuo_word04;
    public UnityEngine.GameObject fx_ui_rune_combine;
    public UnityEngine.GameObject pgo_hero_icon_after;
    public UnityEngine.GameObject pgo_hero_icon_before;
    public UnityEngine.GameObject pgo_runes;
    public UILabel label_name;
    public UILabel label_number;
    public UILabel label_rune_max;
    public UILabel mltext_click_active;
    public UILabel mltext_jinjie;
    public UILabel mltext_rankup_message;
    public UILabel mltext_yijihuo;
    public UISprite sprite_active;
    public UISprite sprite_arrow;

    private void Awake()
    {
        // Returns before touching any label when edStr has no instance, leaving every caption at
        // its prefab text.
        if (edStr.Inst == null)
        {
            return;
        }
        // Each label goes through Unity's bool test, so an unassigned one is skipped instead of
        // raising an exception.
        if (mltext_click_active)
        {
            mltext_click_active.text = edStr.Inst.GetStr("panel_rune_mltext_click_active");
        }
        if (mltext_jinjie)
        {
            mltext_jinjie.text = edStr.Inst.GetStr("panel_rune_mltext_JinJie");
        }
        if (mltext_rankup_message)
        {
            mltext_rankup_message.text = edStr.Inst.GetStr("panel_rune_mltext_rankup_message");
        }
        if (mltext_yijihuo)
        {
            mltext_yijihuo.text = edStr.Inst.GetStr("panel_rune_mltext_YiJiHuo");
        }
    }

    /// <summary>
    /// LinkUI has an empty body and has no effect.
    /// </summary>
    public void LinkUI()
    {
    }
}
