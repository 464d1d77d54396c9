/*
 * Fills one row of the kill-count reward table for a rank bracket. It shows the bracket's rewards
 * in slots item0 to item4 and labels the row with one rank or a range. Each filled slot gets an
 * icon, an amount and a rim sprite, and its RewardInfo is stored by slot index. Holding a slot
 * shows that reward's tip through StateUnionWarBattleRank, and letting go hides it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Card2pb;



public class UnionWarKillNumRankItem : MonoBehaviour
{
    scorerankrewarditem ui;
    RewardInfo minfo = null;
    /// <summary>
    /// Rewards in slot order: entry n belongs to slot itemn, and Ontips reads the list that way.
    /// </summary>
    List<RewardInfo> infollist = new List<RewardInfo>();
    public void InitUI()
    {
        ui = gameObject.GetComponent<scorerankrewarditem>();
    }
    public void InitItem(RewardArena arena, int rankindex)
    {
        InitUI();
        List<RandRewardDetail> rewardlist = GameInfoDatabase.FindReward(arena.reward_id);

        GameObject item_0 = GenericHelper.FindChildByName(this.gameObject, "item0", true);
        GameObject item_1 = GenericHelper.FindChildByName(this.gameObject, "item1", true);
        GameObject item_2 = GenericHelper.FindChildByName(this.gameObject, "item2", true);
        GameObject item_3 = GenericHelper.FindChildByName(this.gameObject, "item3", true);
        GameObject item_4 = GenericHelper.FindChildByName(this.gameObject, "item4", true);
        
        // Cleared each call so that a reused row holds only the current bracket's rewards.
        infollist.Clear();

        List<GameObject> itemintetory = new List<GameObject>();
        itemintetory.Add(item_0);
        itemintetory.Add(item_1);
        itemintetory.Add(item_2);
        itemintetory.Add(item_3);
        itemintetory.Add(item_4);

        // Every slot starts hidden; with two rewards, only item0 and item1 become visible.
        foreach (GameObject go in itemintetory)
        {
            go.SetActive(false);
        }

        if (rewardlist != null)
        {
            int len = 0;
            // Expects no more than five rewards, because each reward takes the next of the five
            // slots.
            foreach (RandRewardDetail tmp in rewardlist)
            {
                UITexture texturereward = GenericHelper.FindChildWidgetByName<UITexture>(itemintetory[len], "Texture_image", true);
                UISprite spritereward = GenericHelper.FindChildWidgetByName<UISprite>(itemintetory[len], "sprite_image", true);
                RewardInfo info = new RewardInfo(tmp);

                // Only the widget that matches ImageIsTexture is filled and shown.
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
                // Sets the slot's rim sprite from the reward.
                itemintetory[len].GetComponent<UISprite>().spriteName = info.RimName;
                itemintetory[len].SetActive(true);
                // Assignment replaces the previous press handler instead of adding another one.
                UIEventListener.Get(itemintetory[len]).onPress = Ontips;
                len++;
            }
        }
        UILabel label_rank = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_mc");
        label_rank.gameObject.SetActive(true);
        // The rank texture is hidden, so the rank is shown as text only.
        ui.texture_ranknum.gameObject.SetActive(false);

        // One rank is shown only when min and max both equal rankindex, for example 1 to 1 with
        // rankindex 1; otherwise the label shows the range, such as 11 to 20.
        if (arena.max_rank == rankindex && rankindex == arena.min_rank)
        {
            label_rank.text = string.Format(MLString.ranktext, rankindex.ToString());
        }
        else
        {
            string rank = string.Format(MLString.TextDiJiDaoDiJi, arena.min_rank, arena.max_rank);
            label_rank.text = rank;
        }
    }
    /// <summary>
    /// Finds the reward by the pressed slot's name. An unmatched name keeps the previously chosen
    /// minfo.
    /// </summary>
    void Ontips(GameObject go, bool ispressed)
    {
        if (go.name.Equals("item0"))
        {
            minfo = infollist[0];
        }
        else if (go.name.Equals("item1"))
        {
            minfo = infollist[1];
        }
        else if (go.name.Equals("item2"))
        {
            minfo = infollist[2];
        }
        else if (go.name.Equals("item3"))
        {
            minfo = infollist[3];
        }
        else if (go.name.Equals("item4"))
        {
            minfo = infollist[4];
        }
        // The tip appears on press and disappears on release.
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
