/*
 * Holds labels for a relation info block. Awake writes localized text into the three mltext_
 * captions, using keys prefixed widget_relationInfo_left_, while the six label_ fields are not set
 * here.
 */
using UnityEngine;

public class relationinfo : MonoBehaviour
{
    public UILabel label_condition;
    public UILabel label_disactive;
    public UILabel label_equip;
    public UILabel label_level;
    public UILabel label_prop;
    public UILabel label_score;
    public UILabel mltext_label_condition_l;
    public UILabel mltext_label_prop_l;
    public UILabel mltext_label_score_l;

    private void Awake()
    {
        // Returns early without edStr, and skips any unassigned caption through Unity's bool test.
        if (edStr.Inst == null)
        {
            return;
        }
        if (mltext_label_condition_l)
        {
            mltext_label_condition_l.text = edStr.Inst.GetStr("widget_relationInfo_left_mltext_label_condition_l");
        }
        if (mltext_label_prop_l)
        {
            mltext_label_prop_l.text = edStr.Inst.GetStr("widget_relationInfo_left_mltext_label_prop_l");
        }
        if (mltext_label_score_l)
        {
            mltext_label_score_l.text = edStr.Inst.GetStr("widget_relationInfo_left_mltext_label_score_l");
        }
    }

    public void LinkUI()
    {
    }
}
