using UnityEngine;

/// <summary>
/// One hero tile of the hero lists (hero screen, training). It shows the hero's icon, marks the
/// current hero, a hero in the lineup and a hero with something to do; a hero the player only
/// holds shards of is shown greyed.
/// </summary>
public class HeroItem : HeroItemBase
{
    public UserCardData UserCardData;
    public bool isFightCard;
    public bool isTrainCard;

    private bool mInfoOnly;

    public static HeroItem Get(GameObject go)
    {
        return GetTile<HeroItem>(go);
    }

    /// <summary>
    /// infoOnly shows the hero without the select and hint marks.
    /// </summary>
    public void Init(UserCardData card, bool infoOnly)
    {
        UserCardData = card;
        mInfoOnly = infoOnly;
        UpdateUI();
        Select();
    }

    public void UpdateUI()
    {
        if (UserCardData == null)
        {
            return;
        }
        Icons.Get(gameObject).Init(new RewardInfo(UserCardData));
        SetActive("sprite_fight", isFightCard);
        SetActive("sprite_mask", UserCardData.isFakeData);
        bool hint;
        if (mInfoOnly)
        {
            hint = false;
        }
        else if (UserCardData.isFakeData)
        {
            hint = UserCardData.CanCompose();
        }
        else if (isTrainCard)
        {
            hint = UserCardData.HaveExp();
        }
        else
        {
            hint = UserCardData.CanUpgradeStar() || UserCardData.CanAnySkillUpgrade() || UserCardData.CanAnyRuneActive();
        }
        SetActive("sprite_hint", hint);
    }

    public void Select()
    {
        SetActive("sprite_select", !mInfoOnly && UserCardData != null && GameRuntimeData.currentUserCardData == UserCardData);
    }
}
