/*
 * Holds a collection screen's references and no logic: twenty-three BoxColliders as NGUI click
 * targets, seven GameObjects, four UILabels and one UIWrapContent. Unity fills each public field
 * from the prefab, and any field left unassigned stays null.
 */
using UnityEngine;

public class ui_scene_constellation_collection : MonoBehaviour
{
    /// <summary>
    /// Three change_to buttons match the three pgo_ontab holders, equip, goods and hero, one pair
    /// for each.
    /// </summary>
    public BoxCollider btn_change_to_equip;
    public BoxCollider btn_change_to_goods;
    public BoxCollider btn_change_to_hero;
    public BoxCollider button_all;
    public BoxCollider button_close;
    /// <summary>
    /// Six numbered equip buttons plus button_equip_all; the goods group below has five plus
    /// button_goods_all.
    /// </summary>
    public BoxCollider button_equip1;
    public BoxCollider button_equip2;
    public BoxCollider button_equip3;
    public BoxCollider button_equip4;
    public BoxCollider button_equip5;
    public BoxCollider button_equip6;
    public BoxCollider button_equip_all;
    /// <summary>
    /// button_forest, button_hell, button_kindom and button_wild sit apart from the numbered
    /// groups, as do button_all and button_free.
    /// </summary>
    public BoxCollider button_forest;
    public BoxCollider button_free;
    public BoxCollider button_goods1;
    public BoxCollider button_goods2;
    public BoxCollider button_goods3;
    public BoxCollider button_goods4;
    public BoxCollider button_goods5;
    public BoxCollider button_goods_all;
    public BoxCollider button_hell;
    public BoxCollider button_kindom;
    public BoxCollider button_wild;
    public GameObject pgo_ontab_equip;
    public GameObject pgo_ontab_goods;
    public GameObject pgo_ontab_hero;
    public GameObject pgo_scrollviewequip;
    public GameObject pgo_scrollviewhero;
    public GameObject pgo_scrollviewsinglesiteequip;
    public GameObject pgo_ui_panel_tip;
    public UILabel label_complement;
    public UILabel label_constellation_title;
    public UILabel label_freecomplement;
    public UILabel label_title;
    /// <summary>
    /// NGUI's UIWrapContent reuses a fixed set of child rows as its scroll view moves and asks for
    /// each row to be refilled through onInitializeItem.
    /// </summary>
    public UIWrapContent wrap_list_item;
}
