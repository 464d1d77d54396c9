/*
 * Runs the add-friend panel. On enter it builds a fixed pool of six RandFriendListItem rows, binds
 * the refresh, search and share buttons, and requests random friends. Random-friend and search
 * responses both replace mFriendInfos and go through UpdateList, which fills the pooled rows and
 * updates the title through StateFriend. OnLeave hides the panel and clears m_uiAttach so that
 * late responses return early. Release also drops the pool, so the next OnEnter builds it again.
 */
using System.Collections.Generic;
using Card2pb;
using System.Runtime.CompilerServices;
using UnityEngine;

public class StateFriendAdd : SceneState
{
   
    private ui_friend m_uiAttach;
    private List<FriendInfo> mFriendInfos;

    private List<RandFriendListItem> mFriendListItems;
    
    
    /// <summary>
    /// Guards CreateItems so the pool is built only once until Release resets this flag.
    /// </summary>
    private bool itemsCreated;

    private ChatPanelNew chatPanelNew;

    /// <summary>
    /// The rows set and clear this through startPopUP and closePopUp while an add request is
    /// running.
    /// </summary>
    public bool isPopUp = false;
	
    protected static StateFriendAdd mShare;

    public static StateFriendAdd share
    {
        get
        {
            return mShare;
        }
    }
	
    public override void OnEnter()
    {
        if (mFriendListItems == null)
        {
            mFriendListItems = new List<RandFriendListItem>();
        }
        m_uiAttach = mUiParent.GetComponent<ui_friend>();
        mUIRoot = m_uiAttach.pro_panel_add;
        mUIRoot.SetActive(true);
        CreateItems();
        // The table and the template row stay hidden until UpdateList activates them with data.
        m_uiAttach.table_add.gameObject.SetActive(false);
        m_uiAttach.pro_add_list_item.SetActive(false);
        GenericHelper.NGUIOnClickSound(m_uiAttach.btn_reflesh.gameObject, OnReflesh, string.Empty);
        GenericHelper.NGUIOnClickSound(m_uiAttach.btn_apply.gameObject, OnApply, string.Empty);
        GenericHelper.NGUIOnClickSound(m_uiAttach.btn_send.gameObject, OnSend, string.Empty);

        m_uiAttach.label_id.text = string.Format(MLString.Text00606, GameRuntimeData.userinfo.id);

        GetRandFriend();
    }
    
    void OnGetFriendList2(getFriendListResponse response)
    {
        int count = 0;
        if (response != null)
        {
            mFriendInfos = response.friendlist;
        }
        if (mFriendInfos != null)
        {
            count = mFriendInfos.Count;
            UpdateList();
        }
        
        StateFriend.share.SetTitle(count);
    }
    
    private void CreateItems()
    {
        if (itemsCreated)
        {
            return;
        }
        
        itemsCreated = true;
        List<GameObject> items = new List<GameObject>();
        // Row 0 is the template object itself and rows 1 to 5 are clones added under table_add,
        // giving six rows in all.
        for (int i = 0; i < 6; ++i)
        {
            if (i == 0)
            {
                items.Add(m_uiAttach.pro_add_list_item);
            }
            else
            {
                var go = NGUITools.AddChild(m_uiAttach.table_add.gameObject, m_uiAttach.pro_add_list_item);
                items.Add(go);
            }
        }
        foreach (var go2 in items)
        {
            // Get attaches the component and runs Init on each new row. Each row reports pop-up
            // start and end back to this state.
            RandFriendListItem item = FriendListItemBase.Get<RandFriendListItem>(go2);
            item.setCallBack(startPopUP,closePopUp);
            mFriendListItems.Add(item);
        }
    }


    #region DelegateEvent

    private void OnSend(GameObject go)
    {
        var content = string.Format(MLString.Text00607, GameRuntimeData.userinfo.id);
        ChatPanelNew.Share.ToSystemChat(content);
        // The share-success text appears only when chat_pause is not 1.
        if (GameRuntimeData.userinfo.chat_pause != 1)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.friendsharesuccess);
        }
    }

    private void OnReflesh(GameObject go)
    {
        GetRandFriend();
    }

    private void OnApply(GameObject go)
    {
        // Empty input shows a warning and sends nothing. Otherwise the input is sent as f_id to
        // the same randFriend endpoint, so the search result replaces the random list.
        if (string.IsNullOrEmpty(m_uiAttach.input_name.value))
        {
            FloatTextBox.Create(MLString.FriendAddWarning);
            return;
        }
        getApplyListRequest request = new getApplyListRequest();
        request.f_id = m_uiAttach.input_name.value;
        WWWRequestHelper.SendRequest2<getApplyListRequest, getFriendListResponse>(WWWURL.game_url + "Friend/randFriend", request, OnInvite);
    }

    private void OnInvite(getFriendListResponse response)
    {
        if (response != null)
        {
            mFriendInfos = response.friendlist;
        }
        
        if (m_uiAttach == null)
        {
            return;
        }
        
        int count = 0;
        if (mFriendInfos != null)
        {
            count = mFriendInfos.Count;
            // An empty result keeps the previous rows and shows the no-friend text.
            if (count > 0)
            {
                UpdateList();
            }
            else
            {
                FloatTextBox.Create(MLString.noFriend);
            }
        }
        StateFriend.share.SetTitle(GameRuntimeData.userinfo.user_friend_num);
    }

    private void OnAddSuccess()
    {
        m_uiAttach.input_name.value = string.Empty;
    }
    
    #endregion

    void GetRandFriend()
    {
        WWWRequestHelper.SendRequest2<getFriendListResponse>(WWWURL.game_url + "Friend/randFriend", OnGetFriendList);
    }

    void OnGetFriendList(getFriendListResponse response)
    {
        if (response != null)
        {
            mFriendInfos = response.friendlist;
        }
        
        // m_uiAttach is null after OnLeave, so a response that arrives after the panel closed
        // still stores the list but touches no UI.
        if (m_uiAttach == null)
        {
            return;
        }
        
        int count = 0;
        if (mFriendInfos != null)
        {
            count = mFriendInfos.Count;
            UpdateList();
        }

        StateFriend.share.SetTitle(GameRuntimeData.userinfo.user_friend_num);
    }

    /// <summary>
    /// Fills rows in order and hides the unused ones, and friends beyond the six rows are skipped.
    /// For example, 4 friends fill rows 0 to 3 and hide rows 4 and 5.
    /// </summary>
    private void UpdateList()
    {
        m_uiAttach.table_add.gameObject.SetActive(true);
        int itemCount = mFriendListItems.Count;
        int friendCount = mFriendInfos.Count;
        int index = 0;
        for (int i = 0; i < friendCount; ++i)
        {
            RandFriendListItem item = null;
            if (index < itemCount)
            {
                item = mFriendListItems[index];
                item.gameObject.SetActive(true);
            }
            if (item != null)
            {
                item.UpdateData(mFriendInfos[i]);
            }
            index++;
        }
            
        for (; index < itemCount; ++index)
        {
            FriendListItemBase item = mFriendListItems[index];
            item.gameObject.SetActive(false);
        }

        // After the rows are filled, the friend list is fetched again and the title is refreshed
        // from user_friend_num.
        if (mFriendInfos != null)
        {
            string appRequestUrl = WWWURL.game_url + "Friend/getFriendList";
            WWWRequestHelper.SendRequest2<getFriendListResponse>(appRequestUrl, r =>
            {
                int _count = r != null ? r.friendlist.Count : 0;
                StateFriend.share.SetTitle(GameRuntimeData.userinfo.user_friend_num);
            });
        }
    }

    public override void OnUpdate()
    {
        if(current)
            current.OnUpdate();
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            mUIRoot.SetActive(false);
        }
        m_uiAttach = null;
    }
    
    /// <summary>
    /// Clears the pool and the data, so the next OnEnter allocates a new list and CreateItems
    /// builds the rows again.
    /// </summary>
    public void Release()
    {
        if (mFriendListItems != null)
        {
            mFriendListItems = null;
            itemsCreated = false;
        }
        if (mFriendInfos != null)
        {
            mFriendInfos.Clear();
            mFriendInfos = null;
        }
        m_uiAttach = null;
    }

    public void startPopUP()
    {
        isPopUp = true;
    }
    public void closePopUp()
    {
        
            isPopUp = false;
    }
}
