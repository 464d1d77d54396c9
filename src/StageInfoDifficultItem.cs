/*
 * Get reuses or adds the component; Init stores the owner and stage, writes the difficulty name
 * into label_name and hooks the click. Init must run before a click, since OnClick sets the
 * current stage from mInfo and then asks the owner to request the battle.
 */
using UnityEngine;

/// <summary>
/// One difficulty tab of an event stage: the difficulty's name; clicking it fights the chapter's
/// stage of that difficulty.
/// </summary>
public class StageInfoDifficultItem : MonoBehaviour
{
    private WidgetStateStageInfo_Events mOwner;
    private StageInfo mInfo;

    public static StageInfoDifficultItem Get(GameObject go)
    {
        StageInfoDifficultItem item = go.GetComponent<StageInfoDifficultItem>();
        if (item == null)
        {
            item = go.AddComponent<StageInfoDifficultItem>();
        }
        return item;
    }

    public void Init(WidgetStateStageInfo_Events owner, StageInfo info)
    {
        mOwner = owner;
        mInfo = info;
        Transform name = transform.Find("label_name");
        UILabel label = name != null ? name.GetComponent<UILabel>() : null;
        if (label != null)
        {
            label.text = DifficultyInfo.GetDifficultyName(info.DifficultyInfo.DifficultyType);
        }
        GenericHelper.NGUIOnClickSound(gameObject, OnClick);
    }

    private void OnClick(GameObject go)
    {
        // currentStage is set before the request is sent.
        GameRuntimeData.currentStage = mInfo.StoryStage.id;
        mOwner.RequestEventsBattle(mInfo);
    }
}
