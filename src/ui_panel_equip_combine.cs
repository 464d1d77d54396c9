/*
 * Holds editor-assigned references to the controls of the ui_panel_equip_combine panel. It has no
 * logic. The fields are grouped by type: colliders, GameObjects, labels, the scroll view, sprites
 * and the table, each group sorted by name.
 */
using UnityEngine;

public class ui_panel_equip_combine : MonoBehaviour
{
    /// <summary>
    /// Click targets; the but_ fields are BoxColliders like the btn_ ones, and btn_select_cardscrap
    /// and btn_select_cardscrapr are separate colliders.
    /// </summary>
    public BoxCollider btn_back;
    public BoxCollider btn_fragmentcombine;
    public BoxCollider btn_help;
    public BoxCollider btn_left;
    public BoxCollider btn_onekeycombine;
    public BoxCollider btn_right;
    public BoxCollider btn_select_cardscrap;
    public BoxCollider btn_select_cardscrapr;
    public BoxCollider btn_select_equip;
    public BoxCollider btn_select_fragment;
    public BoxCollider but_addall;
    public BoxCollider but_cardscrap_combine;
    public BoxCollider but_onekeyupgradestar;
    public BoxCollider but_upgradestar;
    /// <summary>
    /// Panels, effects and widget slots; the equip items are numbered 1 to 3 alongside separate get
    /// and scroll item widgets.
    /// </summary>
    public GameObject fx_pgo_combine_fragment;
    public GameObject pgo_combine;
    public GameObject pgo_combine_cardscrap;
    public GameObject pgo_combine_fragment;
    public GameObject pgo_combineslots;
    public GameObject pgo_fx_ui_equip_combine;
    public GameObject pgo_onekeybutcombine;
    public GameObject pgo_onekeycombine;
    public GameObject widget_combine_info;
    public GameObject widget_equipitem_1;
    public GameObject widget_equipitem_2;
    public GameObject widget_equipitem_3;
    public GameObject widget_equipitem_get;
    public GameObject widget_equipscrollitem_1;
    public GameObject widget_fragment_combine;
    /// <summary>
    /// The mltext_ fields are UILabels like the label_ ones.
    /// </summary>
    public UILabel label_cardscrapcount;
    public UILabel label_money;
    public UILabel label_noselect;
    public UILabel label_title;
    public UILabel label_title_onekey;
    public UILabel label_todaylefttime;
    public UILabel mltext_cardscrapcombine;
    public UILabel mltext_zhuangbeihecheng;
    public UILabel mltext_zhuangbeiliebiao;
    /// <summary>
    /// The equip scroll view and its table are separate references.
    /// </summary>
    public UIScrollView scrollview_equip;
    /// <summary>
    /// Two lock sprites, one named for cardscrap.
    /// </summary>
    public UISprite sprite_lock;
    public UISprite sprite_lock_cardscrap;
    public UITable table_equip;
}
