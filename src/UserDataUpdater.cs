/*
 * Keeps the logged-in user's server data fresh with a request every three seconds while the
 * game-reset countdown has ended. On returning from a pause it asks the player to log out if the
 * login-bonus refresh time has passed or the app was away for more than an hour.
 */
using System;
using Card2pb;
using UnityEngine;
public class UserDataUpdater : MonoBehaviour
{
	private DateTime m_lastTime = DateTime.UtcNow;

	private float m_reupdateTimer;

	private const float REUPDATE_TIME = 3f;

	/// <summary>
	/// Returns the component already on the object or adds one; a null or destroyed object gives
	/// null.
	/// </summary>
	public static UserDataUpdater Attach(GameObject go)
	{
		UserDataUpdater userDataUpdater = null;
		if (go)
		{
			userDataUpdater = go.GetComponent<UserDataUpdater>();
			if (userDataUpdater == null)
			{
				userDataUpdater = go.AddComponent<UserDataUpdater>();
			}
		}
		return userDataUpdater;
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.CheckReupdate();
	}

	private void CheckReupdate()
	{
		// Runs only once user info exists and a nickname is set; the timer starts at 0, so the
		// first frame after login sends a request.
		if (GameRuntimeData.GameUserInfo != null && !string.IsNullOrEmpty(GameRuntimeData.userinfo.nickname))
		{
			this.m_reupdateTimer -= Time.deltaTime;
			if (this.m_reupdateTimer < 0f)
			{
				// The timer resets whether or not a request is sent, so daojishi is checked at
				// most once every three seconds.
				this.m_reupdateTimer = REUPDATE_TIME;
				if (GameRuntimeData.userinfo.daojishi <= 0)
				{
					this.UpdateUserData();
				}
			}
		}
	}

	private void UpdateUserData()
	{
		WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.updateUserTimeAll, delegate(PublicResponse response)
		{
		}, true, true, 100f);
	}

	private void OnApplicationPause(bool paused)
	{
		if (paused)
		{
			// The pause time is recorded so the resume branch can measure how long the app was
			// away.
			this.m_lastTime = DateTime.UtcNow;
		}
		else if (this.IsPassedTimeByServerRefresh())
		{
			MessageBoxMgr.instance.PopError(string.Empty, MLString.Text00216, new Action(StateManager.share.ToLogout), null);
		}
		else if ((DateTime.UtcNow - this.m_lastTime).TotalSeconds > 3600.0 && GameRuntimeData.GameUserInfo != null && !string.IsNullOrEmpty(GameRuntimeData.userinfo.nickname))
		{
			MessageBoxMgr.instance.PopError(string.Empty, MLString.Text00216, new Action(StateManager.share.ToLogout), null);
		}
	}

	/// <summary>
	/// login_bonus_refresh_time holds a Unix time as a string; the current time, converted by
	/// MyTime, at or past it counts as passed, and a value that cannot be parsed gives false.
	/// </summary>
	private bool IsPassedTimeByServerRefresh()
	{
		if (GameRuntimeData.GameUserInfo != null && GameRuntimeData.userinfo != null)
		{
			try
			{
				long refreshTime = 0L;
				long now = MyTime.ConvertDateTimeToUnixTime(DateTime.Now);
				if (long.TryParse(GameRuntimeData.userinfo.login_bonus_refresh_time, out refreshTime) && now >= refreshTime)
				{
					return true;
				}
			}
			catch
			{
				Debug.LogError("Error Format : Login Bonus, " + GameRuntimeData.userinfo.login_bonus_refresh_time);
			}
		}
		return false;
	}
}
