/*
 * Shows a row in the random-friend list with an add button that sends one friend application per
 * shown entry. The add flag blocks repeat clicks until UpdateData shows an entry again and
 * reactivates the button.
 */
using Card2pb;
using System;
using UnityEngine;


public class RandFriendListItem : FriendListItemBase
{
    private UISprite addButton;
    private bool add;
    private System.Action startCallBack;
    private System.Action closeCallBack;
    
    protected override void Init()
    {
        base.Init();

        addButton = GenericHelper.FindChildWidgetByName<UISprite>(gameObject, "btn_add");
        GenericHelper.NGUIOnClickSound(addButton.gameObject, OnAddButtonClick, string.Empty);
    }


    public override void UpdateData(FriendInfo friendInfo)
    {
        base.UpdateData(friendInfo);
        
        
        add = false;        
        addButton.spriteName = "new_all_ann1";
    }

    private void OnAddButtonClick(GameObject go)
    {
        if (add)
        {
            return;
        }
        // startCallBack marks the pop-up as open. closeCallBack clears it both on success and in
        // the callback passed last to ApplyAddFriend.
        startCallBack();
        FriendHelper.ApplyAddFriend(mFriendInfo.friend_id.ToString(), OnAddSuccess, WWWSource.Friend, ()=>{closeCallBack();});
    }

    private void OnAddSuccess()
    {
        add = true;
        closeCallBack();
        addButton.spriteName = "new_all_ann2";
    }

    internal void setCallBack(Action startPopUP,Action closePopUp)
    {
        startCallBack = startPopUP;
        closeCallBack = closePopUp;
    }
}
