using UnityEngine;

/// <summary>
/// The goods (jade) info block of the backpack (widget_goodsinfo): the piece's icon, name, level
/// and effect, and its buttons, which the backpack hides where it offers its own.
/// </summary>
public class WidgetGoodsInfo : MonoBehaviour
{
    public static WidgetGoodsInfo Get(GameObject go)
    {
        WidgetGoodsInfo info = go.GetComponent<WidgetGoodsInfo>();
        if (info == null)
        {
            info = go.AddComponent<WidgetGoodsInfo>();
        }
        return info;
    }

    public void UpdateUI(Card2pb.EquipGoods goods, Card2pb.UserEquipGoods userGoods, bool showLevel)
    {
        if (goods == null)
        {
            gameObject.SetActive(false);
            return;
        }
        Transform icon = transform.Find("icon");
        if (icon != null)
        {
            Icons.Get(icon.gameObject).Init(userGoods != null ? new RewardInfo(userGoods) : new RewardInfo(goods));
        }
        SetLabel("label_name", goods.name());
        SetLabel("label_level", showLevel && userGoods != null ? "Lv." + userGoods.level : string.Empty);
        SetLabel("label_desc", goods.goods_content());
    }

    public void HideButton()
    {
        Transform buttons = transform.Find("pgo_buttons");
        if (buttons != null)
        {
            buttons.gameObject.SetActive(false);
        }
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
