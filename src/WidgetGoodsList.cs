using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picker of the goods (jade) the current hero can wear (prefab ui_heroes/goods_list): the
/// player's unworn goods; picking one wears it (EquipGoods/wear). The destroy callback gets the
/// worn goods' id, or 0 when the picker is closed.
/// </summary>
public class WidgetGoodsList : WidgetState
{
    public static WidgetGoodsList Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit, object data, Action<int> action_destroy_me, bool Showft = false)
    {
        WidgetGoodsList widget = CreateWidget<WidgetGoodsList>(state_parent, ui_parent, data, action_destroy_me);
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
        List<Card2pb.UserEquipGoods> goods = GameRuntimeData.GetCurrentUserGoodsNoMaterial();
        FillGrid(mUIRoot, goods, OnPick);
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void OnPick(Card2pb.UserEquipGoods goods)
    {
        Card2pb.GoodsWearRequest request = new Card2pb.GoodsWearRequest();
        request.user_card_id = GameRuntimeData.currentUserCardData.id;
        request.user_goods_id = goods.id;
        WWWRequestHelper.SendRequest2<Card2pb.GoodsWearRequest, Card2pb.PublicResponse>(WWWURL.GoodsWear, request, response =>
        {
            if (response.status)
            {
                eventid = goods.id;
                StateGoodsInfo.share.UpdateUI();
                DestroyMe();
            }
        }, true, true, 100f);
    }

    /// <summary>
    /// One cell per goods piece, cloned from the list's goods_item under its grid; clicking a
    /// cell hands its piece to onPick. The goods pickers share it.
    /// </summary>
    internal static List<GameObject> FillGrid(GameObject root, List<Card2pb.UserEquipGoods> goods, Action<Card2pb.UserEquipGoods> onPick)
    {
        List<GameObject> cells = new List<GameObject>();
        GameObject template = GenericHelper.FindChildByName(root, "goods_item", true);
        if (template == null)
        {
            Transform t = root.transform.Find("goods_item");
            template = t != null ? t.gameObject : null;
        }
        if (template == null)
        {
            return cells;
        }
        template.SetActive(false);
        GameObject parent = template.transform.parent.gameObject;
        foreach (Card2pb.UserEquipGoods piece in goods)
        {
            Card2pb.UserEquipGoods chosen = piece;
            GameObject cell = NGUITools.AddChild(parent, template);
            cell.SetActive(true);
            Icons.Get(cell).Init(new RewardInfo(chosen));
            GenericHelper.NGUIOnClickSound(cell, go => onPick(chosen));
            cells.Add(cell);
        }
        UIGrid grid = parent.GetComponent<UIGrid>();
        if (grid != null)
        {
            grid.repositionNow = true;
        }
        return cells;
    }
}
