/*
 * Keeps serialized references for a panel with swap, unequip and solution colliders, four gem
 * widgets, a property scroll view and table, and a set of labels and sprites. On Awake it writes
 * text fetched by key into its five mltext_ labels, and returns early if edStr.Inst is null.
 * LinkUI is empty.
 */
using DG.Tweening;
using UnityEngine;

public class ui_panel_equip_main : MonoBehaviour
{
    public BoxCollider btn_swap;
    public BoxCollider btn_unequip;
    /// <summary>
    /// Collider names here begin with button_ as well as btn_. Both kinds are plain BoxCollider
    /// references.
    /// </summary>
    public BoxCollider button_close_solution;
    public BoxCollider button_load_solution;
    public BoxCollider button_one_key_dress;
    public BoxCollider button_save_solution;
    public BoxCollider button_solution;
    public GameObject pgo_part3;
    public GameObject pgo_solution;
    public GameObject widget_equipgem_1;
    public GameObject widget_equipgem_2;
    public GameObject widget_equipgem_3;
    public GameObject widget_equipgem_4;
    public UILabel label_equip_desc;
    public UILabel label_gem_title;
    public UILabel label_no_equip;
    public UILabel label_one_key;
    public UILabel label_solution;
    public UILabel mltext_genghuan;
    public UILabel mltext_load_solution;
    public UILabel mltext_save_solution;
    public UILabel mltext_solution_title;
    public UILabel mltext_xiexia;
    public UIScrollView scrollview_prop;
    public UISprite sprite_load_solution;
    public UISprite sprite_one_key;
    public UISprite sprite_save_solution;
    public UISprite sprite_solution;
    public UISprite sprite_swap;
    public UISprite sprite_xiexia;
    /// <summary>
    /// The UITable and the UIScrollView are only stored; Awake does not reposition or reset them.
    /// </summary>
    public UITable table_prop;
	private void Awake()
	{
        if (edStr.Inst == null)
            return;
        
        if (mltext_genghuan)
        {
            mltext_genghuan.text = edStr.Inst.GetStr("ui_panel_equip_main_mltext_GengHuan");
        }
        if (mltext_load_solution)
        {
            mltext_load_solution.text = edStr.Inst.GetStr("ui_panel_equip_main_mltext_load_solution");
        }
        if (mltext_save_solution)
        {
            mltext_save_solution.text = edStr.Inst.GetStr("ui_panel_equip_main_mltext_save_solution");
        }
        if (mltext_solution_title)
        {
            mltext_solution_title.text = edStr.Inst.GetStr("ui_panel_equip_main_mltext_solution_title");
        }
        if (mltext_xiexia)
        {
            // Last key. The blocks do not depend on each other, so one unset label does not affect
            // the rest.
            mltext_xiexia.text = edStr.Inst.GetStr("ui_panel_equip_main_mltext_XieXia");
        }
    }
    public void LinkUI()
    {

    }
}
