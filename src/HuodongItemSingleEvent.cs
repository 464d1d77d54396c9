/*
 * Builds the detail panel for an activity that has a single reward set, taken from the first
 * operation entry in m_opts. UpdateUI loads the panel and sets its background and description.
 * UpdateReward then turns the first reward_info entry into m_reward, fills up to five reward slots
 * and shifts the row, and UpdateBtn styles the claim button from the receive status. The button
 * calls GetReward, which sends the claim and refreshes the activity widget after the reward popup
 * closes, while pressing a slot shows a tip through Ontips. UpdateHint repeats the m_reward
 * construction, so the list hint works even if the panel was never built.
 */
using System.Collections.Generic;

using UnityEngine;

public class HuodongItemSingleEvent : HuodongItem
{
    private GameObject m_singleEventPanel;
    private RewardData m_reward;
    private GameObject m_hint;

    /// <summary>
    /// Sprite names put on btn_reward: the first while the reward can be claimed, the second
    /// otherwise.
    /// </summary>
    private const string GREEN_BTN = "new_all_zr_ann1";
    private const string GRAY_BTN = "new_all_zr_ann2";

    /// <summary>
    /// Number of reward slots looked up in the panel, named reward_1 to reward_5.
    /// </summary>
    private const int REWARD_MAX = 5;

    private RewardInfo minfo;
    private huodong_single_event ui_hdse;

    /// <summary>
    /// Rewards are appended in slot order by UpdateReward, so Ontips reads slot reward_n at index n
    /// - 1.
    /// </summary>
    private List<RewardInfo> infollist = new List<RewardInfo>();

    public HuodongItemSingleEvent()
    {
    }

   
    protected override void UpdateUI()
    {
        // The old panel is destroyed on every refresh, and a new one is built only while this
        // activity is selected.
        UnityEngine.Object.Destroy(m_singleEventPanel);
        if (huodongInfo.isSelect)
        {
            GameObject singleEventPrefab = ResManager.LoadNGUIRes("ui_new/huodong_single_event");
            m_singleEventPanel = NGUITools.AddChild(m_parentUI.pgo_right_panel, singleEventPrefab);
            ui_hdse = m_singleEventPanel.GetComponent<huodong_single_event>();

            GameObject custom = GenericHelper.FindChildByName(m_singleEventPanel, "Scroll View", false);
            GameObject prefab = GenericHelper.FindChildByName(m_singleEventPanel, "single_event_desc_item", true);
            // A null first entry leaves the panel without its image, rewards or button setup.
            if (m_opts[0] == null)
            {
                return;
            }
            var operation = m_opts[0];
            if (!string.IsNullOrEmpty(operation.img))
            {
                string texturename;
                texturename = string.Format("activity/{0}", operation.img);
                // The image is looked up under activity/ first and, if that does not load, under
                // main_language/ with the same name.
                Texture tex = ResManager.LoadTexture(texturename);
                if (tex == null)
                {
                    tex = ResManager.LoadRes<Texture>("main_language/" + operation.img);
                }
                ui_hdse.texture_bg.mainTexture = tex;
            }
            NoticeDescItem itemList = NoticeDescItem.Get(prefab);
            itemList.Init(operation);
            var scrollview = custom.GetComponent<UIScrollView>();
            scrollview.ResetPosition();
            UpdateReward();
            UpdateBtn();
        }
    }

    public override void DestroyMe()
    {
        base.DestroyMe();
        UnityEngine.Object.Destroy(m_singleEventPanel);
    }

    public override void DestroyPanel()
    {
        if (m_singleEventPanel)
        {
            GameObject.Destroy(m_singleEventPanel);
            m_singleEventPanel = null;
        }
    }


    private void UpdateBtn()
    {
        GameObject btn = GenericHelper.FindChildByName(m_singleEventPanel, "btn_reward", false);
        if (btn == null || m_reward == null)
        {
            return;
        }
        UISprite sprite = btn.GetComponent<UISprite>();
        GameObject hint = GenericHelper.FindChildByName(btn, "hint", true);
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(btn, "Label");

        // A claimable reward gets the green sprite, the hint and the claim text. A received reward
        // shows the claimed text, and any other status keeps the claim text; both of these get the
        // gray sprite and no hint.
        if (m_reward.receive == ReceiveStatus.Receivable)        // 如果没有领取，显示领取按钮
        {
            if (sprite != null)
            {
                sprite.spriteName = GREEN_BTN;
            }
            if (hint != null)
            {
                hint.SetActive(true);
            }

            if (label != null)
            {
                label.text = MLString.Text_LingJiang;
            }
        }
        else
        {
            if (m_reward.receive == ReceiveStatus.Received)
            {
                label.text = MLString.Text_YiLingJiang;     // 如果已经领取了，显示YiLingQu
            }
            else
            {
                label.text = MLString.Text_LingJiang;
            }
            if (sprite != null)
            {
                sprite.spriteName = GRAY_BTN;
            }


            if (hint != null)
            {
                hint.SetActive(false);
            }
        }

        // The click handler is attached whatever the status; GetReward itself ignores clicks
        // unless the reward is claimable.
        GenericHelper.NGUIOnClick(btn, GetReward);
    }

    private void UpdateReward()
    {
        if (m_opts[0] != null && m_opts[0].reward_info != null && m_opts[0].reward_info.Count>0)
        {
            // Only the first reward_info entry is used, paired with this activity's id and index
            // 0.
            m_reward = new RewardData(0, huodongInfo.huodongID, m_opts[0].reward_info[0]);
        }
        else
        {
            m_reward = null;
        }

        List<RewardInfo> R_list = new List<RewardInfo>();

        if (m_reward != null)
        {
            R_list = RewardInfo.Convert(m_reward.info.reward);
        }
       

        int count = 0;
        // Slot i shows reward i - 1 when that reward exists and is not null; every other slot is
        // hidden, which means all of them when there is no reward.
        for (int i = 1; i <= REWARD_MAX; i++)
        {
            bool active = false;
            GameObject reward = GenericHelper.FindChildByName(m_singleEventPanel, "reward_" + i, true);

            if (m_reward != null)
            {
                int index = i - 1;
                if (index < R_list.Count && R_list[index] != null)
                {
                    active = true;
                    count++;
                    reward.SetActive(true);
                    GameObject obj = GenericHelper.FindChildByName(reward, "icon", false);
                    Icons icon = Icons.Get(obj);
                    icon.Init(R_list[index]);
                    // Both press and release on the slot go to Ontips.
                    UIEventListener.Get(reward).onPress = Ontips;
                    icon.ShowObjectNum();

                    infollist.Add(R_list[index]);
                }
            }

            if (!active)
            {
                reward.SetActive(false);
            }
        }

        GameObject rewards = GenericHelper.FindChildByName(m_singleEventPanel, "rewards", true);
        rewards.transform.localPosition = new Vector3(0, 0, 0);
        // The row is moved right by a fixed amount for one to four rewards, more for fewer
        // rewards; for example, two rewards put it at x = 191.71, while five or none leave it at
        // 0.
        if (count == 1)
        {
            rewards.transform.localPosition = new Vector3(252.84f, 0, 0);
        }
        else if (count == 2)
        {
            rewards.transform.localPosition = new Vector3(191.71f, 0, 0);
        }
        else if (count == 3)
        {
            rewards.transform.localPosition = new Vector3(131.7f, 0, 0);
        }
        else if (count == 4)
        {
            rewards.transform.localPosition = new Vector3(62.8f, 0, 0);
        }

    }

    public override void UpdateHint()
    {
        // Built here separately from UpdateReward, so the hint follows the current m_opts without
        // the panel being open.
        if (m_opts[0] != null && m_opts[0].reward_info != null && m_opts[0].reward_info.Count>0)
        {
            m_reward = new RewardData(0, huodongInfo.huodongID, m_opts[0].reward_info[0]);
        }
        else
        {
            m_reward = null;
        }

        if (m_reward != null)
        {
            bool active = m_reward.receive == ReceiveStatus.Receivable;
            // The hint changes only when a reward exists; otherwise it keeps its previous state.
            ui.sprite_hint.gameObject.SetActive(active);
        }
    }

    private void GetReward(GameObject go)
    {
        if (m_reward.receive == ReceiveStatus.Receivable)
        {
            Card2pb.GetOperRewardRequest request = new Card2pb.GetOperRewardRequest();
            request.id = m_reward.huodongId;
            // The server identifies the reward by the activity id plus the reward index stored in
            // RewardData.
            request.reward_key = m_reward.idx;

            WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(WWWURL.getOperReward, request, (response) =>
            {
                // A false status shows nothing. On success the reward popup appears, and the
                // widget refresh waits until the popup closes.
                if (response.status)
                {
                    RewardShow.NoteOwnRewardCard(response.reward);
                    RewardShow rewardshow = RewardShow.Create(WidgetStateHuodong.share.uiroot);
                    rewardshow.Init(response.reward, () =>
                    {
                        WidgetStateHuodong.share.UpdateUI();
                    });
                }
            }, true, true, 100f);
        }

    }

    private void Ontips(GameObject go,bool ispressed)
    {
        // The pressed slot's name picks the reward; a name other than reward_1 to reward_5 keeps
        // the last chosen reward.
        if(go.name.Equals("reward_1"))
        {
            minfo = infollist[0];
        }
        else if(go.name.Equals("reward_2"))
        {
            minfo = infollist[1];
        }
        else if (go.name.Equals("reward_3"))
        {
            minfo = infollist[2];
        }
        else if (go.name.Equals("reward_4"))
        {
            minfo = infollist[3];
        }
        else if (go.name.Equals("reward_5"))
        {
            minfo = infollist[4];
        }
        // Pressing shows the tip for the chosen reward and releasing hides it.
        if (ispressed)
        {
            WidgetStateHuodong.share.ShowTip(minfo);
        }
        else
        {
            WidgetStateHuodong.share.HideTip();
        }
    }
}
