using System;
using UnityEngine;

/// <summary>
/// One difficulty card of the crusade's difficulty choice: its title and how far the player got.
/// Clicking it starts (or resumes) the crusade at that difficulty.
/// </summary>
public class CrusadeDiffItem : MonoBehaviour
{
    private StateCrusade.DifficultyType mType;
    private Action mStartPopUp;
    private Action mEndPopUp;

    public static CrusadeDiffItem Attach(GameObject go, StateCrusade.DifficultyType type, Action startPopUp, Action endPopUp)
    {
        CrusadeDiffItem item = go.AddComponent<CrusadeDiffItem>();
        item.mType = type;
        item.mStartPopUp = startPopUp;
        item.mEndPopUp = endPopUp;
        GenericHelper.NGUIOnClickSound(go, item.OnItemClick);
        return item;
    }

    public void OnUpdate()
    {
        SetLabel("label_title", mType == StateCrusade.DifficultyType.BRONZE ? MLString.textCrusadeDiffTitle0 : MLString.textCrusadeDiffTitle1);
        UserChallenge challenge = Challenge();
        SetLabel("label_progress", challenge != null ? string.Format("{0}/{1}", challenge.batch, StateCrusade.MAX_WAVE) : string.Empty);
        Transform lockMark = transform.Find("sprite_lock");
        if (lockMark != null)
        {
            lockMark.gameObject.SetActive(challenge == null);
        }
    }

    private UserChallenge Challenge()
    {
        UserChallenge challenge;
        GameRuntimeData.GameUserInfo.userChallenge.TryGetValue((int)mType, out challenge);
        return challenge;
    }

    private void OnItemClick(GameObject go)
    {
        // A difficulty the server keeps no record of is not open to the player yet.
        if (Challenge() == null)
        {
            if (mStartPopUp != null)
            {
                mStartPopUp();
            }
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.MeiyouKaiqi, mEndPopUp, mEndPopUp);
            return;
        }
        StateCrusade.share.SetDifficultyType(mType);
        StateCrusade.share.ToState();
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
