/*
 * Shows a buy-confirmation box for one shop slot and sends the purchase request. Create builds the
 * box under the top NGUI panel and wires its buttons once, so the same box is reused. Init must
 * supply the shop before any response arrives, and SetType sets the refresh type that goes into
 * the request and picks the currency to check. Each UpdateUI overload clears the other mode's
 * field, so OnConfirm can choose its branch from whichever field is set. After a response the box
 * always hides, and only a successful response hands the bought slot back to the shop.
 */
using System;
using Card2pb;
using UnityEngine;

/// <summary>
/// Buy confirmation of a shop slot (prefab ui_new/ui_panel_buy_box). The shop keeps one box and
/// shows it again for each slot; a bought slot is handed back to the shop to show the reward.
/// </summary>
public class MysticShopBuyBox : MonoBehaviour
{
    private ui_panel_buy_box ui;
    private StateBaseShop mShop;
    private int mRefreshType;
    private ShopBaseItem mItem;
    private drawRewards mDrawReward;
    private int mIndex;

    public static MysticShopBuyBox Create()
    {
        GameObject go = NGUITools.AddChildEx(StateManager.share.ngui_top_panel, "ui_new/ui_panel_buy_box");
        MysticShopBuyBox box = go.AddComponent<MysticShopBuyBox>();
        box.ui = go.GetComponent<ui_panel_buy_box>();
        GenericHelper.NGUIOnClickSound(box.ui.btn_confirm.gameObject, box.OnConfirm);
        GenericHelper.NGUIOnClickSound(box.ui.btn_cancel.gameObject, box.OnCancel);
        return box;
    }

    public void Init(GameObject shopObject)
    {
        mShop = shopObject.GetComponent<StateBaseShop>();
    }

    public void SetType(int refreshType)
    {
        mRefreshType = refreshType;
    }

    public void UpdateUI(ShopBaseItem item)
    {
        mItem = item;
        // Clearing the draw reward makes OnConfirm take the shop-item branch.
        mDrawReward = null;
        Shop shop = GameInfoDatabase.FindShop(item.id);
        if (shop == null)
        {
            // An unknown shop id keeps mItem but leaves the labels showing the previous slot.
            return;
        }
        Show(new RewardInfo(RewardUtils.Convert(shop)), shop.price);
    }

    public void UpdateUI(drawRewards item, int index)
    {
        mItem = null;
        mDrawReward = item;
        mIndex = index;
        var infos = RewardInfo.Convert(item.reward);
        if (infos.Count > 0)
        {
            // Only the first converted reward is shown, and a price of -1 blanks the price label.
            // An empty reward list shows nothing, but mDrawReward still stays set.
            Show(infos[0], -1);
        }
    }

    public void onBackKey()
    {
        gameObject.SetActive(false);
    }

    private void Show(RewardInfo info, int price)
    {
        ui.label_item_name.text = info.ObjectName;
        ui.label_desc.text = info.ObjectDesc;
        ui.label_buy_number.text = info.ObjectNum.ToString();
        ui.label_item_number.text = info.HasNum.ToString();
        ui.label_price.text = price >= 0 ? price.ToString() : string.Empty;
        ui.widget_equipinfo_1.SetActive(false);
        ui.pgo_item_info.SetActive(true);
        // Card parts use the soul widgets with a loaded texture, and every other reward type uses
        // the shared icon.
        bool soul = info.ObjectType == RewardType.CardPart;
        ui.pgo_soul_icon.SetActive(soul);
        ui.pgo_item_icon.SetActive(!soul);
        if (soul)
        {
            ui.label_soul_name.text = info.ObjectName;
            ui.label_soul_number.text = info.HasNum.ToString();
            ui.texture_soul.mainTexture = ResManager.LoadTexture(info.ImageName);
        }
        else
        {
            Icons.Get(ui.pgo_icon).Init(info);
        }
    }

    private void OnCancel(GameObject go)
    {
        gameObject.SetActive(false);
    }

    private void OnConfirm(GameObject go)
    {
        ShopBuyRequest request = new ShopBuyRequest();
        request.type = mRefreshType;
        if (mDrawReward != null)
        {
            // Copying to a local ties the callback to the slot that was confirmed, even if the box
            // is updated for another slot before the response arrives.
            drawRewards bought = mDrawReward;
            // Draw rewards are identified by their index, and shop items by their shop id.
            request.id = mIndex;
            Buy(WWWURL.buyBallonStone, request, () => mShop.ShowReward(bought));
        }
        else if (mItem != null)
        {
            ShopBaseItem bought = mItem;
            Shop shop = GameInfoDatabase.FindShop(bought.id);
            // When the shop id is not found, the currency check is skipped and the request is
            // still sent.
            string lack = shop != null ? Lack(shop.price) : null;
            if (lack != null)
            {
                FloatTextBox.Create(lack);
                return;
            }
            request.id = bought.id;
            Buy(WWWURL.getShopBuy, request, () => mShop.ShowReward(bought));
        }
    }

    /// <summary>
    /// The game's not-enough text when the shop's own currency cannot pay the price (each shop
    /// pays in the currency its refresh type names), or null when it can.
    /// </summary>
    private string Lack(int price)
    {
        UserInfo user = GameRuntimeData.userinfo;
        // Basic shops use the money text directly, and the others format current_lack with their
        // currency name. An unlisted refresh type returns null, so the purchase goes ahead. For
        // example, stardust 40 against a price of 50 in the PVP shop returns current_lack
        // formatted with Text00015.
        switch ((ShopRefreshType)mRefreshType)
        {
            case ShopRefreshType.BasicShopRefreshType:
                return user.money < price ? MLString.Text_JinBiBuZu : null;
            case ShopRefreshType.PvpShopRefreshType:
                return Lack(user.stardust, price, MLString.Text00015);
            case ShopRefreshType.The12PalaceShopRefreshType:
                return Lack(user.challenge_coin, price, MLString.Text00017);
            case ShopRefreshType.MatchShopRefreshType:
                return Lack(user.medal, price, MLString.Text_RongYuXunZhang);
            case ShopRefreshType.UnionShopRefreshType:
                return Lack(user.sociaty_construct, price, MLString.gonghuibi);
            case ShopRefreshType.SummonShopRefreshType:
                return Lack(user.crystal, price, MLString.Ballon_StongName);
            case ShopRefreshType.CrystalMineRefreshType:
                return Lack(GameRuntimeData.GetItemCount(GameInfoDatabase.OriginStoneID), price, MLString.MineBattleShopText);
        }
        return null;
    }

    private static string Lack(long have, int price, string currency)
    {
        // A balance equal to the price is enough, so only a strictly smaller one counts as
        // lacking.
        return have < price ? string.Format(MLString.current_lack, currency) : null;
    }

    private void Buy(string url, ShopBuyRequest request, Action showReward)
    {
        WWWRequestHelper.SendRequest2<ShopBuyRequest, PublicResponse>(url, request, response =>
        {
            // The box hides on every response, and the reward shows only when the status is true
            // and a shop was set by Init.
            gameObject.SetActive(false);
            if (response.status && mShop != null)
            {
                showReward();
            }
        });
    }
}
