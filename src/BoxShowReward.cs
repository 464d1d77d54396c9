using UnityEngine;

/// <summary>
/// Sits on one of the guild tree's three chest buttons; Init opens that chest's reward pop-up.
/// </summary>
public class BoxShowReward : MonoBehaviour
{
    public int index;

    public static BoxShowReward Get(GameObject go)
    {
        BoxShowReward box = go.GetComponent<BoxShowReward>();
        if (box == null)
        {
            box = go.AddComponent<BoxShowReward>();
        }
        return box;
    }

    public void Init(int index)
    {
        this.index = index;
        TStateBoxReward.Create(StateManager.share.ngui_2d_root, UnionTree.share, index, this, null);
    }
}
