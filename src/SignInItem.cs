using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// One day of the sign-in calendar of the award screen: the day's reward and count, the VIP level
/// that doubles it, and the signed and catch-up marks.
/// </summary>
public class SignInItem : MonoBehaviour
{
    private Sign mSignInfo;

    public Sign SignInfo
    {
        get { return mSignInfo; }
    }

    public void Init(Sign info)
    {
        mSignInfo = info;
        List<RandRewardDetail> rewards = GameInfoDatabase.FindReward(info.reward_id);
        if (rewards.Count > 0)
        {
            Transform icon = transform.Find("icon");
            Icons.Get(icon != null ? icon.gameObject : gameObject).Init(rewards[0]);
            SetLabel("Num", rewards[0].object_num.ToString());
        }
        SetLabel("VIP", info.vip > 0 ? string.Format(MLString.Text00022, info.vip) : string.Empty);
        bool done = info.day <= GameRuntimeData.userinfo.sign_day;
        SetChild("Sprite_OverFlag", done);
        SetChild("Sprite_Mask", done);
        SetChild("RemedyFlag", false);
    }

    public void Complete()
    {
        SetChild("Sprite_OverFlag", true);
        SetChild("Sprite_Mask", true);
        SetChild("RemedyFlag", false);
    }

    /// <summary>
    /// The day a catch-up sign-in would fill next.
    /// </summary>
    public void SetRemedyFlag()
    {
        SetLabel("RemedyFlag", MLString.TextKebuqian);
        SetChild("RemedyFlag", true);
    }

    private void SetChild(string name, bool active)
    {
        Transform t = transform.Find(name);
        if (t != null)
        {
            t.gameObject.SetActive(active);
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
