using Card2pb;
using UnityEngine;

/// <summary>
/// One of the four rune slots of the quality (rune) screen: the rune its growth step asks for, and
/// whether the current hero has filled it or could fill it from the backpack; a click shows where
/// the rune drops.
/// </summary>
public class HeroRuneBtn : MonoBehaviour
{
    public int Index;
    private CardColorGrowConfig mConfig;

    public static HeroRuneBtn Get(GameObject go)
    {
        HeroRuneBtn btn = go.GetComponent<HeroRuneBtn>();
        if (btn == null)
        {
            btn = go.AddComponent<HeroRuneBtn>();
        }
        return btn;
    }

    public void Init(int index, CardColorGrowConfig config)
    {
        Index = index;
        mConfig = config;
        Transform active = transform.Find("sprite_active");
        if (active != null)
        {
            active.gameObject.SetActive(IsActive);
        }
        GenericHelper.NGUIOnClickSound(gameObject, OnClick);
    }

    // The slot's rune: where it drops (StateRuneSource reads GameRuntimeData.currentRune).
    private void OnClick(GameObject go)
    {
        if (mConfig == null || StateHeroRune.share == null)
        {
            return;
        }
        GameRuntimeData.currentRune = mConfig.item_id;
        StateHeroRune.share.ToRuneSource();
    }

    public bool IsActive
    {
        get
        {
            UserCardData card = GameRuntimeData.currentUserCardData;
            if (card == null)
            {
                return false;
            }
            switch (Index)
            {
                case 0: return card.rune_1 != 0;
                case 1: return card.rune_2 != 0;
                case 2: return card.rune_3 != 0;
                case 3: return card.rune_4 != 0;
            }
            return false;
        }
    }

    public bool CanActive()
    {
        if (IsActive || mConfig == null)
        {
            return false;
        }
        Card2pb.UserRune rune = GameRuntimeData.FindUserRune(mConfig.item_id);
        return rune != null && rune.number > 0;
    }
}
