/*
 * Shows the gift-code panel while this event is selected. Its button sends the typed code to the
 * checkCDKey endpoint, then shows the reward or a tip.
 */
using UnityEngine;

/// <summary>
/// The gift-code event: the player types a code and gets its gift (Activity/checkCDKey).
/// </summary>
public class HuodongItemGiftExchange : HuodongItem
{
    private UIInput m_input;

    protected override void UpdateUI()
    {
        // The old panel is removed on every update, so an unselected event shows nothing.
        DestroyPanel();
        if (!huodongInfo.isSelect)
        {
            return;
        }
        huodong_giftexchange_event panelUi = AddPanel<huodong_giftexchange_event>("ui_new/huodong_giftexchange_event");
        Transform input = m_panel.transform.Find("input_gift_code");
        // m_input stays null if the panel has no input_gift_code child, and OnGetGift then does
        // nothing.
        m_input = input != null ? input.GetComponent<UIInput>() : null;
        GenericHelper.NGUIOnClickSound(panelUi.btn_get_gift.gameObject, OnGetGift);
    }

    public override void UpdateHint()
    {
        // The hint sprite is always hidden for this event.
        ui.sprite_hint.gameObject.SetActive(false);
    }

    private void OnGetGift(GameObject go)
    {
        // A null input or an empty code sends no request.
        if (m_input == null || string.IsNullOrEmpty(m_input.value))
        {
            return;
        }
        Card2pb.CheckCDKeyRequest request = new Card2pb.CheckCDKeyRequest();
        request.id = m_input.value;
        WWWRequestHelper.SendRequest2<Card2pb.CheckCDKeyRequest, Card2pb.CheckCDKeyResponse>(WWWURL.checkCDKey, request, response =>
        {
            // Only status 1 together with a non-null reward counts as success. The input is
            // cleared only in that case, so a failed code stays in the box, and every other
            // outcome shows the same tip.
            if (response.status == 1 && response.reward != null)
            {
                m_input.value = string.Empty;
                RewardShow.NoteOwnRewardCard(response.reward);
                RewardShow.Create(WidgetStateHuodong.share.uiroot).Init(response.reward);
            }
            else
            {
                TopbarPanel.PopupTip(string.Empty, MLString.Text00028);
            }
        });
    }
}
