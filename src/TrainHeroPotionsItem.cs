using Card2pb;
using UnityEngine;

/// <summary>
/// One exp potion of the hero training list: its icon and how many the player has. Clicking it
/// feeds one to the current hero (Item/useItem); each refresh brings the hero's box up to date.
/// </summary>
public class TrainHeroPotionsItem : MonoBehaviour
{
    /// <summary>
    /// The potion, and the player's stack of it (null when none is owned); the one-key upgrade of
    /// StateTrainPotion plans with both.
    /// </summary>
    public Item m_item;
    public UserItem m_userItem;

    public static TrainHeroPotionsItem Get(GameObject go)
    {
        TrainHeroPotionsItem item = go.GetComponent<TrainHeroPotionsItem>();
        if (item == null)
        {
            item = go.AddComponent<TrainHeroPotionsItem>();
        }
        return item;
    }

    public void Init(Item item)
    {
        m_item = item;
        Icons.Get(gameObject).Init(new RewardInfo(item));
        GenericHelper.NGUIOnClickSound(gameObject, OnUse);
        UpdateUI();
    }

    public void UpdateUI()
    {
        m_userItem = GameRuntimeData.FindUserItem(m_item.id);
        int count = GameRuntimeData.GetItemCount(m_item.id);
        Transform num = transform.Find("label_num");
        UILabel label = num != null ? num.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = count.ToString();
        }
        // the hero's box beside the potions shows what they gave (StateTrainInfo.share is there for it)
        if (StateTrainInfo.share != null)
        {
            StateTrainInfo.share.UpdateUI();
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    private void OnUse(GameObject go)
    {
        UserCardData card = GameRuntimeData.currentUserCardData;
        if (card == null || GameRuntimeData.GetItemCount(m_item.id) <= 0)
        {
            return;
        }
        if (card.level >= GameRuntimeData.GetCardMaxLevel(GameRuntimeData.userinfo.level))
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00721);
            return;
        }
        string uselist = "[{"
            + StateBackpack.requestStringProp("item_id", m_item.id.ToString()) + ","
            + StateBackpack.requestStringProp("item_num", "1") + ","
            + StateBackpack.requestStringProp("use_id", card.id.ToString()) + ","
            + StateBackpack.requestStringProp("use_type", "1") + "}]";
        UseItemRequest request = new UseItemRequest();
        request.uselist = uselist;
        WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, request, response => UpdateUI(), true, true, 100f);
    }
}
