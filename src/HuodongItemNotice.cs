/*
 * When the event is selected and has at least one option, builds the notice panel from m_opts[0]
 * only: the background and the description item, with the reward button hidden.
 */
using UnityEngine;

/// <summary>
/// An announcement among the events: its picture and text, nothing to claim.
/// </summary>
public class HuodongItemNotice : HuodongItem
{
    protected override void UpdateUI()
    {
        DestroyPanel();
        // With no options there is nothing to show, and m_opts[0] below could not be read.
        if (!huodongInfo.isSelect || m_opts.Count == 0)
        {
            return;
        }
        huodong_notice panelUi = AddPanel<huodong_notice>("ui_new/huodong_notice");
        SetBackground(panelUi.texture_bg, m_opts[0]);
        panelUi.btn_reward.gameObject.SetActive(false);
        Transform desc = m_panel.transform.Find("notice_desc_item");
        if (desc != null)
        {
            NoticeDescItem.Get(desc.gameObject).Init(m_opts[0]);
        }
    }

    public override void UpdateHint()
    {
        ui.sprite_hint.gameObject.SetActive(false);
    }
}
