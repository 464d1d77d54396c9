using UnityEngine;

/// <summary>
/// The seven-day sign-in event: one reward for each day signed in.
/// </summary>
public class HuodongItem7Daysign : HuodongItem
{
    private GameObject m_panel;

    protected override void UpdateUI()
    {
        DestroyPanel();
        if (!huodongInfo.isSelect || m_opts.Count == 0)
        {
            return;
        }
        m_panel = AddPanel("ui_new/huodong_daysign");
        huodong_daysign panelUi = m_panel.GetComponent<huodong_daysign>();
        Card2pb.Operation operation = m_opts[0];
        panelUi.label_name.text = TStateChatNoticeNew.onNoticeChange(operation.title);
        int done = 0;
        int total = 0;
        if (operation.reward_info != null)
        {
            foreach (Card2pb.RewardInfo info in operation.reward_info)
            {
                if (info == null)
                {
                    continue;
                }
                total++;
                if (info.status != (int)ReceiveStatus.Ceased)
                {
                    done++;
                }
            }
        }
        panelUi.label_progress.text = string.Format("{0}/{1}", done, total);
        panelUi.slider_bar.value = total > 0 ? (float)done / total : 0f;
        panelUi.btn_reward.gameObject.SetActive(false);
        BuildRewardRows(m_panel);
    }

    public override void DestroyMe()
    {
        base.DestroyMe();
        DestroyPanel();
    }

    public override void DestroyPanel()
    {
        if (m_panel != null)
        {
            Destroy(m_panel);
            m_panel = null;
        }
    }
}
