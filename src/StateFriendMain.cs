/*
 * Shows the player's friend list and lets them collect and send stamina to all friends at once.
 * Entering the state fetches the list from the server, sorts it by most recent login and feeds it
 * to a wrapping scroll view whose items read from mFriendInfos. The receive and send tallies are
 * recomputed from that list after every change and drive the button labels, button sprites and
 * which one-key request may be sent. Each server reply updates the flags on the matching
 * FriendInfo objects in place and then redraws through UpdateList. Delete, called from the friend
 * detail popup through share, removes an entry and redraws while keeping the scroll position where
 * it can.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StateFriendMain : SceneState
{
	/// <summary>
	/// Set in OnEnter and cleared in OnLeave, so share is null whenever this tab is not active.
	/// </summary>
	protected static StateFriendMain mShare;

	private int Receivefriendpoint;

	private int Sendfriendpoint;

	private int friendNum;

	private List<int> friendidlist = new List<int>();

	private List<Card2pb.FriendInfo> mFriendInfos;

	private ui_friend m_uiAttach;

	public bool isPopUp;

	/// <summary>
	/// Holds the list position of the last deleted friend until the next UpdateList uses it to
	/// choose between a full scroll reset and an in-place refresh.
	/// </summary>
	private int deleteIndex;

	public static StateFriendMain share
	{
		get
		{
			return StateFriendMain.mShare;
		}
	}

	public override void OnEnter()
	{
		StateFriendMain.mShare = this;
		this.m_uiAttach = this.mUiParent.GetComponent<ui_friend>();
		// Placeholders until OnGetFriendList fills in the real counts.
		this.m_uiAttach.label_friend_recent.text = "-";
		this.m_uiAttach.label_friend_max.text = "-";
		this.m_uiAttach.label_friend_name.text = MLString.FriendName;
		this.m_uiAttach.label_list_nofriend.text = MLString.FriendNoList;
		this.m_uiAttach.label_notice_nofriend.text = MLString.FriendNone;
		this.mUIRoot = this.m_uiAttach.pro_panel_friend;
		this.mUIRoot.SetActive(true);
		// Stays hidden until UpdateList has a list to bind and shows it.
		this.m_uiAttach.scrollview_friend.gameObject.SetActive(false);
		WWWRequestHelper.SendRequest2<Card2pb.getFriendListResponse>(WWWURL.game_url + "Friend/getFriendList", new Action<Card2pb.getFriendListResponse>(this.OnGetFriendList), true, true, 100f);
		// Runs before the reply arrives, so with no list loaded both tallies are zero and both
		// buttons get the card_02 sprite.
		this.UpdateButtons();
		GenericHelper.NGUIOnClickSound(this.m_uiAttach.btn_one_key_get.gameObject, new UIEventListener.VoidDelegate(this.OnOneBtnGet), string.Empty);
		GenericHelper.NGUIOnClickSound(this.m_uiAttach.btn_one_key_give.gameObject, new UIEventListener.VoidDelegate(this.OnOneBtnGive), string.Empty);
		GenericHelper.NGUIOnClickSound(this.m_uiAttach.btn_help.gameObject, new UIEventListener.VoidDelegate(this.OnHelp), string.Empty);
		this.Guide();
	}

	private void Guide()
	{
		GuideManager.Share.InitData(this.m_uiAttach.btn_one_key_get.transform, GuideType.Guide_Friend_OneGet);
	}

	private void OnGetFriendList(Card2pb.getFriendListResponse response)
	{
		this.friendNum = 0;
		if (response != null)
		{
			this.mFriendInfos = response.friendlist;
			// Comparing y to x sorts newest login first; for login times 5, 9 and 7 the order
			// becomes 9, 7, 5.
			this.mFriendInfos.Sort(delegate(Card2pb.FriendInfo x, Card2pb.FriendInfo y)
			{
				return y.login_time.CompareTo(x.login_time);
			});
		}
		// If the response is null, a list kept from an earlier load is still redrawn; with none,
		// only the title is updated, with zero.
		if (this.mFriendInfos != null)
		{
			this.friendNum = this.mFriendInfos.Count;
			this.UpdateList();
		}
		StateFriend.share.SetTitle(this.friendNum);
	}

	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		FriendListItem friendListItem = FriendListItemBase.Get<FriendListItem>(go);
		friendListItem.SetUpdateAction(new Action(this.UpdateList));
		// The wrap content uses indices from minIndex up to 0, so they are negated; with three
		// friends the indices 0, -1 and -2 map to list positions 0, 1 and 2, and anything outside
		// that range hides the item.
		realIndex = -realIndex;
		int count = this.mFriendInfos.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		friendListItem.UpdateData(this.mFriendInfos[realIndex]);
	}

	private void UpdateList()
	{
		if (null == this.m_uiAttach)
		{
			return;
		}
		this.m_uiAttach.label_friend_recent.text = this.mFriendInfos.Count.ToString();
		int max_friend_num = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level).max_friend_num;
		this.m_uiAttach.label_friend_max.text = max_friend_num.ToString();
		this.m_uiAttach.scrollview_friend.gameObject.SetActive(true);
		this.m_uiAttach.wrap_friend.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
		// With 4 friends minIndex is -3, giving four slots from -3 to 0; with an empty list both
		// bounds are 0.
		this.m_uiAttach.wrap_friend.minIndex = -this.mFriendInfos.Count + 1;
		this.m_uiAttach.wrap_friend.maxIndex = 0;
		// A deleteIndex of 0 (top item removed, or no delete) or -1 (friend not found) resets the
		// scroll to the top; a larger one refreshes the children in place so the view does not
		// jump.
		if (this.deleteIndex <= 0)
		{
			this.m_uiAttach.wrap_friend.ResetScrollView();
		}
		else
		{
			this.deleteIndex = 0;
			this.m_uiAttach.wrap_friend.UpdateChilds();
		}
		this.UpdateButtons();
		// The tab hint animates whenever the user info reports a positive friend_send_physical.
		if (GameRuntimeData.userinfo.friend_send_physical > 0)
		{
			StateFriend.mhintfriend.SetActive(true);
			AnimatedSprite.Attach(StateFriend.mhintfriend, "talk_new", 1, 2, 0.5f);
		}
		else
		{
			StateFriend.mhintfriend.SetActive(false);
		}
		if (this.mFriendInfos.Count > 0)
		{
			this.m_uiAttach.label_list_nofriend.gameObject.SetActive(false);
		}
		else
		{
			this.m_uiAttach.label_list_nofriend.gameObject.SetActive(true);
		}
	}

	private void UpdateButtons()
	{
		GetReceivePoint();
		GetSendPoint();
		this.m_uiAttach.label_get.text = string.Format(MLString.getphysical, this.Receivefriendpoint);
		this.m_uiAttach.label_add.text = string.Format(MLString.sendphysical, this.Sendfriendpoint);
		// A zero tally gives card_02 and any other tally card_01; the one-key handlers ignore
		// clicks while their tally is zero.
		bool nothingToReceive = this.Receivefriendpoint == 0;
		this.m_uiAttach.btn_one_key_get.GetComponent<UISprite>().spriteName = ((!nothingToReceive) ? "card_01" : "card_02");
		bool nothingToSend = this.Sendfriendpoint == 0;
		this.m_uiAttach.btn_one_key_give.GetComponent<UISprite>().spriteName = ((!nothingToSend) ? "card_01" : "card_02");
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
		if (StateFriendMain.mShare != null)
		{
			StateFriendMain.mShare = null;
		}
	}

	public void Delete(Card2pb.FriendInfo friendInfo)
	{
		if (this.mFriendInfos == null)
		{
			return;
		}
		// The index must be read before Remove, because afterwards the entry is gone and IndexOf
		// would return -1.
		this.deleteIndex = this.mFriendInfos.IndexOf(friendInfo);
		this.mFriendInfos.Remove(friendInfo);
		this.friendNum = this.mFriendInfos.Count;
		this.UpdateList();
		StateFriend.share.SetTitle(this.friendNum);
	}

	private void OnHelp(GameObject go)
	{
		this.isPopUp = true;
		WidgetStateHelp.Create(this, MLString.help_text_friend, delegate(int i)
		{
			this.isPopUp = false;
		});
	}

	private void OnOneBtnGet(GameObject go)
	{
		if (this.Receivefriendpoint == 0)
		{
			return;
		}
		Card2pb.receiveAllPhysicalRequest receiveAllPhysicalRequest = new Card2pb.receiveAllPhysicalRequest();
		// The request asks for every friend, whatever their is_receive flag; the server answers
		// per id.
		foreach (Card2pb.FriendInfo friend in this.mFriendInfos)
		{
			receiveAllPhysicalRequest.f_id_list.Add(friend.friend_id);
		}
		WWWRequestHelper.SendRequest2<Card2pb.receiveAllPhysicalRequest, Card2pb.receiveAllPhysicalResponse>(WWWURL.game_url + "Friend/receiveAllPhysical", receiveAllPhysicalRequest, new Action<Card2pb.receiveAllPhysicalResponse>(this.OnGet), true, true, 100f);
	}

	private void OnGet(Card2pb.receiveAllPhysicalResponse response)
	{
		// The two reply lists are read in parallel by index, so a missing list or a length
		// mismatch drops the whole reply with no change.
		if (response == null || response.f_id_list == null || response.status_list == null || response.f_id_list.Count != response.status_list.Count)
		{
			return;
		}
		int count = response.f_id_list.Count;
		for (int i = 0; i < count; i++)
		{
			long id = response.f_id_list[i];
			int status = response.status_list[i];
			Card2pb.FriendInfo friendInfo = this.FindFriendByID(id);
			// Status 1 marks the friend as received; 2 and 3 pass silently; any other value shows
			// a warning box, once per such entry.
			if (status == 1)
			{
				friendInfo.is_receive = 1;
			}
			else if (status != 2 && status != 3)
			{
				TStateWarningBox.Create(new WarningBoxData
				{
					body = MLString.Text00582
				}, delegate(int x)
				{
				});
			}
		}
		// Receivefriendpoint still holds the tally from before this reply, since UpdateList
		// recomputes it afterwards, so the gain panel shows the amount just collected.
		this.m_uiAttach.label_coin_number.text = this.Receivefriendpoint.ToString();
		this.m_uiAttach.pgo_gain.SetActive(true);
		this.UpdateList();
		// Moves the guide on to the one-key give button once collecting has finished.
		GuideManager.Share.InitData(this.m_uiAttach.btn_one_key_give.transform, GuideType.Guide_Friend_OneGive);
	}

	private void OnOneBtnGive(GameObject go)
	{
		if (this.Sendfriendpoint == 0)
		{
			return;
		}
		Card2pb.sendAllPhysicalRequest sendAllPhysicalRequest = new Card2pb.sendAllPhysicalRequest();
		foreach (Card2pb.FriendInfo friend in this.mFriendInfos)
		{
			sendAllPhysicalRequest.f_id_list.Add(friend.friend_id);
		}
		WWWRequestHelper.SendRequest2<Card2pb.sendAllPhysicalRequest, Card2pb.sendAllPhysicalResponse>(WWWURL.game_url + "Friend/sendAllPhysical", sendAllPhysicalRequest, new Action<Card2pb.sendAllPhysicalResponse>(this.OnGive), true, true, 100f);
	}

	private void OnGive(Card2pb.sendAllPhysicalResponse response)
	{
		if (response == null || response.f_id_list == null || response.status_list == null || response.f_id_list.Count != response.status_list.Count)
		{
			return;
		}
		int count = response.f_id_list.Count;
		for (int i = 0; i < count; i++)
		{
			long id = response.f_id_list[i];
			int status = response.status_list[i];
			Card2pb.FriendInfo friendInfo = this.FindFriendByID(id);
			// Status 1 marks the send and raises intimacy by one, which can move the friend into a
			// higher point tier; 2 only marks the send; 3 and 4 pass silently; anything else
			// warns.
			if (status == 1)
			{
				friendInfo.is_send = 1;
				friendInfo.intimacy++;
			}
			else if (status == 2)
			{
				friendInfo.is_send = 1;
			}
			else if (status != 3 && status != 4)
			{
				TStateWarningBox.Create(new WarningBoxData
				{
					body = MLString.Text00582
				}, delegate(int x)
				{
				});
			}
		}
		this.UpdateList();
	}

	private Card2pb.FriendInfo FindFriendByID(long id)
	{
		foreach (Card2pb.FriendInfo friend in this.mFriendInfos)
		{
			if (friend.friend_id == id)
			{
				return friend;
			}
		}
		return null;
	}

	private void GetReceivePoint()
	{
		this.Receivefriendpoint = 0;
		if (this.mFriendInfos == null)
		{
			return;
		}
		foreach (Card2pb.FriendInfo friend in this.mFriendInfos)
		{
			// Only friends with is_receive equal to 2 count; with intimacy 60, 30 and 10 they add
			// 3, 2 and 1, for a total of 6.
			if (friend.is_receive == 2)
			{
				if (friend.intimacy >= 50)
				{
					this.Receivefriendpoint += 3;
				}
				else if (friend.intimacy >= 25)
				{
					this.Receivefriendpoint += 2;
				}
				else
				{
					this.Receivefriendpoint++;
				}
			}
		}
	}

	private void GetSendPoint()
	{
		this.Sendfriendpoint = 0;
		if (this.mFriendInfos == null)
		{
			return;
		}
		foreach (Card2pb.FriendInfo friend in this.mFriendInfos)
		{
			// Counts friends not yet sent to (is_send 0), with the same tiers as the receive
			// tally: 50 or more gives 3, 25 to 49 gives 2, lower gives 1.
			if (friend.is_send == 0)
			{
				if (friend.intimacy >= 50)
				{
					this.Sendfriendpoint += 3;
				}
				else if (friend.intimacy >= 25)
				{
					this.Sendfriendpoint += 2;
				}
				else
				{
					this.Sendfriendpoint++;
				}
			}
		}
	}
}
