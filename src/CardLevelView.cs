using UnityEngine;

/// <summary>
/// Level and experience of one hero on the victory screen: the level reached, the exp bar within
/// that level and the exp this battle gave.
/// </summary>
public class CardLevelView : MonoBehaviour
{
    public static CardLevelView Attach(GameObject go)
    {
        CardLevelView view = go.GetComponent<CardLevelView>();
        if (view == null)
        {
            view = go.AddComponent<CardLevelView>();
        }
        return view;
    }

    public void Init(UserCardData card, int level, int exp, int exp_getvalue)
    {
        SetLabel("label_level", "Lv." + level);
        SetLabel("label_exp", "+" + exp_getvalue);
        Transform bar = transform.Find("slider_exp");
        UISlider slider = bar != null ? bar.GetComponent<UISlider>() : null;
        if (slider != null)
        {
            int levelExp = GameConfig.GetCardLevelEXP(level);
            slider.value = levelExp > 0 ? Mathf.Clamp01((float)exp / levelExp) : 0f;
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
