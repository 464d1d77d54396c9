using UnityEngine;

/// <summary>
/// Prefab bindings of the judgement effect: the number gained and its six lines of text.
/// </summary>
public class eff_judgement_getnum : MonoBehaviour
{
    public UILabel label_judge_number;
    public UILabel label_judge_tex01;
    public UILabel label_judge_tex02;
    public UILabel label_judge_tex03;
    public UILabel label_judge_tex04;
    public UILabel label_judge_tex05;
    public UILabel label_judge_tex06;
}
