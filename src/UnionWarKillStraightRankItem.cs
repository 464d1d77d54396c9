/*
 * Fills one row of the win-streak reward table. It shows the rewards for a streak target in slots
 * pgo_item0 to pgo_item3, labels the row with the target streak, and shows a finished mark once
 * the player's current winning streak reaches that target. Pressing a slot shows that reward's tip
 * through StateUnionWarBattleRank, and releasing it hides the tip.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Card2pb;



public class UnionWarKillStraightRankItem : MonoBehaviour
{
    score_reward_item ui;
    RewardInfo minfo = null;
    /// <summary>
    /// Holds one RewardInfo per filled slot in slot order; Ontips reads it by the slot's index.
    /// </summary>
    List<RewardInfo> infollist = new List<RewardInfo>();
    public void InitUI()
    {
        ui = gameObject.GetComponent<score_reward_item>();
    }
    public void InitItem(RewardArena arena)
    {
        InitUI();
        List<RandRewardDetail> rewardlist = GameInfoDatabase.FindReward(arena.reward_id);

        GameObject item_0 = GenericHelper.FindChildByName(this.gameObject, "pgo_item0", true);
        GameObject item_1 = GenericHelper.FindChildByName(this.gameObject, "pgo_item1", true);
        GameObject item_2 = GenericHelper.FindChildByName(this.gameObject, "pgo_item2", true);
        GameObject item_3 = GenericHelper.FindChildByName(this.gameObject, "pgo_item3", true);

        // Cleared on each call so that a reused row holds only the current rewards.
        infollist.Clear();

        List<GameObject> itemintetory = new List<GameObject>();
        itemintetory.Add(item_0);
        itemintetory.Add(item_1);
        itemintetory.Add(item_2);
        itemintetory.Add(item_3);

        // Every slot starts hidden; with two rewards, only pgo_item0 and pgo_item1 are shown.
        foreach (GameObject go in itemintetory)
        {
            go.SetActive(false);
        }

        if (rewardlist != null)
        {
            int len = 0;
            // Expects at most four rewards, since there are four slots.
            foreach (RandRewardDetail tmp in rewardlist)
            {
                UITexture texturereward = GenericHelper.FindChildWidgetByName<UITexture>(itemintetory[len], "Texture_image", true);
                UISprite spritereward = GenericHelper.FindChildWidgetByName<UISprite>(itemintetory[len], "sprite_image", true);
                RewardInfo info = new RewardInfo(tmp);

                // ImageIsTexture picks either the texture widget or the sprite widget to fill and
                // show.
                if (info.ImageIsTexture)
                {
                    texturereward.mainTexture = ResManager.LoadTexture(info.ImageName);
                    texturereward.gameObject.SetActive(true);
                }
                else
                {
                    spritereward.spriteName = info.ImageName;
                    spritereward.gameObject.SetActive(true);
                }

                UILabel labelnum = GenericHelper.FindChildWidgetByName<UILabel>(itemintetory[len], "amount", true);
                infollist.Add(info);
                labelnum.text = (info.ObjectNum).ToString();
                labelnum.gameObject.SetActive(true);
                itemintetory[len].GetComponent<UISprite>().spriteName = info.RimName;
                itemintetory[len].SetActive(true);
                // Assigning onPress replaces the slot's earlier handler.
                UIEventListener.Get(itemintetory[len]).onPress = Ontips;
                len++;
            }
        }
        // Shows the finished label when winning_streak is at least dan. For example, a streak of 5
        // against a dan of 5 shows it, but a streak of 4 does not. This line needs the player's
        // union battle record and its personal part to be present.
        ui.label_finish.gameObject.SetActive(GameRuntimeData.GameUserInfo.userSociatyBattle.personal.winning_streak>=arena.dan);
        ui.label_finish.text = MLString.Text_YiDaCheng;
        // TextLiansheng is filled with the target streak, dan.
        ui.label_score.text = string.Format(MLString.TextLiansheng, arena.dan);
    }
    void Ontips(GameObject go, bool ispressed)
    {
        if (go.name.Equals("pgo_item0"))
        {
            minfo = infollist[0];
        }
        else if (go.name.Equals("pgo_item1"))
        {
            minfo = infollist[1];
        }
        else if (go.name.Equals("pgo_item2"))
        {
            minfo = infollist[2];
        }
        else if (go.name.Equals("pgo_item3"))
        {
            minfo = infollist[3];
        }
        else if (go.name.Equals("pgo_item4"))
        {
            minfo = infollist[4];
        }
        // The tip shows while the slot is pressed and hides on release.
        if (ispressed)
        {
            StateUnionWarBattleRank.share.ShowTip(minfo);
        }
        else
        {
            StateUnionWarBattleRank.share.HideTip();
        }
    }
}
