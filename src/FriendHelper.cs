/*
 * Wraps two friend-list server calls, applying to add a friend and deleting one, and turns their
 * replies into warning boxes or caller callbacks. The friend cap comes from the level table for
 * the current user's level and is checked locally before any request is sent. In the add path
 * every outcome ends in a warning box whose close handler runs the matching callback, so callers
 * learn the result only after the player dismisses the box.
 */
using Card2pb;
using System;

public class FriendHelper
{
	/// <summary>
	/// The cap is looked up on every read, so it follows level changes without caching. For
	/// example, a level whose row has max_friend_num 30 gives a cap of 30.
	/// </summary>
	public static int FriendNumMax {
		get {
			UserLevel userLevel = GameInfoDatabase.FindUserLevel (GameRuntimeData.userinfo.level);
			return userLevel.max_friend_num;
		}
	}

	public static void ApplyAddFriend (string friendId, Action onSuccess, int type = 1, Action onError = null)
	{
		// A user already holding 30 friends under a cap of 30 gets the warning and no request is
		// sent. onError fires when the box is closed.
		if (GameRuntimeData.userinfo.user_friend_num >= FriendNumMax) {
			WarningBoxData warningBoxData = new WarningBoxData ();
			warningBoxData.body = MLString.friendreachmax_quest;
			TStateWarningBox.Create (warningBoxData, delegate(int i) {
				if (onError != null) {
					onError ();
				}
			});
			return;
		}
		applyAddFriendRequest applyAddFriendReq = new applyAddFriendRequest ();
		applyAddFriendReq.f_id = friendId;
		applyAddFriendReq.type = type;
		// Status 1 counts as success and calls onSuccess after the box closes. Statuses 2, 3 and
		// 4, and any other value, each show a different text and then call onError.
		WWWRequestHelper.SendRequest2<applyAddFriendRequest, PublicIntResponse> (WWWURL.game_url + "Friend/applyAddFriend", applyAddFriendReq, delegate(PublicIntResponse response) {
			if (response.status == 1) {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00578;
				warningBox.Button1String = MLString.Text_QueDing;
				TStateWarningBox.Create (warningBox, delegate(int i) {
					if (onSuccess != null) {
						onSuccess ();
					}
				});
			} else if (response.status == 2) {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00579;
				TStateWarningBox.Create (warningBox, delegate(int i) {
					if (onError != null) {
						onError ();
					}
				});
			} else if (response.status == 3) {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00580;
				TStateWarningBox.Create (warningBox, delegate(int i) {
					if (onError != null) {
						onError ();
					}
				});
			} else if (response.status == 4) {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00581;
				TStateWarningBox.Create (warningBox, delegate(int i) {
					if (onError != null) {
						onError ();
					}
				});
			} else {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00582;
				TStateWarningBox.Create (warningBox, delegate(int i) {
					if (onError != null) {
						onError ();
					}
				});
			}
		}, true, true, 100f);
	}

	public static void DeleteFriend (long friendId, Action onSuccess)
	{
		delFriendRequest delFriendReq = new delFriendRequest ();
		delFriendReq.f_id = friendId;
		WWWRequestHelper.SendRequest2<delFriendRequest, PublicResponse> (WWWURL.game_url + "Friend/delFriend", delFriendReq, delegate (PublicResponse response) {
			// Only a failed delete shows a warning. Success calls onSuccess directly with no box,
			// and a failure never reports back to the caller.
			if (response.status) {
				if (onSuccess != null) {
					onSuccess ();
				}
			} else {
				WarningBoxData warningBox = new WarningBoxData ();
				warningBox.body = MLString.Text00583;
				TStateWarningBox.Create (warningBox, delegate(int s) {
				});
			}
		}, true, true, 100f);
	}
}
