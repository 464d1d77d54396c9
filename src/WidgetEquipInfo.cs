using UnityEngine;

/// <summary>
/// The equipment info block of the backpack and equipment list (widget_equipinfo): the piece's
/// icon, name, strengthen level, fight point and description; with a hero given, the hero
/// wearing it.
/// </summary>
public class WidgetEquipInfo : MonoBehaviour
{
    public static WidgetEquipInfo Get(GameObject go)
    {
        WidgetEquipInfo info = go.GetComponent<WidgetEquipInfo>();
        if (info == null)
        {
            info = go.AddComponent<WidgetEquipInfo>();
        }
        return info;
    }

    public void UpdateUI(Card2pb.Equip equip, UserEquipData userEquip, UserCardData card = null)
    {
        if (equip == null)
        {
            gameObject.SetActive(false);
            return;
        }
        Transform icon = transform.Find("icon");
        if (icon != null)
        {
            Icons.Get(icon.gameObject).Init(userEquip != null ? new RewardInfo(userEquip) : new RewardInfo(equip));
        }
        int level = userEquip != null ? userEquip.strengthen : 0;
        SetLabel("label_name", equip.name());
        SetLabel("label_level", level + "/" + equip.strengthen);
        SetLabel("label_fightpoint", (userEquip != null ? EquipData.FightPoint(userEquip) : EquipData.FightPoint(equip)).ToString());
        SetLabel("label_desc", equip.desc());
        SetLabel("label_owner", card != null ? card.Card.name() : string.Empty);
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
