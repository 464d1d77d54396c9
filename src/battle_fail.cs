/*
 * Holds editor-assigned references for battle_fail: buttons, a main panel, one widget per fail
 * variant, a tip label, and sprites for hints, locks and a mask.
 */
using UnityEngine;

public class battle_fail : MonoBehaviour
{
    public BoxCollider btn_continue;
    public BoxCollider btn_drawcard;
    public BoxCollider btn_equip;
    public BoxCollider btn_fightagain;
    public BoxCollider btn_hero;
    public GameObject pgo_main_panel;
    public GameObject widget_matchwinfail_1;
    public GameObject widget_realtimefail_1;
    public GameObject widget_robstarfail_1;
    public GameObject widget_unionwarfail_1;
    public UILabel label_tip;
    /// <summary>
    /// The hint and lock sprites match the drawcard, equip and hero buttons by name; fightagain has
    /// a mask sprite instead.
    /// </summary>
    public UISprite sprite_hint_drawcard;
    public UISprite sprite_hint_hero;
    public UISprite sprite_lock_drawcard;
    public UISprite sprite_lock_equip;
    public UISprite sprite_lock_hero;
    public UISprite sprite_mask_fightagain;
}
