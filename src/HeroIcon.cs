using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One column of a mine's defending lineup: the front-row hero's icon and, under it, the
/// back-row (servant) hero's; an empty column is hidden.
/// </summary>
public class HeroIcon : MonoBehaviour
{
    public static HeroIcon Attach(GameObject go)
    {
        HeroIcon icon = go.GetComponent<HeroIcon>();
        if (icon == null)
        {
            icon = go.AddComponent<HeroIcon>();
        }
        return icon;
    }

    public void UpdateInfo(Card2pb.CardBaseInfo front, Card2pb.CardBaseInfo back, List<Card2pb.UserEquip> equips)
    {
        gameObject.SetActive(front != null);
        if (front == null)
        {
            return;
        }
        Show("front", front);
        Transform backIcon = transform.Find("back");
        if (backIcon != null)
        {
            backIcon.gameObject.SetActive(back != null);
        }
        if (back != null)
        {
            Show("back", back);
        }
    }

    private void Show(string name, Card2pb.CardBaseInfo card)
    {
        Transform t = transform.Find(name);
        Icons.Get(t != null ? t.gameObject : gameObject).Init(new RewardInfo(card));
    }
}
