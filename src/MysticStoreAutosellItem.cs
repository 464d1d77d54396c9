using Card2pb;
using UnityEngine;

/// <summary>
/// One row of the shop's auto-sell box: a useless item the player holds, how many, and what the
/// rows sell for so far.
/// </summary>
public class MysticStoreAutosellItem : MonoBehaviour
{
    public static MysticStoreAutosellItem Get(GameObject go)
    {
        MysticStoreAutosellItem item = go.GetComponent<MysticStoreAutosellItem>();
        if (item == null)
        {
            item = go.AddComponent<MysticStoreAutosellItem>();
        }
        return item;
    }

    public void Init(UserItem userItem, Item item, RandRewardDetail reward, int priceSoFar)
    {
        Transform icon = transform.Find("icon");
        if (icon != null)
        {
            Icons.Get(icon.gameObject).Init(new RewardInfo(userItem));
        }
        SetLabel("label_name", item.name());
        SetLabel("label_number", "x" + userItem.number);
        SetLabel("label_price", (item.sell_price * userItem.number).ToString());
    }

    private void SetLabel(string name, string text)
    {
        Transform t = transform.Find(name);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
