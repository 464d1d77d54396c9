using UnityEngine;

/// <summary>
/// An event with several rewards, each for its own condition (counts, ranges, shop and exchange
/// events, and the Facebook share event).
/// </summary>
public class HuodongItemMultiEvent : HuodongItem
{
    /// <summary>
    /// Set once the player has shared on Facebook, which the Facebook event counts.
    /// </summary>
    public static bool FBstatus;

    protected override void UpdateUI()
    {
        DestroyPanel();
        if (!huodongInfo.isSelect || m_opts.Count == 0)
        {
            return;
        }
        huodong_multi_event panelUi = AddPanel<huodong_multi_event>("ui_new/huodong_multi_event");
        Card2pb.Operation operation = m_opts[0];
        SetBackground(panelUi.texture_bg, operation);
        panelUi.label_title.text = TStateChatNoticeNew.onNoticeChange(operation.title);
        panelUi.label_desc.text = TStateChatNoticeNew.onNoticeChange(operation.desc);
        panelUi.label_time.text = MyTime.GetRemainingTime(operation.endTime);
        BuildRewardRows(m_panel);
    }
}
