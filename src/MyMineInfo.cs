/*
 * Drives one of the player's own mine slots: its lock state, a mining countdown, and a
 * claim-reward button. Attach gets or adds the component, and Awake wires both buttons and hides
 * the reward visuals. Init must then supply the group type, lock config and callbacks before
 * UpdateInfo or Update run, since IsUnlock reads lockLine. UpdateInfo reloads the slot's MineLine
 * from GameRuntimeData.userinfo by matching line_id to the group type, then resets the countdown
 * and texture. Update redraws the status, lock overlay and reward visuals every frame from that
 * state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MyMineInfo : MonoBehaviour
{
	private mymine ui;

	private Card2pb.Lockline lockLine;

	private GroupType groupType;

	private Card2pb.MineLine mineLine;

	private Card2pb.MineConfig mineConfig;

	private Action<int> gotoAction;

	private Action refreshMapAction;

	private GameObject sprite_box;

	/// <summary>
	/// Holds the remaining seconds of the current mining run; UpdateInfo sets it to zero when the
	/// slot has no line.
	/// </summary>
	private CountdownTimer countdownTimer = new CountdownTimer();

	/// <summary>
	/// Caches the texture name on screen, so UpdateInfo reloads the texture only when the mine type
	/// changes.
	/// </summary>
	private string textureName = "mine_0";

	public static MyMineInfo Attach(GameObject go)
	{
		if (go == null)
		{
			return null;
		}
		MyMineInfo myMineInfo = go.GetComponent<MyMineInfo>();
		if (myMineInfo == null)
		{
			myMineInfo = go.AddComponent<MyMineInfo>();
		}
		return myMineInfo;
	}

	private void Awake()
	{
		this.ui = base.gameObject.GetComponent<mymine>();
		this.ui.btn_reward.gameObject.SetActive(false);
		this.ui.sprite_hint.gameObject.SetActive(false);
		this.ui.label_status.gameObject.SetActive(true);
		AnimatedSprite.Attach(this.ui.sprite_hint.gameObject, "talk_new", 1, 2, 0.5f);
		this.ui.label_reward.text = MLString.day7_getbtnname;
		GenericHelper.NGUIOnClickSound(this.ui.btn_reward.gameObject, new UIEventListener.VoidDelegate(this.OnGetReward), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_mine.gameObject, new UIEventListener.VoidDelegate(this.OnClick), string.Empty);
		this.sprite_box = GenericHelper.FindChildByName(this.ui.gameObject, "sprite_box", true);
		this.sprite_box.SetActive(false);
	}

	public void Init(GroupType groupType, Card2pb.Lockline lockLine, Action<int> gotoAction, Action refreshMapAction)
	{
		this.groupType = groupType;
		this.lockLine = lockLine;
		this.gotoAction = gotoAction;
		this.refreshMapAction = refreshMapAction;
	}

	private void OnGetReward(GameObject go)
	{
		// The group type's numeric value serves as the mine id here. UpdateInfo matches the same
		// value against line_id, and HasReward looks for it in reward_mine_id.
		int mine_id = (int)this.groupType;
		Card2pb.ReceiveMineRewardRequest receiveMineRewardRequest = new Card2pb.ReceiveMineRewardRequest();
		receiveMineRewardRequest.id = mine_id;
		WWWRequestHelper.SendRequest2<Card2pb.ReceiveMineRewardRequest, Card2pb.ReceiveMineRewardResponse>(WWWURL.receiveMineReward, receiveMineRewardRequest, new Action<Card2pb.ReceiveMineRewardResponse>(this.OnReceiveCallback), true, true, 100f);
	}

	private void OnReceiveCallback(Card2pb.ReceiveMineRewardResponse response)
	{
		if (response == null)
		{
			return;
		}
		if (response.mine_reward != null)
		{
			RewardShow rewardShow = RewardShow.Create(StateManager.share.ngui_2d_root, false, false, string.Empty);
			rewardShow.Init(response.mine_reward, null);
		}
		// After a claim the slot reloads its own state first, then refreshMapAction lets the owner
		// redraw the map.
		this.UpdateInfo();
		if (this.refreshMapAction != null)
		{
			this.refreshMapAction.Invoke();
		}
	}

	private void OnClick(GameObject go)
	{
		// A claimable reward takes priority over both the lock message and navigation.
		if (this.HasReward())
		{
			this.OnGetReward(null);
			return;
		}
		if (!this.IsUnlock())
		{
			string unlockByLevel = MLString.UnlockByLevel;
			// The unlock text is formatted with the level first and the vip second.
			string text = string.Format(unlockByLevel, this.lockLine.level, this.lockLine.vip);
			FloatTextBox.Create(StateManager.share.ngui_2d_root, text);
			return;
		}
		// With no mine line there is nothing to navigate to, so the tap does nothing.
		if (this.mineLine != null && this.gotoAction != null)
		{
			this.gotoAction.Invoke(this.mineLine.mine_id);
		}
	}

	public void UpdateInfo()
	{
		// Reset first, so a missing list or a missing line leaves the slot empty rather than
		// stale.
		this.mineLine = null;
		List<Card2pb.MineLine> mineinfo = GameRuntimeData.userinfo.mineinfo;
		if (mineinfo != null)
		{
			this.mineLine = mineinfo.Find((Card2pb.MineLine x) => x.line_id == (int)this.groupType);
		}
		if (this.mineLine == null)
		{
			this.countdownTimer.Seconds = 0;
			this.mineConfig = null;
		}
		else
		{
			this.countdownTimer.Seconds = this.mineLine.lave_time;
			this.mineConfig = GameInfoDatabase.FindMineConfig(this.mineLine.mine_id);
		}
		// An empty slot uses "mine_0"; a config of type 2 gives "mine_2".
		string text = "mine_0";
		if (this.mineConfig != null)
		{
			text = "mine_" + this.mineConfig.type;
		}
		if (text != this.textureName)
		{
			this.textureName = text;
			this.ui.texture_mine.mainTexture = ResManager.LoadTexture(this.textureName);
		}
		// Reward visuals are reset here; Update switches them back on the next frame if HasReward
		// is true.
		this.ui.btn_reward.gameObject.SetActive(false);
		this.ui.sprite_hint.gameObject.SetActive(false);
		this.sprite_box.SetActive(false);
		this.ui.label_status.gameObject.SetActive(true);
		this.ui.texture_mine.gameObject.SetActive(true);
	}

	private bool IsUnlock()
	{
		// Checks only the level threshold; a null userinfo counts as locked.
		return !(GameRuntimeData.userinfo == null) && GameRuntimeData.userinfo.level >= this.lockLine.level;
	}

	public bool IsIdle()
	{
		// Idle when unlocked and either no line is present, the line's mine_id is 0, or the
		// countdown is at zero.
		return this.IsUnlock() && (this.mineLine == null || this.mineLine.mine_id == 0 || this.countdownTimer.Seconds == 0);
	}

	public bool HasReward()
	{
		if (!this.IsUnlock())
		{
			return false;
		}
		// A finished run counts as a reward, meaning a line is present with the countdown at zero.
		// The group's id in reward_mine_id also counts, even while time remains.
		bool flag = this.mineLine != null && this.countdownTimer.Seconds == 0;
		List<int> reward_mine_id = GameRuntimeData.userinfo.reward_mine_id;
		if (reward_mine_id != null)
		{
			int item = (int)this.groupType;
			if (reward_mine_id.Contains(item))
			{
				flag = true;
			}
		}
		return flag;
	}

	public int GetMineNo()
	{
		return this.lockLine.number;
	}

	private void Update()
	{
		if (this.IsUnlock())
		{
			this.ui.pgo_lock.SetActive(false);
			// Seconds is set above zero only from a found line, so mineLine is non-null inside
			// this branch.
			if (this.countdownTimer.Seconds > 0)
			{
				// When speedup_time is above zero, the countdown text is formatted with the
				// configured speedup_double.
				if (this.mineLine.speedup_time > 0)
				{
					int speedup_double = GameInfoDatabase.gameinfoConfig.mineAllConfig.speedup_double;
					this.ui.label_status.text = MLString.Mine_KaiCaiWanCheng + "\n" + this.countdownTimer.ToString(speedup_double);
				}
				else
				{
					this.ui.label_status.text = MLString.Mine_KaiCaiWanCheng + "\n" + this.countdownTimer.ToString();
				}
			}
			else if (this.HasReward())
			{
				this.ui.btn_reward.gameObject.SetActive(true);
				this.ui.sprite_hint.gameObject.SetActive(true);
				this.ui.label_status.gameObject.SetActive(false);
				this.sprite_box.SetActive(true);
				this.ui.texture_mine.gameObject.SetActive(false);
			}
			else
			{
				this.ui.btn_reward.gameObject.SetActive(false);
				this.ui.sprite_hint.gameObject.SetActive(false);
				this.ui.label_status.gameObject.SetActive(true);
				this.ui.label_status.text = MLString.Mine_WeiKaiCai_XianZhanKuang;
				this.sprite_box.SetActive(false);
				this.ui.texture_mine.gameObject.SetActive(true);
			}
		}
		else
		{
			this.ui.pgo_lock.SetActive(true);
			if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
			{
				this.ui.label_status.text = string.Format(MLString.UnlockByLevel_Tip, this.lockLine.level);
			}
			else
			{
				this.ui.label_status.text = string.Format(MLString.UnlockByLevel_Tip, this.lockLine.level);
			}
		}
	}
}
