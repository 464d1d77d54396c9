/*
 * Shows one hero attribute in a training row. Init records a baseline value without showing a
 * gain. Each RefreshProp recomputes the value and, if it rose, shows "+gain" for 1.5 seconds. The
 * attribute is chosen by index: 1 to 12 map to fixed getters and names, and any other index,
 * including 13, maps to the last one.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// One attribute row (1 to 13) of the hero training screen: its name and value at full strength;
/// after training, the gain shows for a moment beside it.
/// </summary>
public class TrainHeroPropItem : MonoBehaviour
{
    /// <summary>
    /// Passed unchanged as the first argument to every attribute getter, with all multipliers at 1,
    /// so every row is computed the same way.
    /// </summary>
    private const int FullPercent = 511;
    private const float AddSeconds = 1.5f;

    private UserCardData mCard;
    private int mIndex;
    /// <summary>
    /// The last value shown, used as the baseline for the next gain.
    /// </summary>
    private int mValue;

    public static TrainHeroPropItem Get(GameObject go)
    {
        TrainHeroPropItem item = go.GetComponent<TrainHeroPropItem>();
        if (item == null)
        {
            item = go.AddComponent<TrainHeroPropItem>();
        }
        return item;
    }

    public void Init(UserCardData card, int index)
    {
        mCard = card;
        mIndex = index;
        mValue = Value();
        SetLabel("label_name", Name());
        SetLabel("label_value", mValue.ToString());
        ClearAddLabel();
    }

    public void RefreshProp()
    {
        int value = Value();
        // Only a rise shows a gain: going from 120 to 135 shows "+15". A fall or an equal value
        // just updates the label.
        if (value > mValue)
        {
            // Stopping the previous ShowAdd keeps its timer from clearing the newer gain before
            // its 1.5 seconds are up.
            StopAllCoroutines();
            StartCoroutine(ShowAdd(value - mValue));
        }
        mValue = value;
        SetLabel("label_value", mValue.ToString());
    }

    public void ClearAddLabel()
    {
        SetLabel("label_add", string.Empty);
    }

    private IEnumerator ShowAdd(int add)
    {
        SetLabel("label_add", "+" + add);
        yield return new WaitForSeconds(AddSeconds);
        ClearAddLabel();
    }

    private string Name()
    {
        switch (mIndex)
        {
            case 1: return MLString.wuatttextlong;
            case 2: return MLString.faatttextlong;
            case 3: return MLString.hujiatextlong;
            case 4: return MLString.fakangtextlong;
            case 5: return MLString.lifetextlong;
            case 6: return MLString.Text00569;
            case 7: return MLString.Text00570;
            case 8: return MLString.Text00571;
            case 9: return MLString.Text00572;
            case 10: return MLString.Text00573;
            case 11: return MLString.Text00574;
            case 12: return MLString.Text00575;
            default: return MLString.XiXue;
        }
    }

    private int Value()
    {
        // The current hero takes priority over the card given to Init, and at least one of them
        // must be non-null.
        UserCardData c = GameRuntimeData.currentUserCardData ?? mCard;
        switch (mIndex)
        {
            case 1: return c.get_physical_atk(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 2: return c.get_magic_atk(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 3: return c.get_physical_def(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 4: return c.get_magic_def(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 5: return c.get_life(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 6: return c.get_crit(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 7: return c.get_crit_hurt(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 8: return c.get_attack_speed_level(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 9: return c.get_dodge(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 10: return c.get_block(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 11: return c.get_tough(FullPercent, 1f, 1f, 1f, 1f, 1f);
            case 12: return c.get_life_recover(FullPercent, 1f, 1f, 1f, 1f, 1f);
            default: return c.get_suck_level(FullPercent, 1f, 1f, 1f, 1f, 1f);
        }
    }

    private void SetLabel(string name, string text)
    {
        // Labels are looked up by child name on every call. A missing child or UILabel is silently
        // skipped.
        Transform t = transform.Find(name);
        UILabel label = t != null ? t.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = text;
        }
    }
}
