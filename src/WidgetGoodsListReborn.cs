using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picker of a goods (jade) piece to rebirth (prefab ui_heroes/goods_list): the unworn pieces
/// that were raised in any way (level, breakthrough or exp), and with includeWorn also the worn
/// ones. Picking one hands its id to the callback and closes the picker.
/// </summary>
public class WidgetGoodsListReborn : WidgetState
{
    private Action<int> mOnPick;

    private bool mIncludeWorn;

    public static WidgetGoodsListReborn Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit, object data, Action<int> action_destroy_me, Action<int> onPick, bool includeWorn = false)
    {
        WidgetGoodsListReborn widget = CreateWidget<WidgetGoodsListReborn>(state_parent, ui_parent, data, action_destroy_me);
        widget.mOnPick = onPick;
        widget.mIncludeWorn = includeWorn;
        widget.FillList();
        WidgetStateBackKey.Attach(widget.gameObject, widget.OnBackKey);
        return widget;
    }

    public override void OnEnter()
    {
        CreateUIRoot(ResNameUI.ui_widget_goods_list);
        Transform close = mUIRoot.transform.Find("btn_close");
        if (close != null)
        {
            GenericHelper.NGUIOnClickSound(close.gameObject, go => DestroyMe());
        }
    }

    /// <summary>
    /// Runs from Create, once includeWorn is known (OnEnter runs inside CreateWidget).
    /// </summary>
    private void FillList()
    {
        List<Card2pb.UserEquipGoods> goods = new List<Card2pb.UserEquipGoods>();
        foreach (Card2pb.UserEquipGoods piece in GameRuntimeData.GameUserInfo.userEquipGoods.Values)
        {
            if ((mIncludeWorn || piece.card_id == 0) && (piece.level > 1 || piece.breach_level > 0 || piece.exp > 0))
            {
                goods.Add(piece);
            }
        }
        goods.Sort((x, y) => x.id.CompareTo(y.id));
        WidgetGoodsList.FillGrid(mUIRoot, goods, OnPick);
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void OnPick(Card2pb.UserEquipGoods goods)
    {
        Action<int> onPick = mOnPick;
        DestroyMe();
        if (onPick != null)
        {
            onPick(goods.id);
        }
    }
}
