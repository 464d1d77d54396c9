using UnityEngine;

/// <summary>
/// A stage on the level select map: its base tile (BaseObj) and the stage it stands for
/// (IStageInfo). When the player switches difficulty the tile takes the stage of the same point
/// in that difficulty and shows its hard look; passed stages carry a bounty mark while bounty tasks
/// are running.
/// </summary>
public class StageObject : MonoBehaviour
{
    private const float ArrowHeight = 2f;

    public GameObject BaseObj;
    public StageInfo IStageInfo;

    public Vector3 GetArrowPosition()
    {
        Transform t = BaseObj != null ? BaseObj.transform : transform;
        return t.position + Vector3.up * ArrowHeight;
    }

    public void UpdateBountyTask()
    {
        bool running = false;
        if (GameRuntimeData.userinfo != null && GameRuntimeData.userinfo.bounty_task != null)
        {
            running = GameRuntimeData.userinfo.bounty_task.Exists(t => t.state == 0);
        }
        SetChild("bounty", running && IStageInfo != null && IStageInfo.IsPass);
    }

    public void UpdateHardDiffStageObj()
    {
        if (IStageInfo == null || IStageInfo.ChapterInfo == null)
        {
            return;
        }
        DifficultyType difficulty = (DifficultyType)GameRuntimeData.currentDifficulty;
        DifficultyInfo info = IStageInfo.ChapterInfo.GetDifficultyInfo(difficulty);
        if (info != null)
        {
            StageInfo stage = info.GetStateInfoByPoint(IStageInfo.StoryStage.point);
            if (stage != null)
            {
                IStageInfo = stage;
            }
        }
        bool hard = difficulty != DifficultyType.Normal;
        SetChild("hard", hard);
        SetChild("normal", !hard);
        gameObject.SetActive(IStageInfo.IsAppear);
    }

    protected void SetChild(string name, bool active)
    {
        Transform child = transform.Find(name);
        if (child != null)
        {
            child.gameObject.SetActive(active);
        }
    }
}
