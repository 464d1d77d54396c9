/*
 * Holds one panel's references and no logic: four BoxColliders as NGUI click targets, four
 * GameObject holders, nine UILabels and a UISlider. Unity serializes these public fields, so each
 * is set on the prefab.
 */
using UnityEngine;

public class ui_panel_goods_advanced : MonoBehaviour
{
    public BoxCollider btn_advanced;
    public BoxCollider btn_detail;
    public BoxCollider btn_rule;
    public BoxCollider button_close;
    public GameObject pgo_goods_icon;
    public GameObject pgo_info;
    public GameObject pgo_item_icon;
    public GameObject pgo_money_icon;
    public UILabel label_all;
    public UILabel label_detail;
    public UILabel label_exp;
    public UILabel label_fightpoint;
    public UILabel label_level_info;
    public UILabel label_max_level;
    public UILabel label_name;
    public UILabel label_next;
    public UILabel mltext_next_name;
    /// <summary>
    /// NGUI slider values run from 0 to 1, so any amount shown here must be scaled into that range
    /// first.
    /// </summary>
    public UISlider slider_bar_exp;
}
