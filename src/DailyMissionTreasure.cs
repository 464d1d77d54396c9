/*
 * Tracks one daily activity reward box and sets its look from its claim status. Init stops the
 * animator, hides the glow and marks the box not receivable. CanGetReward turns both on and marks
 * it receivable. HasGetReward turns them off and switches the sprite to its opened form, and
 * IsGetReward reports whether the box can be claimed now.
 */
using UnityEngine;
using Card2pb;

public class DailyMissionTreasure : MonoBehaviour
{
    public WidgetStateDayMission.StateRewardStatus status;
    public int id;
    public int index;
    public Animator treasureAni;
    public UISprite treasureMain;
    public UITexture treasureLight;
    public void Init()
    {
        treasureAni = gameObject.GetComponent<Animator>();
        treasureAni.enabled = false;
        treasureMain = gameObject.GetComponent<UISprite>();
        treasureLight = gameObject.GetComponentInChildren<UITexture>();
        treasureLight.gameObject.SetActive(false);
        status = WidgetStateDayMission.StateRewardStatus.NotReceivable;
    }
    public void CanGetReward()
    {
        treasureAni.enabled = true;
        treasureLight.gameObject.SetActive(true);
        status = WidgetStateDayMission.StateRewardStatus.Receivable;
    }

    public bool IsGetReward()
    {
        return status == WidgetStateDayMission.StateRewardStatus.Receivable;
    }

    public void HasGetReward()
    {
        treasureAni.enabled = false;
        treasureLight.gameObject.SetActive(false);
        status = WidgetStateDayMission.StateRewardStatus.Received;
        // Stripping "_open" before appending it keeps the name stable on repeat calls: "box" and
        // "box_open" both end as "box_open".
        string main = treasureMain.spriteName;
        main = main.Replace("_open", string.Empty);
        treasureMain.spriteName = main + "_open";
    }
}
