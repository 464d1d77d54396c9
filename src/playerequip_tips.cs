/*
 * Holds references for an equipment tips popup: a confirm button, a gadget icon, two icon effects,
 * six slot objects, and hero name and level labels. Awake localizes only mltext_confirm and
 * mltext_label_level_intro.
 */
using UnityEngine;

public class playerequip_tips : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_confirm;
    public Gadget gadget_icon;
    public UnityEngine.GameObject fx_icon_shua_yellow;
    public UnityEngine.GameObject fx_icon_wash_orange;
    public UnityEngine.GameObject pgo_hero_item;
    public UnityEngine.GameObject pgo_slot_1;
    public UnityEngine.GameObject pgo_slot_2;
    public UnityEngine.GameObject pgo_slot_3;
    public UnityEngine.GameObject pgo_slot_4;
    public UnityEngine.GameObject pgo_slot_5;
    public UnityEngine.GameObject pgo_slot_6;
    public UILabel label_hero_name;
    public UILabel label_level_info;
    public UILabel mltext_confirm;
    public UILabel mltext_label_level_intro;

    private void Awake()
    {
        // Returns early if edStr has no instance. Otherwise, each caption is skipped if
        // unassigned, through Unity's bool test.
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_confirm)
        {
            mltext_confirm.text = edStr.Inst.GetStr("playerequip_tips_mltext_confirm");
        }
        if (mltext_label_level_intro)
        {
            mltext_label_level_intro.text = edStr.Inst.GetStr("playerequip_tips_mltext_label_level_intro");
        }
    }

    public void LinkUI()
    {
    }
}
