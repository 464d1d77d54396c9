using UnityEngine;

/// <summary>
/// The seven-day sign-in event: one reward for each day signed in.
/// </summary>
public class HuodongItem7Daysign : HuodongItem
{
    protected override void UpdateUI()
    {
        DestroyPanel();
        if (!huodongInfo.isSelect || m_opts.Count == 0)
        {
            return;
        }
        huodong_daysign panelUi = AddPanel<huodong_daysign>("ui_new/huodong_daysign");
        ShowDailyProgress(panelUi.label_name, panelUi.label_progress, panelUi.slider_bar, panelUi.btn_reward);
    }
}
