/*
 * Drives one pooled backpack cell. Get finds or adds the component. SetItem stores the entry and
 * the select callback, and Init must follow to redraw. The first Init looks up the child objects
 * and hooks the click; every Init clears the selection and redraws the icon and count.
 */
using System;
using UnityEngine;

/// <summary>
/// One cell of the backpack grid. The cells are pooled: SetItem hands a cell a new entry (or
/// none, for an empty slot) and Init redraws it.
/// </summary>
public class BackpackScrollItem : MonoBehaviour
{
    public BackpackItem mItem;
    public GameObject Iconnew;

    private Action<BackpackScrollItem> mOnSelect;
    private GameObject mIcon;
    private GameObject mSelect;
    private UILabel mNumber;

    public static BackpackScrollItem Get(GameObject go)
    {
        BackpackScrollItem item = go.GetComponent<BackpackScrollItem>();
        if (item == null)
        {
            item = go.AddComponent<BackpackScrollItem>();
        }
        return item;
    }

    public void SetItem(BackpackItem item, Action<BackpackScrollItem> onSelect)
    {
        mItem = item;
        mOnSelect = onSelect;
    }

    public void Init()
    {
        // A null mIcon marks a cell that has not yet looked up its children, so the lookups and
        // the click hook happen once per cell.
        if (mIcon == null)
        {
            mIcon = Child("icon");
            mSelect = Child("sprite_select");
            Iconnew = Child("new");
            GameObject num = Child("label_number_normal");
            mNumber = num != null ? num.GetComponent<UILabel>() : null;
            GenericHelper.NGUIOnClickSound(gameObject, OnClick);
        }
        // A pooled cell may still show a previous selection, so it is cleared before each redraw.
        ShowUnselect();
        UpdateUI();
    }

    public void UpdateUI()
    {
        bool has = mItem != null;
        if (mIcon != null)
        {
            mIcon.SetActive(has);
            if (has)
            {
                // Only filled slots show an icon, drawn from the entry's RewardInfo.
                Icons.Get(mIcon).Init(mItem.info);
            }
        }
        if (mNumber != null)
        {
            // The count shows only for stacks: an entry of 1 hides it, and 5 shows "5". An empty
            // slot also clears the text.
            mNumber.gameObject.SetActive(has && mItem.number > 1);
            mNumber.text = has ? mItem.number.ToString() : string.Empty;
        }
        if (Iconnew != null)
        {
            // The "new" marker is hidden on every redraw.
            Iconnew.SetActive(false);
        }
    }

    public void ShowSelect()
    {
        if (mSelect != null)
        {
            mSelect.SetActive(true);
        }
    }

    public void ShowUnselect()
    {
        if (mSelect != null)
        {
            mSelect.SetActive(false);
        }
    }

    public void DestroyMe()
    {
        Destroy(gameObject);
    }

    private void OnClick(GameObject go)
    {
        // An empty slot has nothing to show.
        if (mItem != null && mOnSelect != null)
        {
            mOnSelect(this);
        }
    }

    private GameObject Child(string name)
    {
        Transform t = transform.Find(name);
        return t != null ? t.gameObject : null;
    }
}
