using Card2pb;
using UnityEngine;

/// <summary>
/// One slot of a shop list (prefab ui_arena_shop_item). A click opens the shop's buy box for the
/// slot; a bought slot is shown as sold and no longer opens it.
/// </summary>
public class BaseShopItem : MonoBehaviour
{
    private ui_arena_shop_item ui;
    private ShopBaseItem mItem;
    private drawRewards mDrawReward;
    private int mIndex;
    private bool mSold;

    public static BaseShopItem Get(GameObject go)
    {
        BaseShopItem item = go.GetComponent<BaseShopItem>();
        if (item == null)
        {
            item = go.AddComponent<BaseShopItem>();
        }
        item.ui = go.GetComponent<ui_arena_shop_item>();
        return item;
    }

    public void Init(ShopBaseItem item)
    {
        mItem = item;
        mDrawReward = null;
        Shop shop = GameInfoDatabase.FindShop(item.id);
        if (shop != null)
        {
            ShowReward(new RewardInfo(RewardUtils.Convert(shop)), shop.price);
        }
        ui.label_unlock.gameObject.SetActive(false);
        SetSold(item.is_shop == 1);
        GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, OnBuy);
    }

    /// <summary>
    /// A guild shop slot past the ones the guild's shop level opens: it shows the shop level that
    /// opens it and cannot be bought.
    /// </summary>
    public void InitUnionShopItem(ShopBaseItem item, int index)
    {
        Init(item);
        int level = 0;
        foreach (SociatyBasic sb in GameInfoDatabase.info.sociatyBasic)
        {
            if (sb.shop_num > index && (level == 0 || sb.level < level))
            {
                level = sb.level;
            }
        }
        ui.label_unlock.gameObject.SetActive(true);
        ui.label_unlock.text = string.Format(MLString.UnionShopUnlockSHopitem, level);
        ui.btn_buy.enabled = false;
    }

    public void Init(drawRewards item, int index)
    {
        mItem = null;
        mDrawReward = item;
        mIndex = index;
        var infos = RewardInfo.Convert(item.reward);
        if (infos.Count > 0)
        {
            ShowReward(infos[0], -1);
        }
        ui.label_unlock.gameObject.SetActive(false);
        SetSold(item.state == 1);
        GenericHelper.NGUIOnClickSound(ui.btn_buy.gameObject, OnBuy);
    }

    public void IsBallonShoped()
    {
        SetSold(true);
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    private void ShowReward(RewardInfo info, int price)
    {
        ui.label_name.text = info.ObjectNum > 1 ? info.ObjectName + " x" + info.ObjectNum : info.ObjectName;
        ui.label_button.text = price >= 0 ? price.ToString() : string.Empty;
        Transform icon = transform.Find("icon");
        if (icon != null)
        {
            Icons.Get(icon.gameObject).Init(info);
        }
    }

    /// <summary>
    /// The shop table id of the slot (the draw index for a balloon slot).
    /// </summary>
    public int GetId()
    {
        if (mItem != null)
        {
            return mItem.id;
        }
        return mIndex;
    }

    /// <summary>
    /// Marks the slot as bought.
    /// </summary>
    public void IsShoped()
    {
        SetSold(true);
    }

    private void SetSold(bool sold)
    {
        mSold = sold;
        ui.pgo_sale.SetActive(sold);
        ui.btn_buy.enabled = !sold;
    }

    private void OnBuy(GameObject go)
    {
        if (mSold || StateBaseShop.share == null)
        {
            return;
        }
        if (mDrawReward != null)
        {
            StateBaseShop.share.ShowBuyBox(mDrawReward, mIndex);
        }
        else
        {
            StateBaseShop.share.ShowBuyBox(mItem);
        }
    }
}
