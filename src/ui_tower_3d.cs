/*
 * Holds five hero slot objects, a sprite and five labels, and on Awake fills those labels with
 * strings keyed ui_tower_3d_mltext_YiZhenWang4 through 8 when edStr.Inst exists.
 */
using UnityEngine;
public class ui_tower_3d : MonoBehaviour
{
    public GameObject pgo_hero_slot_1;
    public GameObject pgo_hero_slot_2;
    public GameObject pgo_hero_slot_3;
    public GameObject pgo_hero_slot_4;
    public GameObject pgo_hero_slot_5;
    public UILabel mltext_yizhenwang4;
    public UILabel mltext_yizhenwang5;
    public UILabel mltext_yizhenwang6;
    public UILabel mltext_yizhenwang7;
    public UILabel mltext_yizhenwang8;
    public UISprite sprite_died;
    void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Numbering continues from the YiZhenWang3 key used by ui_tower_2d; a label left
        // unassigned is skipped by the Unity null check.
        if (mltext_yizhenwang4) mltext_yizhenwang4.text = edStr.Inst.GetStr("ui_tower_3d_mltext_YiZhenWang4");
        if (mltext_yizhenwang5) mltext_yizhenwang5.text = edStr.Inst.GetStr("ui_tower_3d_mltext_YiZhenWang5");
        if (mltext_yizhenwang6) mltext_yizhenwang6.text = edStr.Inst.GetStr("ui_tower_3d_mltext_YiZhenWang6");
        if (mltext_yizhenwang7) mltext_yizhenwang7.text = edStr.Inst.GetStr("ui_tower_3d_mltext_YiZhenWang7");
        if (mltext_yizhenwang8) mltext_yizhenwang8.text = edStr.Inst.GetStr("ui_tower_3d_mltext_YiZhenWang8");
    }

    public void LinkUI()
    {

    }
}
