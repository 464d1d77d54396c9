/*
 * Init stores the hero, the prepare screen and an optional select callback. It builds the hero's
 * icon on the child lbutton_card, or on the object itself when that child is missing, and wires
 * the click. A click hands the hero to the callback when one was given, otherwise to the parent's
 * OnCardSelect. Nothing happens when there is no hero or while SetMining has flagged it. The
 * select mark shows when the hero's lineup position is above 0.
 */
using System;
using UnityEngine;

/// <summary>
/// One hero of the battle-prepare card list (prefab CardItem_chuangguan). Clicking it puts the
/// hero into (or takes it out of) the lineup; a hero busy in the mine cannot be picked.
/// </summary>
public class ChuangGuanCardItem : MonoBehaviour
{
    private UserCardData mCard;
    private StateBattlePrepare mParent;
    private Action<UserCardData> mOnSelect;
    private bool mMining;

    public void Init(UserCardData card, StateBattlePrepare parent, Action<UserCardData> onSelect)
    {
        mCard = card;
        mParent = parent;
        mOnSelect = onSelect;
        // Init clears the mining flag, so SetMining must come after Init for a hero in the mine to
        // be blocked.
        mMining = false;
        GameObject button = Child("lbutton_card");
        if (button == null)
        {
            button = gameObject;
        }
        Icons.Get(button).Init(new RewardInfo(card));
        GenericHelper.NGUIOnClickSound(button, OnClick);
        SetActive("sprite_select", card.position > 0);
        SetActive("sprite_mining", false);
    }

    public void SetMining(bool mining)
    {
        mMining = mining;
        SetActive("sprite_mining", mining);
    }

    public UserCardData GetUserCard()
    {
        return mCard;
    }

    private void OnClick(GameObject go)
    {
        if (mCard == null)
        {
            return;
        }
        if (mMining)
        {
            return;
        }
        // The callback wins over the parent; with both null a click does nothing.
        if (mOnSelect != null)
        {
            mOnSelect(mCard);
        }
        else if (mParent != null)
        {
            mParent.OnCardSelect(mCard);
        }
    }

    private GameObject Child(string name)
    {
        Transform t = transform.Find(name);
        return t != null ? t.gameObject : null;
    }

    private void SetActive(string name, bool active)
    {
        GameObject go = Child(name);
        if (go != null)
        {
            go.SetActive(active);
        }
    }
}
