/*
 * Holds a score label, a slider and eight caption labels for a relation score view. Awake fills
 * the four score and four title captions from edStr keys prefixed widget_relation_score_, which
 * differ from the class name.
 */
using UnityEngine;

public class relation : MonoBehaviour
{
    public UILabel label_score;
    public UILabel mltext_score1;
    public UILabel mltext_score2;
    public UILabel mltext_score3;
    public UILabel mltext_score4;
    public UILabel mltext_title1;
    public UILabel mltext_title2;
    public UILabel mltext_title3;
    public UILabel mltext_title4;
    public UISlider slider_bar;

    private void Awake()
    {
        // Without an edStr instance, Awake leaves all eight captions at their prefab text.
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's bool test skips any caption the prefab leaves unassigned. label_score and
        // slider_bar are never set here.
        if (mltext_score1)
        {
            mltext_score1.text = edStr.Inst.GetStr("widget_relation_score_mltext_score1");
        }
        if (mltext_score2)
        {
            mltext_score2.text = edStr.Inst.GetStr("widget_relation_score_mltext_score2");
        }
        if (mltext_score3)
        {
            mltext_score3.text = edStr.Inst.GetStr("widget_relation_score_mltext_score3");
        }
        if (mltext_score4)
        {
            mltext_score4.text = edStr.Inst.GetStr("widget_relation_score_mltext_score4");
        }
        if (mltext_title1)
        {
            mltext_title1.text = edStr.Inst.GetStr("widget_relation_score_mltext_title1");
        }
        if (mltext_title2)
        {
            mltext_title2.text = edStr.Inst.GetStr("widget_relation_score_mltext_title2");
        }
        if (mltext_title3)
        {
            mltext_title3.text = edStr.Inst.GetStr("widget_relation_score_mltext_title3");
        }
        if (mltext_title4)
        {
            mltext_title4.text = edStr.Inst.GetStr("widget_relation_score_mltext_title4");
        }
    }

    /// <summary>
    /// LinkUI has an empty body.
    /// </summary>
    public void LinkUI()
    {
    }
}
