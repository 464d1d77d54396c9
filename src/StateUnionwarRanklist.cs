using UnityEngine;

/// <summary>
/// One guild row of the guild war ranking: the guild's name.
/// </summary>
public class StateUnionwarRanklist : MonoBehaviour
{
    public void InitItem(SociatyBattleRankSociatyInfo info)
    {
        SetLabel("label_name", info.name);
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
