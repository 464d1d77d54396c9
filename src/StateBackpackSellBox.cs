/*
 * OnEnter reads the item from StateBackpack.share and either closes at once or shows the price
 * dialog. Confirming calls Sell, which sends one request for the whole stack and closes in its
 * response handler.
 */
using Card2pb;
using UnityEngine;

/// <summary>
/// Selling the backpack entry on display (Item/saleItem): a confirmation with the gold the whole
/// stack brings, then the backpack is refreshed. The state ends either way.
/// </summary>
public class StateBackpackSellBox : SceneState
{
    public override void OnEnter()
    {
        BackpackItem item = StateBackpack.share != null ? StateBackpack.share.CurrentBackpackItem : null;
        // No current item or an empty stack ends the state without a dialog.
        if (item == null || item.number <= 0)
        {
            Close();
            return;
        }
        // Example: a unit price of 50 and 4 in the stack show 200; UnitPrice returns 0 for an
        // entry that is none of item, rune or card scrap.
        int price = UnitPrice(item) * item.number;
        // Close is given as the first and last callbacks and Sell as the middle one.
        MessageBoxMgr.instance.PopDialog(string.Empty, item.info.ObjectName + " x" + item.number + "  " + price,
            MLString.Text_QuXiao, MLString.Text00448, Close, () => Sell(item), Close);
    }

    public override void OnUpdate()
    {
    }

    private static int UnitPrice(BackpackItem item)
    {
        if (item.item != null)
        {
            return item.item.sell_price;
        }
        if (item.rune != null)
        {
            return item.rune.sell_price;
        }
        if (item.cardScrap != null)
        {
            return item.cardScrap.price;
        }
        return 0;
    }

    private void Sell(BackpackItem item)
    {
        // Builds one object in a bracketed list, holding the id, the full count and the type as a
        // number.
        string list = "[{"
            + StateBackpack.requestStringProp("item_id", item.info.ObjectID.ToString()) + ","
            + StateBackpack.requestStringProp("item_num", item.number.ToString()) + ","
            + StateBackpack.requestStringProp("item_type", ((int)item.info.ObjectType).ToString()) + "}]";
        UseItemRequest request = new UseItemRequest();
        request.uselist = list;
        WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.sellBackpackItem, request, response =>
        {
            // The backpack refreshes only on success, but Close runs either way.
            if (response.status && StateBackpack.share != null)
            {
                StateBackpack.share.HideItemInfo(null);
                StateBackpack.share.RefreshItemList();
            }
            Close();
        }, true, true, 100f);
    }

    private void Close()
    {
        // Only ends the state while it is still the current one, so a second Close does not clear
        // another state.
        if (stateParent != null && stateParent.current == this)
        {
            stateParent.ChangeState(null);
        }
    }
}
