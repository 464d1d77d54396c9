/*
 * Shows one battle record in a row. SetCallback hooks the revenge button and UpdateInfo fills the
 * labels. A revenge tap sends a request with the opponent's user id and passes the response to the
 * callback.
 */
using System;
using UnityEngine;

/// <summary>
/// A row of the mine battle history: the opponent, the outcome and the time; its revenge button
/// fetches the opponent's mines and hands them to the callback.
/// </summary>
public class BattleEventItem : MonoBehaviour
{
    private Action<Card2pb.GetMineByUseridResponse> mCallback;
    private BattleEvent mEvent;

    public void SetCallback(Action<Card2pb.GetMineByUseridResponse> callback)
    {
        mCallback = callback;
        // The click goes to the child named btn_revenge, not to the row itself.
        GenericHelper.NGUIOnClickSound(gameObject, "btn_revenge", OnRevenge, string.Empty, true);
    }

    public void UpdateInfo(BattleEvent battleEvent)
    {
        mEvent = battleEvent;
        SetText("label_name", battleEvent.nickname);
        // A result above 0 shows the win sprite, and 0 or below shows the lose sprite, so exactly
        // one of them is visible.
        SetActive("sprite_win", battleEvent.result > 0);
        SetActive("sprite_lose", battleEvent.result <= 0);
        // The unix time is shown as month-day hour:minute.
        SetText("label_time", MyTime.ConvertUnixTimeToDateTime(battleEvent.time).ToString("MM-dd HH:mm"));
    }

    private void OnRevenge(GameObject go)
    {
        // Until UpdateInfo has run there is no opponent to ask for.
        if (mEvent == null)
        {
            return;
        }
        Card2pb.LeadBoardLineupRequest request = new Card2pb.LeadBoardLineupRequest();
        request.user_id = mEvent.user_id;
        // The response reaches the callback as it is; with no callback set, it is dropped.
        WWWRequestHelper.SendRequest2<Card2pb.LeadBoardLineupRequest, Card2pb.GetMineByUseridResponse>(WWWURL.getMineByUserid, request, r =>
        {
            if (mCallback != null)
            {
                mCallback(r);
            }
        });
    }

    private void SetActive(string child, bool active)
    {
        GameObject go = GenericHelper.FindChildByName(gameObject, child, true);
        if (go != null)
        {
            go.SetActive(active);
        }
    }

    private void SetText(string child, string text)
    {
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, child, true);
        if (label != null)
        {
            label.text = text;
        }
    }
}
