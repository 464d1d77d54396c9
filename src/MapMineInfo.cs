/*
 * Shows one mine on a map with its owner name, guild, protection countdown and level effects, and
 * reports clicks through a callback. Attach gets or adds the component, and Start caches the UI
 * and sets the unoccupied default. After that, UpdateConfig sets the mine icon and UpdateInfo sets
 * the owner state. The ui field is set only in Start, so the other methods rely on Start having
 * run first.
 */
using UnityEngine;

internal class MapMineInfo : MonoBehaviour
{
	// Delegates
	public delegate void OnClickDelegate(Card2pb.MineConfig mineConfig);

	// 当前矿点配置
	private Card2pb.MineConfig mineConfig = null;
	// 当前矿点信息
	private Card2pb.MineInfo mineInfo = null;
	private mineicon ui = null;
	private OnClickDelegate onClick = null;
	private CountdownTimer countdownTimer = new CountdownTimer();
	
	/// <summary>
	/// Reuses an existing component, so calling this twice on one object never adds a second copy;
	/// null input gives null.
	/// </summary>
	public static MapMineInfo Attach(GameObject go)
	{
        if (go == null) { return null; }
		MapMineInfo script = go.GetComponent<MapMineInfo>();
        if (script == null)
        {
            script = go.AddComponent<MapMineInfo>();
        }
		return script;
	}

	public Card2pb.MineConfig GetMineConfig()
	{
		return this.mineConfig;
	}

	public void SetOnClick(OnClickDelegate onClick)
	{
		this.onClick = onClick;
	}

    private void Start()
	{
		ui = gameObject.GetComponent<mineicon>();
		GenericHelper.NGUIOnClickSound(ui.btn_mine.gameObject, OnClick, string.Empty);
		ui.label_name.text = MLString.NotOccupied;
		ui.label_union_name.text = string.Empty;
		
		this.InactiveAllFx();
	}

	private void OnClick(GameObject go)
	{
        // A protected mine held by another user cannot be picked; the player's own protected mines
        // and unprotected ones pass on to the callback.
        if (mineInfo != null && mineInfo.protect > 0 && mineInfo.user_id != GameRuntimeData.userinfo.id)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotOccupyMineProtected);
            return;
        }

		if (onClick != null)
		{
			onClick(mineConfig);
		} 
	}

	private void Update()
	{
		if (mineInfo != null && mineInfo.protect > 0)
		{
			// While protection lasts, the countdown is redrawn each frame, and the speedup factor
			// from the mine config is passed in when a speedup is active.
			if (mineInfo.speedup_time > 0)
			{
				ui.label_countdown.text = countdownTimer.ToString(GameInfoDatabase.gameinfoConfig.mineAllConfig.speedup_double);
			}
			else
			{
				ui.label_countdown.text = countdownTimer.ToString();
			}
		}
	}

	public void UpdateInfo(Card2pb.MineInfo mineInfo, MineLevel mineLevel)
	{
		this.mineInfo = mineInfo;
		InactiveAllFx();

		// A user id of 0 counts as unoccupied, the same as having no info.
		if (mineInfo == null ||	mineInfo.user_id == 0L)
		{
			ui.label_name.text = MLString.NotOccupied;
			ui.label_union_name.text = string.Empty;
			return;
		}

		if (mineInfo.user_id == GameRuntimeData.userinfo.id)
		{
			ui.label_name.text = "[00ff00]" + mineInfo.nickname + "[-]";
			ui.pgo_pick.SetActive(true);
            // Level effects and the pick marker appear only on the player's own mine, and each
            // effect object is checked for existence before use.
            if (mineLevel == MineLevel.Low && ui.fx_1)
			{
                ui.fx_1.SetActive(true);
			} else if (mineLevel == MineLevel.Middle && ui.fx_2)
			{
                ui.fx_2.SetActive(true);
			} else if (mineLevel == MineLevel.High && ui.fx_3)
			{
                ui.fx_3.SetActive(true);
			}
		}
		else
		{
			ui.label_name.text = mineInfo.nickname;
		}
		ui.label_union_name.text = mineInfo.sociaty_name;	

		if (mineInfo.protect > 0) 
		{
			ui.pgo_protect.SetActive(true);
			// protect is measured against the server time, so a protect of 1000 with a server time
			// of 940 starts a 60 second countdown.
			countdownTimer.Seconds = mineInfo.protect - GameRuntimeData.userinfo.now_server_time;
		}
	}

	private void InactiveAllFx()
	{
		if (ui.fx_1) { ui.fx_1.SetActive(false); }
		if (ui.fx_2) { ui.fx_2.SetActive(false); }
		if (ui.fx_3) { ui.fx_3.SetActive(false); }
		if (ui.pgo_pick) { ui.pgo_pick.SetActive(false); }
		if (ui.pgo_protect) { ui.pgo_protect.SetActive(false); }
	}

	/// <summary>
	/// 初始化矿地配置
	/// </summary>
	/// <param name="mineConfig">矿地配置</param>
	public void UpdateConfig(Card2pb.MineConfig mineConfig) 
	{
		this.mineConfig = mineConfig;
		if (mineConfig == null) 
		{
			this.gameObject.SetActive(false);
		} 
		else
		{
			this.gameObject.SetActive(true);
			string iconString = "mine_" + mineConfig.type;
			ui.texture_icon.mainTexture = ResManager.LoadTexture(iconString);
		}
	}
}
