using UnityEngine;

/// <summary>
/// The daily recharge event: rewards for what the player recharges in a day.
/// </summary>
public class HuodongItemDayrecharge : HuodongItem
{
    protected override void UpdateUI()
    {
        DestroyPanel();
        if (!huodongInfo.isSelect || m_opts.Count == 0)
        {
            return;
        }
        huodong_dayrecharge panelUi = AddPanel<huodong_dayrecharge>("ui_new/huodong_dayrecharge");
        ShowDailyProgress(panelUi.label_name, panelUi.label_progress, panelUi.slider_bar, panelUi.btn_reward);
    }
}
