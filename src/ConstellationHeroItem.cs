using UnityEngine;

/// <summary>
/// One hero of the collection album: the hero's icon, greyed until the player has collected it,
/// and a mark for a hero the arena lends for free.
/// </summary>
public class ConstellationHeroItem : MonoBehaviour
{
    public Card2pb.Card Card;

    public static ConstellationHeroItem Get(GameObject go)
    {
        ConstellationHeroItem item = go.GetComponent<ConstellationHeroItem>();
        if (item == null)
        {
            item = go.AddComponent<ConstellationHeroItem>();
        }
        return item;
    }

    public void Init(Card2pb.Card card, bool isCollect, bool isFreeCollect)
    {
        Card = card;
        Transform icon = transform.Find("icon");
        if (icon != null)
        {
            Icons.Get(icon.gameObject).Init(new RewardInfo(card));
        }
        SetActive("sprite_mask", !isCollect && !isFreeCollect);
        SetActive("sprite_free", isFreeCollect);
        Transform name = transform.Find("label_name");
        UILabel label = name != null ? name.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = card.name();
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    private void SetActive(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
        }
    }
}
