/*
 * Holds an upgrade panel's references and no logic: three BoxColliders as NGUI click targets,
 * eight GameObject holders, eighteen UILabels and one UISlider, all assigned on the prefab.
 */
using UnityEngine;

public class ui_panel_goods_upgrade : MonoBehaviour
{
    public BoxCollider btn_add;
    public BoxCollider btn_onekey_add;
    public BoxCollider btn_rule;
    public GameObject pgo_allitems;
    public GameObject pgo_allprops;
    /// <summary>
    /// Six numbered holders, pgo_item_1 to pgo_item_6, whose count fixes how many slots the prefab
    /// offers.
    /// </summary>
    public GameObject pgo_item_1;
    public GameObject pgo_item_2;
    public GameObject pgo_item_3;
    public GameObject pgo_item_4;
    public GameObject pgo_item_5;
    public GameObject pgo_item_6;
    public GameObject pgo_item_icon;
    /// <summary>
    /// Four stats each get a name, a before and an after label (atk, life, magdef with
    /// label_magicdefname, phydef), so the twelve fields belong together.
    /// </summary>
    public UILabel label_atkafter;
    public UILabel label_atkbefore;
    public UILabel label_atkname;
    public UILabel label_exp;
    public UILabel label_fightpoint;
    public UILabel label_getexp;
    public UILabel label_level_info;
    public UILabel label_lifeafter;
    public UILabel label_lifebefore;
    public UILabel label_lifename;
    public UILabel label_magdefafter;
    public UILabel label_magdefbefore;
    public UILabel label_magicdefname;
    public UILabel label_name;
    public UILabel label_phydefafter;
    public UILabel label_phydefbefore;
    public UILabel label_phydefname;
    /// <summary>
    /// Like every NGUI slider, this one takes values from 0 to 1.
    /// </summary>
    public UISlider slider_bar_exp;
}
