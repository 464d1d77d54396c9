/*
 * Runs the friend screen as a scene state with three child states, for the friend list, adding
 * friends and notices, which the tab buttons switch between. OnEnter builds the UI, wires the tabs
 * and creates the children, then picks the first tab from the user's counters. Each tab handler
 * repaints all three buttons but changes state only when a different child is current. Static
 * members expose the live instance and a hint check that other screens can use without entering
 * this state.
 */
using UnityEngine;

public class StateFriend : SceneState
{
	public const string button_active = "new_all_ann1";
	public const string button_inactive = "new_all_ann2";
	public const string button_add = "new_all_ann1";
	UnityEngine.GameObject mhintadd;
	public static UnityEngine.GameObject mhintfriend;

	protected static StateFriend mShare;
	protected StateFriendMain mStateFriendMain;
	protected StateFriendAdd mStateFriendAdd;
	protected StateFriendNotice mStateFriendNotice;
	protected ui_friend ui;

	public override void OnEnter ()
	{
		mShare = this;

		CreateUI ();
		InitUI ();
		AddStates ();
	}

	public override void OnUpdate ()
	{

		// Child states receive updates only through this forward.
		if (current) {
			current.OnUpdate ();
		}

		// When the confirm step of the friend guide ends, the guide moves on to the friend list
		// button.
		if (GuideManager.Share.IsCurrentGuide (GuideType.Guide_Friend_Confirm)) {
			if (GuideManager.Share.IsGuideEnd (GuideType.Guide_Friend_Confirm)) {
				GuideManager.Share.InitData (ui.btn_friend.transform, GuideType.Guide_Friend_List);
			}
		}
	}

	void ToState ()
	{
		// New notices take priority over everything else. For example, a user with 2 new notices
		// and 10 friends opens on the notice tab, and a user with no notices and no friends opens
		// on the add tab.
		if (GameRuntimeData.userinfo.friend_new > 0) {
			OnNotice (null);
		} else if (GameRuntimeData.userinfo.user_friend_num > 0) {
			OnFriend (null);
		} else {
			OnAdd (null);
		}
	}

	void InitUI ()
	{
		GenericHelper.NGUIOnClickSound (ui.btn_close.gameObject, OnClose, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_add_friend.gameObject, OnAdd, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_friend.gameObject, OnFriend, string.Empty);
		GenericHelper.NGUIOnClickSound (ui.btn_notice.gameObject, OnNotice, string.Empty);

		ui.label_title.text = "-/-";

		mhintadd = ui.pro_add_hint;
		mhintadd.SetActive (false);
		mhintfriend = ui.pro_friend_hint;
		mhintfriend.SetActive (false);

		ui.pro_panel_add.SetActive (false);
		ui.pro_panel_friend.SetActive (false);
		ui.pro_panel_notice.SetActive (false);

		UpdateHint ();
	}

	public  void ShowChatPanelNew ()
	{
		ChatPanelNew.Share.Show (ChatPanelNew.Channel.None);
	}

	void OnClose (GameObject go)
	{
		StateMainMenu.share.ToMainStage ();
	}

	void OnAdd (GameObject go)
	{
		// Tapping the current tab again is ignored, so the child is not re-entered.
		if (!(mCurrent is StateFriendAdd)) {
			ui.btn_add_friend.GetComponent<UISprite> ().spriteName = button_add;
			ui.btn_friend.GetComponent<UISprite> ().spriteName = button_inactive;
			ui.btn_notice.GetComponent<UISprite> ().spriteName = button_inactive;
			ToFriendAdd ();
		}
	}

	void OnFriend (GameObject go)
	{
		if (!(mCurrent is StateFriendMain)) {
			ui.btn_add_friend.GetComponent<UISprite> ().spriteName = button_inactive;
			ui.btn_friend.GetComponent<UISprite> ().spriteName = button_add;
			ui.btn_notice.GetComponent<UISprite> ().spriteName = button_inactive;
			ToFriendMain ();
		}
	}

	void OnNotice (GameObject go)
	{
		if (!(mCurrent is StateFriendNotice)) {
			ui.btn_add_friend.GetComponent<UISprite> ().spriteName = button_inactive;
			ui.btn_friend.GetComponent<UISprite> ().spriteName = button_inactive;
			ui.btn_notice.GetComponent<UISprite> ().spriteName = button_add;
			ToFriendNotice ();
		}
	}

	public override void OnLeave ()
	{
		base.OnLeave ();
		// ui is cleared so that a later SetTitle call returns early.
		ui = null;
		mStateFriendAdd.Release ();
		ResManager.ClearUp ();
	}

	public  void SetTitle (int friendNum)
	{
		if (ui == null)
			return;
		ui.label_title.text = friendNum.ToString () + "/" + FriendHelper.FriendNumMax;
	}

	void UpdateHint ()
	{
		// The notice hint shows only when there are new notices and the user is still below the
		// friend cap.
		if (GameRuntimeData.userinfo.friend_new == 0 || GameRuntimeData.userinfo.user_friend_num >= FriendHelper.FriendNumMax) {
			ui.pro_notice_hint.SetActive (false);
		} else {
			ui.pro_notice_hint.SetActive (true);
			AnimatedSprite.Attach (ui.pro_notice_hint, "talk_new", 1, 2, 0.5f);
		}

	}

	public static bool IsFriendHint ()
	{
		bool result = false;
		// Either new notices or a positive friend_send_physical count turns the hint on.
		if (GameRuntimeData.userinfo.friend_new > 0) {
			result = true;
		} else if (GameRuntimeData.userinfo.friend_send_physical > 0) {
			result = true;
		}
		return result;
	}

	public static StateFriend share {
		get {
			return mShare;
		}
	}

	public void ToFriendMain ()
	{

		ChangeState (mStateFriendMain);
	}

	public void ToFriendAdd ()
	{

		ChangeState (mStateFriendAdd);
	}

	public void ToFriendNotice ()
	{

		ChangeState (mStateFriendNotice);
	}

	public void ToNull ()
	{
		ChangeState (null);
	}

	protected void AddStates ()
	{
		// The three children are attached to the root made in CreateUI, so CreateUI must run
		// first. ToState at the end selects the first tab.
		mStateFriendMain = AddChild<StateFriendMain> (mUIRoot);
		mStateFriendAdd = AddChild<StateFriendAdd> (mUIRoot);
		mStateFriendNotice = AddChild<StateFriendNotice> (mUIRoot);
		ToState ();
	}

	protected void CreateUI ()
	{
		CreateUIRoot ("ui_friend");
		ui = uiroot.GetComponent<ui_friend> ();
	}

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (mCurrent!=null)
        {
            // Each child has its own isPopUp flag. The back key closes the screen only when the
            // current child has no popup, and does nothing when no child is current.
            if (mCurrent.GetType()==typeof(StateFriendMain))
            {
                StateFriendMain s = mCurrent as StateFriendMain;
                if (!s.isPopUp)
                {
                    OnClose(null);
                }
            }
            else if (mCurrent.GetType()==typeof(StateFriendAdd))
            {
                StateFriendAdd s = mCurrent as StateFriendAdd;
                if (!s.isPopUp)
                {
                    OnClose(null);
                }
            }
            else if (mCurrent.GetType()==typeof(StateFriendNotice))
            {
                StateFriendNotice s = mCurrent as StateFriendNotice;
                if (!s.isPopUp)
                {
                    OnClose(null);
                }
            }
        }
    }
}
