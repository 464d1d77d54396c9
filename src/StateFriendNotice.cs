/*
 * Shows pending friend applications in a wrapping scroll view on the notice panel of the friend
 * UI. Entering the state requests the list from the server. The reply fills the list and a
 * matching list of per-row NoticeStatus objects, then sets the empty-list label and the
 * new-application hint. Rows raise isPopUp through the start and end callbacks while their own
 * popups are open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateFriendNotice : SceneState
{
	protected static StateFriendNotice mShare;

	private List<Card2pb.FriendInfo> mFriendInfos;

	private ui_friend m_uiAttach;

	public bool isPopUp;

	private List<NoticeStatus> mNoticeStatus;

	public static StateFriendNotice share
	{
		get
		{
			return StateFriendNotice.mShare;
		}
	}

	public override void OnEnter()
	{
		this.m_uiAttach = this.mUiParent.GetComponent<ui_friend>();
		this.mUIRoot = this.m_uiAttach.pro_panel_notice;
		this.mUIRoot.SetActive(true);
		this.m_uiAttach.scrollview_notice.gameObject.SetActive(false);
		WWWRequestHelper.SendRequest2<Card2pb.getApplyListResponse>(WWWURL.game_url + "Friend/getApplyList", new Action<Card2pb.getApplyListResponse>(this.OnGetApplyList), true, true, 100f);
	}

	private void OnGetApplyList(Card2pb.getApplyListResponse response)
	{
		if (response != null)
		{
			this.mFriendInfos = response.friendlist;
		}
		// A null m_uiAttach means OnLeave has already run, so a late reply only stores the list
		// and touches no UI.
		if (null == this.m_uiAttach)
		{
			return;
		}
		if (this.mFriendInfos != null)
		{
			this.UpdateList();
		}
		this.UpdateHint();
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		NoticeFriendListItem noticeFriendListItem = FriendListItemBase.Get<NoticeFriendListItem>(go);
		// Uses the same negated index mapping as the main friend list: slot 0 is the first
		// application and slot -1 the second.
		realIndex = -realIndex;
		int count = this.mFriendInfos.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		noticeFriendListItem.setCallBack(new Action(this.startAction), new Action(this.endAction));
		noticeFriendListItem.UpdateData(this.mFriendInfos[realIndex], this.mNoticeStatus[realIndex]);
	}

	private void UpdateList()
	{
		this.m_uiAttach.scrollview_notice.gameObject.SetActive(true);
		this.m_uiAttach.wrap_notice.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
		int count = this.mFriendInfos.Count;
		// A fresh status object is created for each application on every rebuild, so any state
		// kept in the old objects is dropped and the two lists stay the same length for the shared
		// index.
		this.mNoticeStatus = new List<NoticeStatus>();
		for (int i = 0; i < count; i++)
		{
			this.mNoticeStatus.Add(new NoticeStatus());
		}
		this.m_uiAttach.wrap_notice.minIndex = -count + 1;
		this.m_uiAttach.wrap_notice.maxIndex = 0;
		this.m_uiAttach.wrap_notice.ResetScrollView();
		this.m_uiAttach.label_notice_nofriend.text = MLString.FriendNone;
		if (count > 0)
		{
			this.m_uiAttach.label_notice_nofriend.gameObject.SetActive(false);
		}
		else
		{
			this.m_uiAttach.label_notice_nofriend.gameObject.SetActive(true);
		}
	}

	private void Guide()
	{
	}

	public override void OnUpdate()
	{
	}

	public override void OnLeave()
	{
		if (this.mUIRoot != null)
		{
			this.mUIRoot.SetActive(false);
		}
		this.m_uiAttach = null;
	}

	private void UpdateHint()
	{
		// Zero friend_new hides the hint; any other value shows it with the talk_new animation.
		if (GameRuntimeData.userinfo.friend_new == 0)
		{
			this.m_uiAttach.pro_notice_hint.SetActive(false);
		}
		else
		{
			this.m_uiAttach.pro_notice_hint.SetActive(true);
			AnimatedSprite.Attach(this.m_uiAttach.pro_notice_hint, "talk_new", 1, 2, 0.5f);
		}
	}

	/// <summary>
	/// Passed to each row as its start callback, so isPopUp is true while a row's popup is open.
	/// </summary>
	public void startAction()
	{
		this.isPopUp = true;
	}

	public void endAction()
	{
		this.isPopUp = false;
	}
}
