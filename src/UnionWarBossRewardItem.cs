/*
 * Fills one row of the boss-ranking reward table for a rank bracket. It looks up the bracket's
 * rewards, shows them in the child slots item0 to item4, and labels the row with a single rank or
 * a rank range. Each shown slot gets an icon, an amount and a rim sprite, and its RewardInfo is
 * kept in slot order. Pressing a slot shows a tip for that reward through StateUnionWarBossRank,
 * and releasing it hides the tip.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Card2pb;



public class UnionWarBossRewardItem : MonoBehaviour
{
    bossrankrewarditem_item ui;
    RewardInfo minfo = null;
    /// <summary>
    /// Holds one RewardInfo per filled slot, where index n matches slot itemn; Ontips depends on
    /// this order.
    /// </summary>
    List<RewardInfo> infollist = new List<RewardInfo>();
    public void InitUI()
    {
        ui = gameObject.GetComponent<bossrankrewarditem_item>();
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
        
        // Cleared on every InitItem call so that a reused row keeps no rewards from an earlier
        // bracket.
        infollist.Clear();

        List<GameObject> itemintetory = new List<GameObject>();
        itemintetory.Add(item_0);
        itemintetory.Add(item_1);
        itemintetory.Add(item_2);
        itemintetory.Add(item_3);
        itemintetory.Add(item_4);

        // All five slots start hidden, so slots beyond the reward count stay hidden; for example,
        // three rewards show item0 to item2.
        foreach (GameObject go in itemintetory)
        {
            go.SetActive(false);
        }

        if (rewardlist != null)
        {
            int len = 0;
            // Expects at most five rewards, one per slot, filled in the order the list gives them.
            foreach (RandRewardDetail tmp in rewardlist)
            {
                UITexture texturereward = GenericHelper.FindChildWidgetByName<UITexture>(itemintetory[len], "Texture_image", true);
                UISprite spritereward = GenericHelper.FindChildWidgetByName<UISprite>(itemintetory[len], "sprite_image", true);
                RewardInfo info = new RewardInfo(tmp);

                // ImageIsTexture decides which of the two image widgets is filled; the other one
                // is left as it was.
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
                // The slot's own sprite becomes the reward's rim.
                itemintetory[len].GetComponent<UISprite>().spriteName = info.RimName;
                itemintetory[len].SetActive(true);
                // Assigning onPress replaces any earlier handler, so a second InitItem call does
                // not add a second handler.
                UIEventListener.Get(itemintetory[len]).onPress = Ontips;
                len++;
            }
        }
        UILabel label_rank = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_mc");
        label_rank.gameObject.SetActive(true);
        // The rank texture is hidden here, so the rank appears only as text.
        ui.texture_ranknum.gameObject.SetActive(false);
        // A bracket whose min and max both equal rankindex shows one rank, for example 3 to 3 with
        // rankindex 3. Any other case shows the min-to-max range, for example 4 to 10.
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
    /// Maps the pressed slot's name back to its reward. Any other name leaves minfo holding the
    /// last reward chosen.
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
        // The tip shows on press and hides on release, so it lasts only while the slot is held.
        if (ispressed)
        {
            StateUnionWarBossRank.share.ShowTip(minfo);
        }
        else
        {
            StateUnionWarBossRank.share.HideTip();
        }
    }
}
