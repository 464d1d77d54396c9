/*
 * Fills one ranking row, either from a leaderboard user or from the local player's data. Both Init
 * methods first fetch the row's view, and the caller must set optid beforehand because it picks
 * the score field and format. Rewarded rows get two icon buttons whose press shows a shared tip
 * and whose release hides it.
 */
using UnityEngine;
using Card2pb;
using System.Collections.Generic;

public class HuodongItemRankItem : MonoBehaviour
{
    public int optid;
    /// <summary>
    /// Created on the first press and reused afterwards; HideTip only deactivates it.
    /// </summary>
    CommonTip mTip = null;

    huodongrankitem ui;

    public void InitUserData(LeadBoardUser otherUserData, int rewardId)
    {
        InitUI();

        ui.label_level.text = otherUserData.level.ToString();
        ui.label_name.text = otherUserData.name;
        // Option 224 shows fight points; the other listed ids all show story_star, each with its
        // own format string.
        if (optid == 224)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemFightPoint, otherUserData.fight_point);
        }
        else if (optid == 243)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemDraw, otherUserData.story_star);
        }
        else if (optid == 244)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemPoint, otherUserData.story_star);
        }
        else if (optid == 245)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemScore, otherUserData.story_star);
        }
        else if (optid == 246)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemMine, otherUserData.story_star);
        }

        ui.label_rank.text = otherUserData.rank.ToString();
        HttpIconManager.Get().LoadIcon(ui.texture_icon, otherUserData.head);
        // The rank badge shows only for ranks of 3 or less.
        if (otherUserData.rank > 3)
        {
            ui.sprite_rankicon.gameObject.SetActive(false);
        }
        else
        {
            ui.sprite_rankicon.gameObject.SetActive(true);
        }
        // rewardId is the original_price the caller took from the matched reward entry; the first
        // two details fill the two buttons, so the entry needs at least two or indexing throws.
        List<RandRewardDetail> rewardInfos = GameInfoDatabase.FindReward(rewardId);
        RandRewardDetail t1 = rewardInfos[0];
        RandRewardDetail t2 = rewardInfos[1];
        RewardInfo rewardInfo1 = new RewardInfo(t1);
        RewardInfo rewardInfo2 = new RewardInfo(t2);
        SetReward(ui.btn_reward1.gameObject, rewardInfo1);
        SetReward(ui.btn_reward2.gameObject, rewardInfo2);

        // Null-checked so row prefabs without these labels still work.
        if (ui.mltext_norank != null)
        {
            ui.mltext_norank.gameObject.SetActive(false);
        }
        if (ui.mltext_noreward != null)
        {
            ui.mltext_noreward.gameObject.SetActive(false);
        }
    }

    public void InitSelfData()
    {
        InitUI();

        // The self row uses local player data rather than the leaderboard and hides rank, badge
        // and rewards.
        Card2pb.UserInfo myUserData = GameRuntimeData.userinfo;

        ui.label_level.text = myUserData.level.ToString();
        ui.label_name.text = myUserData.nickname;
        if (optid == 224)
        {
            ui.label_fighpoint.text = string.Format(MLString.HuodongRankItemFightPoint, myUserData.fight_point);
        }
        else
        {
            // Other options have no local value to show, so the score stays blank.
            ui.label_fighpoint.text = string.Empty;
        }
        ui.label_rank.gameObject.SetActive(false);
        HttpIconManager.Get().LoadIcon(ui.texture_icon, myUserData.head);
        ui.sprite_rankicon.gameObject.SetActive(false);
        ui.mltext_rewardname.gameObject.SetActive(false);
        ui.btn_reward1.gameObject.SetActive(false);
        ui.btn_reward2.gameObject.SetActive(false);
        if (ui.mltext_norank != null)
        {
            ui.mltext_norank.gameObject.SetActive(true);
        }
        if (ui.mltext_noreward != null)
        {
            ui.mltext_noreward.gameObject.SetActive(true);
        }
    }

    void SetReward(GameObject btngo, RewardInfo rewardInfo)
    {
        Icons iconItem = Icons.Get(btngo);
        iconItem.ShowObjectNum();
        iconItem.Init(rewardInfo);

        iconItem.EnableCollider();
        // Assigning onPress replaces the earlier handler, so refilling a reused row does not stack
        // handlers.
        UIEventListener.Get(btngo).onPress = delegate(GameObject go, bool state)
        {
            if (state)
            {
                // Reads the icon's RewardInfo at press time, so the tip follows the latest Init.
                ShowTip(iconItem.RewardInfo);
            }
            else
            {
                HideTip();
            }
        };
    }

    void InitUI()
    {
        ui = GetComponent<huodongrankitem>();
    }

    public void ShowTip(RewardInfo rewardInfo)
    {
        // A null reward leaves any open tip as it is.
        if (rewardInfo == null)
        {
            return;
        }
        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }
}
