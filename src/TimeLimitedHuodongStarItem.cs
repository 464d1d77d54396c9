using Card2pb;
using UnityEngine;

/// <summary>
/// One star marker of the first/second recharge screens: one per time-limited gift event, lit
/// while its gift can be claimed.
/// </summary>
public class TimeLimitedHuodongStarItem : MonoBehaviour
{
    public Operation operation;

    public void InitItem(Operation operation)
    {
        this.operation = operation;
        bool claimable = operation.reward_info != null
            && operation.reward_info.Exists(r => r != null && r.status == (int)HuodongItem.ReceiveStatus.Receivable);
        Transform lit = transform.Find("sprite_light");
        if (lit != null)
        {
            lit.gameObject.SetActive(claimable);
        }
    }
}
