/*
 * Lets the player mark up to six goods pieces for an upgrade and returns them as six slot ids.
 * OnEnter copies the ueid values of the already-chosen pieces into mPicked. It then fills the grid
 * with every equip goods except the current card's, keyed by goods id in mCells. Each cell click
 * runs OnToggle, which edits mPicked and redraws only that cell's sprite_select mark through
 * SetPicked. OK packs mPicked into the slots, destroys the widget, then calls the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picker of the goods (jade) pieces fed to an upgrade (prefab ui_heroes/goods_upgrade_list): up
/// to six unworn pieces other than the one being raised; the pieces already chosen start picked.
/// OK hands the six slots' ids (0 for an empty slot) to the callback.
/// </summary>
public class WidgetGoodsUpgradeList : WidgetState
{
    private const int SlotCount = 6;

    private Action<int[]> mOnConfirm;
    /// <summary>
    /// Picked goods ids in the order they were picked; OK writes them to the slots in this order.
    /// </summary>
    private readonly List<int> mPicked = new List<int>();
    private readonly Dictionary<int, GameObject> mCells = new Dictionary<int, GameObject>();

    public static WidgetGoodsUpgradeList Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit, List<Card2pb.GoodsIds> picked, Action<int> action_destroy_me, Action<int[]> onConfirm)
    {
        WidgetGoodsUpgradeList widget = CreateWidget<WidgetGoodsUpgradeList>(state_parent, ui_parent, picked, action_destroy_me);
        widget.mOnConfirm = onConfirm;
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    public override void OnEnter()
    {
        CreateUIRoot(ResNameUI.ui_widget_goods_upgrade_list);
        List<Card2pb.GoodsIds> picked = m_data as List<Card2pb.GoodsIds>;
        if (picked != null)
        {
            foreach (Card2pb.GoodsIds ids in picked)
            {
                mPicked.Add(ids.ueid);
            }
        }
        // A missing current card gives 0, so only a piece with id 0 would be left out of the grid.
        int current = GameRuntimeData.currentUserCardData != null ? GameRuntimeData.currentUserCardData.goods : 0;
        List<Card2pb.UserEquipGoods> goods = GameRuntimeData.GetCurrentUserEquipGoods().FindAll(g => g.id != current);
        List<GameObject> cells = WidgetGoodsList.FillGrid(mUIRoot, goods, OnToggle);
        for (int i = 0; i < cells.Count; i++)
        {
            // The i-th cell is paired with the i-th piece by index; ids picked earlier but absent
            // from the grid stay in mPicked with no cell to mark.
            mCells[goods[i].id] = cells[i];
            SetPicked(goods[i].id);
        }
        Transform ok = mUIRoot.transform.Find("btn_ok");
        if (ok != null)
        {
            GenericHelper.NGUIOnClickSound(ok.gameObject, OnOk);
        }
        Transform close = mUIRoot.transform.Find("btn_close");
        if (close != null)
        {
            GenericHelper.NGUIOnClickSound(close.gameObject, go => DestroyMe());
        }
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void OnToggle(Card2pb.UserEquipGoods goods)
    {
        if (mPicked.Contains(goods.id))
        {
            mPicked.Remove(goods.id);
        }
        else if (mPicked.Count < SlotCount)
        {
            mPicked.Add(goods.id);
        }
        // When six are already picked a new piece is not added, and this redraw leaves its mark
        // off.
        SetPicked(goods.id);
    }

    private void SetPicked(int goodsId)
    {
        GameObject cell;
        if (!mCells.TryGetValue(goodsId, out cell))
        {
            return;
        }
        Transform mark = cell.transform.Find("sprite_select");
        if (mark != null)
        {
            mark.gameObject.SetActive(mPicked.Contains(goodsId));
        }
    }

    private void OnOk(GameObject go)
    {
        int[] slots = new int[SlotCount];
        // Unused slots keep the default 0, e.g. picks 12 and 7 give {12, 7, 0, 0, 0, 0}.
        for (int i = 0; i < mPicked.Count && i < SlotCount; i++)
        {
            slots[i] = mPicked[i];
        }
        // The callback is read into a local before DestroyMe and run after it, so the caller acts
        // once the picker is gone.
        Action<int[]> onConfirm = mOnConfirm;
        DestroyMe();
        if (onConfirm != null)
        {
            onConfirm(slots);
        }
    }
}
