/*
 * Turns a list entry into a section header. InitItem caches the poweritemlist on the same
 * GameObject, shows its header object, hides its item object, stores the optional str in desc, and
 * writes a localized boss-level title whose grade letter follows PowerType.
 */
using UnityEngine;

public class Powerscrollview : MonoBehaviour
{
    public poweritemlist ui;
    public int Line;
    public string desc;

    public void InitItem(PowerType type, string str = null)
    {
        ui = base.gameObject.GetComponent<poweritemlist>();
        ui.pgo_powertype.SetActive(true);
        ui.pgo_poweritem.SetActive(false);
        desc = str;
        // Title_1, Title_2 and Title_3 give C, B and A. Title_0 matches no case, so the label
        // keeps its old text.
        switch (type)
        {
            case PowerType.Title_1:
                ui.pgo_powertype.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "C");
                break;

            case PowerType.Title_2:
                ui.pgo_powertype.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "B");
                break;

            case PowerType.Title_3:
                ui.pgo_powertype.GetComponent<UILabel>().text = string.Format(MLString.TextXLevelBossDream, "A");
                break;
        }
    }

    public enum PowerType
    {
        Title_0,
        Title_1,
        Title_2,
        Title_3
    }
}
