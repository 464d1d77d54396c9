/*
 * Shows one row of a friend list. The row's child widgets are found by name once, and each
 * UpdateData call then fills them from a FriendInfo. Rows are fetched through Get, which runs Init
 * only when the component is newly added. Subclasses extend Init to bind their own widgets and
 * extend UpdateData to set up their buttons. The entry last shown is kept in mFriendInfo so that
 * subclasses' click handlers know which friend they act on.
 */
using Card2pb;
using System;
using UnityEngine;
using Color = UnityEngine.Color;


public class FriendListItemBase : MonoBehaviour
{
    protected FriendInfo mFriendInfo;
    protected UILabel fpLabel;
    protected UISprite frameSprite;
    protected UITexture iconTexture;
    protected UILabel levelLabel;
    protected UILabel nameLabel;
    protected UILabel stateLabel;
    protected UILabel intimacyLabel;
    protected UILabel vipLabel;
    protected UITexture title;
    protected UISprite vipicon;
    protected UILabel Label_State;
    protected UISprite pray;
    private UILabel matchLabel;
    private UILabel staminaResetLabel;

    /// <summary>
    /// Returns the component if one is already attached. Otherwise it adds the component and runs
    /// Init, so widget binding happens once per GameObject and a reused row keeps its earlier
    /// bindings.
    /// </summary>
    public static T Get<T>(GameObject go) where T : FriendListItemBase
    {
        T cl = go.GetComponent<T>();
        if(null == cl)
        {
            cl = go.AddComponent<T>();
            cl.Init();
        }
        return cl;
    }
    
    /// <summary>
    /// title, stateLabel, staminaResetLabel, pray and matchLabel are checked for null before use,
    /// so those children are optional. UpdateData uses nameLabel, fpLabel, intimacyLabel,
    /// levelLabel, vipLabel and vipicon without checks.
    /// </summary>
    protected virtual void Init()
    {
        title = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "Texture_title");
        nameLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_name");
        fpLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_fightpoint");
        stateLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_state");
        intimacyLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_intimacy");
        vipLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_vip");
        levelLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_level");
        iconTexture = GenericHelper.FindChildWidgetByName<UITexture>(gameObject, "icon");
        frameSprite = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "frame");
        vipicon = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "icon_vip");
        pray = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "pray");
        Label_State = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "mltext_LiXian");
        matchLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_YouYuanRen");
        staminaResetLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_time");
        if (matchLabel)
        {
            matchLabel.text = MLString.YouYuanRen;
        }
    }
    
    public virtual void UpdateData(FriendInfo friendInfo)
    {
       mFriendInfo = friendInfo;
        if (title != null)
        {
            title.gameObject.SetActive(false);           
            // The title is hidden first and shown only when sex is positive and FindTitle returns
            // a record. Its texture is loaded from the activity folder using the record's img
            // name.
            if (friendInfo.sex > 0)
            {
                Title titleInfo = GameInfoDatabase.FindTitle(friendInfo.sex);                
                if (titleInfo != null)
                {
                    title.gameObject.SetActive(true);
                    string txtPath = string.Format("activity/{0}", titleInfo.img);
                    title.mainTexture = ResManager.LoadTexture(txtPath);
                }
            }            
        }
        nameLabel.text = friendInfo.name;
        
        fpLabel.text = string.Format(MLString.Text_ZhanLi0, friendInfo.fight_point);
        intimacyLabel.text = string.Format(MLString.Text00592, friendInfo.intimacy);
        if (stateLabel != null)
        {
            string showText = string.Empty;
            // This is the number of seconds since the friend's last login, measured on the server
            // clock. Under 600 shows online in green, and under 7200 shows one hour. Under a day
            // shows whole hours, so 10000 seconds gives 2. Anything longer shows whole days, so
            // 200000 gives 2.
            int serverLogintime = GameRuntimeData.userinfo.now_server_time - friendInfo.login_time;
            if (serverLogintime < 600)
            {
                showText = "[00ff00]" + MLString.union_online + "[-]";
            }
            else if (serverLogintime < 7200)
            {
                showText = string.Format(MLString.friend_offlinehour, 1);
            }
            else if (serverLogintime < 86400)
            {
                showText = string.Format(MLString.friend_offlinehour, (serverLogintime / 3600));
            }
            else
            {
                showText = string.Format(MLString.friend_offlineday, (serverLogintime / 86400));
            }
            stateLabel.text = showText;
        }
        if (staminaResetLabel != null)
        {
            if (friendInfo.is_send == (int)FriendSendType.Send)
            {
                // Adding a day and then subtracting the hour, minute and second lands on the start
                // of tomorrow in local time, and the difference is the hours left. At 21:30 that
                // is 2.5, which the int cast prints as 2. Less than one hour is raised to 1.
                DateTime dayReset = DateTime.Now;
                dayReset = dayReset.AddDays(1);
                dayReset = dayReset.Subtract(new TimeSpan(dayReset.Hour, dayReset.Minute, dayReset.Second));
                double hour = (dayReset.Subtract(DateTime.Now)).TotalHours;
                // Falls back to FriendTime when the stamina remaining-time text is empty.
                string titleText = string.IsNullOrEmpty(MLString.FriendStaminaRemainingTime) ? MLString.FriendTime : MLString.FriendStaminaRemainingTime;
                hour = (hour < 1) ? 1 : hour;
                staminaResetLabel.text = string.Format(titleText, (int)hour);
            }
            else
                staminaResetLabel.text = string.Empty;
        }
         levelLabel.text = string.Format("{0}",friendInfo.level);
        vipLabel.text = string.Format("VIP{0}", friendInfo.vip);       
        // Clears the intimacy text that was formatted earlier in this method.
        intimacyLabel.text = string.Empty;
        HttpIconManager.Get().LoadIcon(iconTexture, friendInfo.head);
        // The VIP icon is gray when the VIP level is 0.
        if (friendInfo.vip == 0)
        {
            vipicon.color = Color.gray;
        }
        else
        {
            vipicon.color = Color.white;
        }
        if (pray != null)
        {
            // The pray marker is shown only when the entry's status equals PrayFriend.
            bool active = friendInfo.status == (int)FriendNoticeType.PrayFriend;          
            pray.gameObject.SetActive(active);            
        }
    }

    protected Action mUpdateAction;
    public void SetUpdateAction(Action updateAction)
    {
        mUpdateAction = updateAction;
    }
}
