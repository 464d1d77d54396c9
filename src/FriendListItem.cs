/*
 * Drives one row of the friend list: it paints the give and get buttons from a FriendInfo, and
 * sends give, receive, battle and profile requests when they are tapped. Init must run first
 * because it caches the child widgets that UpdateData and the click handlers use. Replies to give
 * and get change the cached FriendInfo in place, repaint the row through UpdateData and then run
 * mUpdateAction, so the owner can refresh its own state. The fight handler fills static battle
 * fields and hands control to the battle state.
 */
using Card2pb;
using System;
using UnityEngine;

public class FriendListItem : FriendListItemBase
{
	private UISprite getButton;

	private UILabel getLabel;

    private UISprite giveButton;

	private UILabel giveLabel;

	private UISprite fightButton;

	protected override void Init ()
	{
		base.Init ();
		// Each label is searched under its own button, so the button must be found before its
		// label.
		this.getButton = GenericHelper.FindChildWidgetByName<UISprite> (base.gameObject, "btn_get");
		this.getLabel = GenericHelper.FindChildWidgetByName<UILabel> (this.getButton.gameObject, "Label");
        this.giveButton = GenericHelper.FindChildWidgetByName<UISprite> (base.gameObject, "btn_give");
		this.giveLabel = GenericHelper.FindChildWidgetByName<UILabel> (this.giveButton.gameObject, "Label");
		this.fightButton = GenericHelper.FindChildWidgetByName<UISprite> (base.gameObject, "btn_fight");
		GenericHelper.NGUIOnClickSound (this.getButton.gameObject, new UIEventListener.VoidDelegate (this.OnGetButtonClick), string.Empty);
		// The give button and the head frame are wired by child name on the row root, while get
		// and fight are wired through the cached objects.
		GenericHelper.NGUIOnClickSound (base.gameObject, "btn_give", new UIEventListener.VoidDelegate (this.OnGiveButtonClick), string.Empty, false);
		GenericHelper.NGUIOnClickSound (base.gameObject, "frame", new UIEventListener.VoidDelegate (this.OnHead), string.Empty, false);
		GenericHelper.NGUIOnClickSound (this.fightButton.gameObject, new UIEventListener.VoidDelegate (this.OnFightButtonClick), string.Empty);
		this.fightButton.transform.Find ("Label").GetComponent<UILabel> ().text = MLString.TextFriendPK;
	}

	public override void UpdateData (FriendInfo friendInfo)
	{
		base.UpdateData (friendInfo);
		FriendSendType isSend = (FriendSendType)friendInfo.is_send;
		if (isSend == FriendSendType.NotSend) {
			this.giveButton.spriteName = "new_all_ann1";
			// Intimacy picks the give text: 24 falls to the last branch, 30 to the first, and 50
			// or more to the second. The boundary value 50 therefore belongs to the higher tier.
			if (friendInfo.intimacy >= 25 && friendInfo.intimacy < 50) {
				this.giveLabel.text = MLString.Text_ZengSongn2TiLi;
			} else if (friendInfo.intimacy >= 50) {
				this.giveLabel.text = MLString.Text_ZengSongn3TiLi;
			} else {
				this.giveLabel.text = MLString.Text00584;
			}
		} else {
			this.giveButton.spriteName = "new_all_ann2";
			this.giveLabel.text = MLString.yizeng;
		}
		FriendReceiveType isReceive = (FriendReceiveType)friendInfo.is_receive;
		// With NotSend the get button is hidden. A receive value outside the three handled cases
		// leaves the button as it was last painted.
		if (isReceive == FriendReceiveType.NotSend) {
			this.getButton.gameObject.SetActive (false);
		} else if (isReceive == FriendReceiveType.NotReceive) {
			this.getButton.gameObject.SetActive (true);
			this.getButton.spriteName = "new_all_ann1";
			this.getLabel.text = MLString.Text00586;
		} else if (isReceive == FriendReceiveType.Received) {
			this.getButton.gameObject.SetActive (true);
			this.getButton.spriteName = "new_all_ann2";
			this.getLabel.text = MLString.yiling;
		}
	}

	private void OnGiveButtonClick (GameObject go)
	{
		FriendSendType isSend = (FriendSendType)this.mFriendInfo.is_send;
		// Tapping a button that has already been given sends nothing.
		if (isSend != FriendSendType.NotSend) {
			return;
		}
		sendPhysicalRequest sendPhysicalReq = new sendPhysicalRequest ();
		sendPhysicalReq.f_id = this.mFriendInfo.friend_id;
		WWWRequestHelper.SendRequest2<sendPhysicalRequest, PublicIntResponse> (WWWURL.game_url + "Friend/sendPhysical", sendPhysicalReq, new Action<PublicIntResponse>(this.OnGive), true, true, 100f);
	}

	private void OnGive (PublicIntResponse response)
	{
		if (response.status == 1) {
			// Status 1 also raises intimacy by one, which can move the give text to the next tier
			// on a later paint. Status 2 marks the gift as sent without that increase.
			this.mFriendInfo.is_send = (int)FriendSendType.Send;
			this.mFriendInfo.intimacy++;
			this.UpdateData (this.mFriendInfo);
			if (this.mUpdateAction != null) {
				this.mUpdateAction ();
			}
		} else if (response.status == 2) {
			this.mFriendInfo.is_send = (int)FriendSendType.Send;
			this.UpdateData (this.mFriendInfo);
			if (this.mUpdateAction != null) {
				this.mUpdateAction ();
			}
		} else if (response.status == 3) {
			WarningBoxData warningBox = new WarningBoxData ();
			warningBox.body = MLString.Text00587;
			TStateWarningBox.Create (warningBox, delegate(int x) {
			});
		} else if (response.status == 4) {
			WarningBoxData warningBox = new WarningBoxData ();
			warningBox.body = MLString.Text00588;
			TStateWarningBox.Create (warningBox, delegate(int x) {
			});
		} else {
			WarningBoxData warningBox = new WarningBoxData ();
			warningBox.body = MLString.Text00582;
			TStateWarningBox.Create (warningBox, delegate(int x) {
			});
		}
	}

	private void OnFightButtonClick (GameObject go)
	{
		// These static fields are set before the request so that they are in place when OnAtk
		// switches to the battle state.
		GameRuntimeData.currentFriend = 0;
		GameRuntimeData.currentStage = 9999;
		BattleCardsPropertyRequest battleCardsPlayerReq = new BattleCardsPropertyRequest ();
		battleCardsPlayerReq.enemy_id = this.mFriendInfo.friend_id;
		battleCardsPlayerReq.type = "friend";
		WWWRequest wwwreq = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse> (WWWURL.getBattleCardsProperty, battleCardsPlayerReq, new Action<BattleCardsPropertyResponse>(this.OnAtk), true, true, 100f);
	}

	private void OnAtk (BattleCardsPropertyResponse response)
	{
		if (response == null) {
			Debug.LogError ("response is null");
			return;
		}
		// The reply passes through JsonResponse first. Battle status is reset and synced before
		// the new info is stored.
		response = BattleManager.share.JsonResponse (response);
		BattleStatus.InitDataForSync ();
		BattleStatus.SyncData ();
		BattleStatus.battleInfo = response;
		BattleStatus.battleType = BattleType.Friend;
		BattleStatus.isRealtime = false;
		StateManager.share.ToBattleManager ();
	}

	private void OnGetButtonClick (GameObject go)
	{
		FriendReceiveType isReceive = (FriendReceiveType)this.mFriendInfo.is_receive;
		// Only the NotReceive state sends a claim; taps on a hidden or already claimed button are
		// ignored.
		if (isReceive != FriendReceiveType.NotReceive) {
			return;
		}
		receivePhysicalRequest receivePhysicalReq = new receivePhysicalRequest ();
		receivePhysicalReq.f_id = this.mFriendInfo.friend_id;
		WWWRequestHelper.SendRequest2<receivePhysicalRequest, PublicIntResponse> (WWWURL.game_url + "Friend/receivePhysical", receivePhysicalReq, new Action<PublicIntResponse>(this.OnGet), true, true, 100f);
	}

	private void OnGet (PublicIntResponse response)
	{
		if (response.status == 1) {
			this.mFriendInfo.is_receive = (int)FriendReceiveType.Received;
			this.UpdateData (this.mFriendInfo);
			if (this.mUpdateAction != null) {
				this.mUpdateAction ();
			}
		} else if (response.status == 2) {
			WarningBoxData warningBox = new WarningBoxData ();
			warningBox.body = MLString.Text00589;
			TStateWarningBox.Create (warningBox, delegate(int x) {
			});
		} else {
			WarningBoxData warningBox = new WarningBoxData ();
			warningBox.body = MLString.Text00582;
			TStateWarningBox.Create (warningBox, delegate(int x) {
			});
		}
	}

	private void OnHead (GameObject go)
	{
		LeadBoardLineupRequest lineUpReq = new LeadBoardLineupRequest ();
		lineUpReq.user_id = this.mFriendInfo.friend_id;
		lineUpReq.kind = 2;
		lineUpReq.area = 0;
		// isPopUp is raised before the request and lowered only by the info window's close
		// callback. StateFriend.OnBackKey ignores the back key while the main friend state reports
		// isPopUp.
		StateFriendMain.share.isPopUp = true;
		WWWRequest wwwreq = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse> (WWWURL.getLineup, lineUpReq, delegate(LeadBoardLineupResponse response) {
			TStateFriendInfo.Create (StateFriend.share.uiroot, StateFriendMain.share, this.mFriendInfo, GameRuntimeData.GameUserInfo.userLeadBoardUser, delegate {
				StateFriendMain.share.isPopUp = false;
			});
		}, true, true, 100f);
	}

}
