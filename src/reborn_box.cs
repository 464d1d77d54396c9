/*
 * Holds references for a reborn dialog with an item grid, a scroll view and a diamond count label.
 * Awake fills three mltext_ captions from edStr, returning early when edStr has no instance.
 */
using UnityEngine;

public class reborn_box : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_reborn;
    public UnityEngine.GameObject pgo_item;
    public UnityEngine.GameObject pgo_item_grid;
    public UnityEngine.GameObject pgo_item_scroll_view;
    public UILabel label_diamonnum;
    public UILabel mltext_desc;
    public UILabel mltext_reborn;
    public UILabel mltext_title;
    public UISprite sprite_arrow;

    private void Awake()
    {
        if (edStr.Inst == null)
        {
            return;
        }
        // Unassigned captions fail Unity's bool test and are skipped.
        if (mltext_desc)
        {
            mltext_desc.text = edStr.Inst.GetStr("reborn_box_mltext_desc");
        }
        if (mltext_reborn)
        {
            mltext_reborn.text = edStr.Inst.GetStr("reborn_box_mltext_reborn");
        }
        if (mltext_title)
        {
            mltext_title.text = edStr.Inst.GetStr("reborn_box_mltext_title");
        }
    }

    public void LinkUI()
    {
    }
}
