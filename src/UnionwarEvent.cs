/*
 * Small UI pieces for the union war screens. UnionwarEvent fills an event log row from a
 * UnionwareventStr, and UnionwarKillingEventItem fills a kill-ranking row; the two Str classes are
 * plain holders for those values. UnionwarRewardItem shows one win-count reward milestone,
 * compares it with the wins counted from the user's winHistory, and hands its rewards to
 * StateUnionWarPrepare when tapped. TmpSkillItem attaches an index and a reward detail to a
 * GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UnionwarEvent : MonoBehaviour
{
    public UnionwarEvent()
    {

    }
    public void InitEventItemUI(UnionwareventStr str)
    {
        UILabel time = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_event_item", true);
        UILabel content = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "content", true);
        DateTime dateTime = MyTime.ConvertUnixTimeToDateTime(str.mtime);
        // The time label is optional, but the content label is not null-checked and must exist.
        if (time != null)
        {
            // mtime is a Unix time converted by MyTime, shown as hours and minutes inside NGUI
            // color markup that [-] closes.
            time.text = "[dcdcb4]" + string.Format("{0:HH:mm}", dateTime) + "[-]";
        }
        // The description passes through TStateChatNoticeNew.onNoticeChange before display.
        content.text = TStateChatNoticeNew.onNoticeChange(str.mdesc);
    }
}

public class UnionwareventStr
{
    public int mtime;
    public string mdesc;
    public UnionwareventStr(int time, string desc)
    {
        mtime = time;
        mdesc = desc;
    }
}
public class UnionwarKillingStr
{
    public string mname;
    public int mkillingnum;
    public UnionwarKillingStr(string name, int killingnum)
    {
        mname = name;
        mkillingnum = killingnum;
    }

}

public class UnionwarKillingEventItem : MonoBehaviour
{
    public UnionwarKillingEventItem()
    {

    }
    public void InitItem(string name, int killnum, int index)
    {
        UILabel labelname = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "killer_name");
        UILabel labelkillnum = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "killer_num");
        // The rank number goes into the UILabel on the item's own GameObject, and the name and
        // count go into its children.
        UILabel order = gameObject.GetComponent<UILabel>();
        labelname.text = name;
        labelkillnum.text = killnum.ToString();
        order.text = index.ToString();
    }
}

public class UnionwarRewardItem : MonoBehaviour
{
    public UnionwarRewardItem()
    {

    }
    /// <summary>
    /// mrewardkey is the milestone's win count. mstatus is 1 once the win count has reached it, 2
    /// when one win short, and 0 otherwise.
    /// </summary>
    public int mrewardkey;
    public int mstatus;
    List<Card2pb.RandRewardDetail> mlist = new List<Card2pb.RandRewardDetail>();
    public void InitRewardItem(Card2pb.RewardInfo info, int index, bool IsFighting = false)
    {
        if (info == null)
            return;
        UITexture texreward = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Texture_reward");
        UISprite spritebox = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "Sprite_box");
        GameObject spritewin = GenericHelper.FindChildByName(gameObject, "win");
        UILabel labelwintimes = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "Label_win_times");
        UITexture TexTure_tower = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Texture_tower");
        GameObject tower_bottom = GenericHelper.FindChildByName(gameObject, "Texture");
        GameObject SpirteCheckmark = GenericHelper.FindChildByName(gameObject, "checkmark");
        spritebox.spriteName = "box_icon3";
        labelwintimes.text = string.Format(MLString.wintimes, index);
        // Worked case with 3 wins: milestones 2 and 3 get status 1, 4 gets 2 and 5 gets 0. While
        // fighting, milestone 2 skips this branch and ends as 0, while 3 still gets 1 through the
        // equality branch.
        if (UnionWarWinTimes() > info.times && UnionWarWinTimes() != info.times && !IsFighting)
        {
            texreward.gameObject.SetActive(false);
            TexTure_tower.gameObject.SetActive(false);
            spritewin.gameObject.SetActive(false);
            spritebox.gameObject.SetActive(true);
            if (SpirteCheckmark != null)
                SpirteCheckmark.gameObject.SetActive(true);
            mstatus = 1;


        }
        else if (UnionWarWinTimes() == info.times && info.times != 0)
        {
            texreward.gameObject.SetActive(false);
            TexTure_tower.gameObject.SetActive(false);
            spritewin.gameObject.SetActive(false);
            spritebox.gameObject.SetActive(true);
            if (SpirteCheckmark != null)
                SpirteCheckmark.gameObject.SetActive(true);
            mstatus = 1;




        }
        else if (UnionWarWinTimes() + 1 == info.times)
        {
            texreward.gameObject.SetActive(false);
            TexTure_tower.gameObject.SetActive(false);
            if (SpirteCheckmark != null)
                SpirteCheckmark.gameObject.SetActive(false);
            spritewin.gameObject.SetActive(true);
            mstatus = 2;
        }
        else
        {
            texreward.gameObject.SetActive(false);
            TexTure_tower.gameObject.SetActive(false);
            spritewin.gameObject.SetActive(false);
            spritebox.gameObject.SetActive(true);
            if (SpirteCheckmark != null)
                SpirteCheckmark.gameObject.SetActive(false);
            mstatus = 0;
        }
        mrewardkey = info.times;
        // Rewards are converted once and kept, so a later tap can open the panel without the
        // RewardInfo.
        mlist = RewardUtils.Convert(info.reward);
        GenericHelper.NGUIOnClickSound(spritebox.gameObject, OnBtnClickShowRewardPanel);
    }

    void OnBtnClickShowRewardPanel(GameObject go)
    {
        // Registers itself first so StateUnionWarPrepare knows which milestone the panel belongs
        // to.
        StateUnionWarPrepare.share.munionwarrewarditem = this;
        StateUnionWarPrepare.share.ShowPrepareRewardPanel(mlist);
    }

    /// <summary>
    /// True as soon as any winHistory entry equals 1; missing battle data, mySociaty or winHistory
    /// gives false.
    /// </summary>
    static public bool IsUnionwarEverWin()
    {
        bool isEverWin = false;
        Card2pb.UserSociatyBattle userSociatyBattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        if (userSociatyBattle == null)
            return false;
        Card2pb.UserSociatyBattleMySociaty userSociatyBattleMySociaty = userSociatyBattle.mySociaty;
        if (userSociatyBattleMySociaty == null)
            return false;
        List<int> winHistory = userSociatyBattleMySociaty.winHistory;
        if (winHistory == null)
            return false;
        if (winHistory.Count > 0)
        {
            foreach (int e in winHistory)
            {
                if (e == 1)
                {
                    return true;
                }
            }
        }
        return isEverWin;
    }

    /// <summary>
    /// Counts the winHistory entries equal to 1, so [1,0,1] gives 2; missing data at any level
    /// gives 0. InitRewardItem may call it up to four times per item.
    /// </summary>
    static public int UnionWarWinTimes()
    {
        int wins = 0;

        Card2pb.UserSociatyBattle userSociatyBattle = GameRuntimeData.GameUserInfo.userSociatyBattle;
        if (userSociatyBattle == null)
            return 0;
        Card2pb.UserSociatyBattleMySociaty userSociatyBattleMySociaty = userSociatyBattle.mySociaty;
        if (userSociatyBattleMySociaty == null)
            return 0;
        List<int> winHistory = userSociatyBattleMySociaty.winHistory;
        if (winHistory == null)
            return 0;
        if (winHistory.Count > 0)
        {
            foreach (int e in GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.winHistory)
            {
                if (e == 1)
                {
                    wins++;
                }
            }
        }
        return wins;
    }
}

public class TmpSkillItem : MonoBehaviour
{
    public int index;

    public Card2pb.RandRewardDetail detail;

    /// <summary>
    /// Get-or-add: repeated calls on one object return the same component instead of stacking
    /// copies.
    /// </summary>
    public static TmpSkillItem GetItem(GameObject go)
    {
        TmpSkillItem item = go.GetComponent<TmpSkillItem>();
        if (item == null)
        {
            item = go.AddComponent<TmpSkillItem>();
        }

        return item;
    }
}
