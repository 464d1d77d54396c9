/*
 * Shows a row for a friend notice with two buttons whose meaning depends on the notice type. Add
 * and pray notices get reject and accept; removal notices get delete and chat. The caller passes a
 * NoticeStatus with each UpdateData, and the response handlers record outcomes on that same object
 * and dim the buttons, so the caller sees the flags. Reject and accept call startAction before
 * their dialog or request and call endAction when the resulting box closes.
 */
using Card2pb;
using System;
using UnityEngine;


public class NoticeFriendListItem : FriendListItemBase
{
    private UISprite button1;
    private UILabel label1;
    private UISprite button2;
    private UILabel label2;
    private UILabel messageLabel;
    private FriendNoticeType noticeType;

    /// <summary>
    /// Sprite names for an enabled and a dimmed button.
    /// </summary>
    private const string button_active = "new_all_ann1";
    private const string button_inactive = "new_all_ann2";
    private NoticeStatus mStatus;
    private Action startAction;
    private Action endAction;

    protected override void Init()
    {
        base.Init();

        button1 = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "button1");

        label1 = GenericHelper.FindChildWidgetByName<UILabel>(button1.gameObject, "Label");

        button2 = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "button2");

        label2 = GenericHelper.FindChildWidgetByName<UILabel>(button2.gameObject, "Label");

        messageLabel = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_message");
    }
    
    /// <summary>
    /// Both sprites are reset to active first because rows are reused. A rejected or accepted
    /// notice dims both buttons, while a deleted one dims only the first. The base UpdateData then
    /// fills the shared fields and sets mFriendInfo.
    /// </summary>
    public void UpdateData(FriendInfo friendInfo, NoticeStatus status)
    {   
        mStatus = status;    
        button1.spriteName = button_active;        
        button2.spriteName = button_active;
        if (mStatus.Rejected)
        {
            button1.spriteName = button_inactive;
            button2.spriteName = button_inactive;
        }
        else if (mStatus.Accepted)
        {
            button1.spriteName = button_inactive;
            button2.spriteName = button_inactive;
        }
        else if (mStatus.Deleted)
        {
            button1.spriteName = button_inactive;
        }
        
        noticeType = (FriendNoticeType)friendInfo.status;
        base.UpdateData(friendInfo);
        // Handlers are bound here rather than in Init because the same button does different
        // things per notice type. Other notice types leave the labels and handlers as they were.
        if (noticeType == FriendNoticeType.AddFriend || noticeType == FriendNoticeType.PrayFriend)
        {
            label1.text = MLString.Text00593;
            label2.text = MLString.Text00594;            
            GenericHelper.NGUIOnClickSound(button1.gameObject, OnRejectClick, string.Empty);
            GenericHelper.NGUIOnClickSound(button2.gameObject, OnAcceptClick, string.Empty); 
            messageLabel.text = MLString.Text00595;

            // Only friend ids below 10000 attach the accept button to the friend-accept guide.
            if (friendInfo.friend_id < 10000)
            {
                GuideManager.Share.InitData(button2.transform, GuideType.Guide_Friend_Accept);
            }
        }
        else if(noticeType == FriendNoticeType.DelFriend)
        {
            label1.text = MLString.Text00596;
            label2.text = MLString.Text00597;
            GenericHelper.NGUIOnClickSound(button1.gameObject, OnDeleteClick, string.Empty);
            GenericHelper.NGUIOnClickSound(button2.gameObject, OnChatClick, string.Empty);
            messageLabel.text = MLString.Text00598;
        }
    }  
    
    #region DelegateToEvent
    /// <summary>
    /// Does nothing once the notice is accepted or rejected. In the confirmation box, choice 1
    /// sends the rejection and any other choice just calls endAction.
    /// </summary>
    private void OnRejectClick(GameObject go)
    {
        if (mStatus.Accepted || mStatus.Rejected)
        {
            return;
        }
        startAction();
        WarningBoxData box = new WarningBoxData();
        box.body = MLString.Text00599;
        box.Button1String = MLString.Text00600;
        box.Button2String = MLString.Text00601;
        WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, box, (int select) =>
        {
            if (select == 1)
            {
                Reject();
            }
            else
            {
                endAction();
            }
        }, true);
    }
    void Reject()
    {
        processApplyListRequest request = new processApplyListRequest();
        // verify false sends a rejection to processApplyList; Accept sends the same request with
        // verify true.
        request.verify = false;
        request.f_id = mFriendInfo.friend_id;
        WWWRequestHelper.SendRequest2<processApplyListRequest, PublicIntResponse>(WWWURL.game_url + "Friend/processApplyList", request, OnReject);
    }
    /// <summary>
    /// Status 1 marks the notice rejected and dims both buttons. Any other status shows a generic
    /// error box, and endAction runs when that box closes.
    /// </summary>
    void OnReject(PublicIntResponse response)
    {
        if (response.status == 1)
        {
            mStatus.Rejected = true;
            button1.spriteName = button_inactive;
            button2.spriteName = button_inactive;
            endAction();
        }
        else
        {
            WarningBoxData tip = new WarningBoxData();
            tip.body = MLString.Text00582;
            TStateWarningBox.Create(tip, (int i) =>
            {
                endAction();
            });
        }
		
    }
    private void OnAcceptClick(GameObject go)
    {
        if (mStatus.Accepted || mStatus.Rejected)
        {
            return;
        }
        startAction();
        // When the friend count has reached FriendNumMax, no request is sent; a warning is shown
        // and endAction runs when it closes.
        if (GameRuntimeData.userinfo.user_friend_num >= FriendHelper.FriendNumMax)
        {
            WarningBoxData content = new WarningBoxData();
            content.body = MLString.friendreachmax_accept;
            TStateWarningBox.Create(content, (int i) =>
            {
                endAction();
            });
            return;
        }
        Accept();
    }
    void Accept()
    {
        processApplyListRequest request = new processApplyListRequest();
        request.verify = true;
        request.f_id = mFriendInfo.friend_id;
        WWWRequestHelper.SendRequest2<processApplyListRequest, PublicIntResponse>(WWWURL.game_url + "Friend/processApplyList", request, OnAccept);
    }
    /// <summary>
    /// Status 1 records the acceptance, dims both buttons and shows a confirmation naming the
    /// friend. Statuses 2 and 3 show their own messages, 4 shows the same full-list text as the
    /// local check, and anything else shows the generic error. Every branch calls endAction from
    /// its box's callback.
    /// </summary>
    void OnAccept(PublicIntResponse response)
    {
        WarningBoxData rewardMessage;
        if (response.status == 1)
        {
            mStatus.Accepted = true;
            button1.spriteName = button_inactive;
            button2.spriteName = button_inactive;           
            rewardMessage = new WarningBoxData();
            rewardMessage.body = string.Format(MLString.Text00603, mFriendInfo.name);
            rewardMessage.Button1String = MLString.Text_QueDing;
            TStateWarningBox.Create(rewardMessage, (int i) =>
            {
                endAction();
            });
        }
        else if (response.status == 2)
        {            
            rewardMessage = new WarningBoxData();
            rewardMessage.body = string.Format(MLString.Text00604, mFriendInfo.name);    
            TStateWarningBox.Create(rewardMessage, (int i) =>
            {
                endAction();
            });
        }
        else if (response.status == 3)
        {
            rewardMessage = new WarningBoxData();
            rewardMessage.body = string.Format(MLString.Text00605, mFriendInfo.name);  
            TStateWarningBox.Create(rewardMessage, (int i) =>
            {
                endAction();
            });
        }
        else if (response.status == 4)
        {
            rewardMessage = new WarningBoxData();
            rewardMessage.body = MLString.friendreachmax_accept;
            TStateWarningBox.Create(rewardMessage, (int i) =>
            {
                endAction();
            });
        }
        else
        {
            rewardMessage = new WarningBoxData();
            rewardMessage.body = MLString.Text00582;
            TStateWarningBox.Create(rewardMessage, (int i) =>
            {
                endAction();
            });
        }
    }
    /// <summary>
    /// Delete asks for no confirmation and does not use startAction or endAction. It returns at
    /// once if the notice is already marked deleted.
    /// </summary>
    void OnDeleteClick(GameObject go)
    {
        if (mStatus.Deleted)
        {
            return;
        }
        DeleteApplyList();
    }
    void DeleteApplyList()
    {
        delFriendRequest request = new delFriendRequest();
        request.f_id = mFriendInfo.friend_id;
        WWWRequestHelper.SendRequest2<delFriendRequest, PublicResponse>(WWWURL.game_url + "Friend/delApplyList", request, OnDelete);
    }
    /// <summary>
    /// Only button1 is dimmed, so the chat button stays active. A response whose status is false
    /// changes nothing.
    /// </summary>
    void OnDelete(PublicResponse response)
    {
        if (response.status)
        {
            mStatus.Deleted = true;
            button1.spriteName = button_inactive;
        }
    }
    
    void OnChatClick(GameObject go)
    {
        ChatPanelNew.Share.ToPrivateChat(mFriendInfo.name, mFriendInfo.friend_id);
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
    }
    #endregion

    /// <summary>
    /// Must be called before any reject or accept click, because both actions are invoked without
    /// null checks.
    /// </summary>
    internal void setCallBack(Action _startAction,Action _endAction)
    {        
        startAction = _startAction;
        endAction = _endAction;
    }
}

/// <summary>
/// Outcome flags for one notice; UpdateData reads them and the response handlers set them.
/// </summary>
public class NoticeStatus
{
    public bool Rejected;
    public bool Accepted;
    public bool Deleted;
}
