/*
 * Runs the mine battle scene: OnEnter publishes the instance as share, builds the UI, adds four
 * child states and, if the configs check out, wires the buttons and loads the map. The map shows
 * the selected level's mine configs, sorted by id and ten per page, with server mine info matched
 * to them by id; RequestMineInfo fetches that info and OnUpdate repeats the request silently each
 * interval. A clicked mine's details fill the info panel, whose callbacks refresh the map, reopen
 * a mine or hand off to the team state, after which TeamToMine or BackFromFormation reopens it.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Card2pb;
using UnityEngine;

public class StateMineBattle : SceneState
{
	/// <summary>
	/// Order matters: share is set first, the UI must exist before AddStates and Init read this.ui,
	/// and Guide anchors on the summon button that Init has just wired.
	/// </summary>
	public override void OnEnter()
	{
		StateMineBattle.mShare = this;
		this.CreateUI();
		this.AddStates();
		this.Init();
		this.Guide();
	}

	/// <summary>
	/// Starts the mine lottery guide, anchored on the summon button's transform.
	/// </summary>
	private void Guide()
	{
		if (!GuideManager.Share.InitData(this.ui.btn_summon.transform, GuideType.Guide_Mine_Lottery))
		{
		}
	}

	private void ToState()
	{
		this.ToNull();
	}

	/// <summary>
	/// Looks up the Mine activity; Init stores it in mOperation, and the code that reads it treats
	/// null as no activity.
	/// </summary>
	public Operation getOperation()
	{
		Operation operation = GameRuntimeData.FindOperationByType(HuodongType.Mine);
		return operation;
	}

	/// <summary>
	/// Returns 100, which UpdateOperation does not display, when the operation, its three-entry
	/// reward_info or the chosen entry is missing. The entry index is the level's value minus one,
	/// and times is divided by 100 with integer division: times 15050 gives 150.
	/// </summary>
	public int getOperationPercentage()
	{
		if (this.mOperation == null)
		{
			return 100;
		}
		if (this.mOperation.reward_info == null || this.mOperation.reward_info.Count != 3)
		{
			return 100;
		}
		int index = (int)this.mineLevel - 1;
		Card2pb.RewardInfo rewardInfo = this.mOperation.reward_info[index];
		if (rewardInfo == null)
		{
			return 100;
		}
		return rewardInfo.times / 100;
	}

	/// <summary>
	/// Each failed config check logs an error and returns early, leaving only the back button
	/// wired; the lockline check also guards InitMyMines, which indexes entries 0 to 2.
	/// </summary>
	private void Init()
	{
		GenericHelper.NGUIOnClickSound(this.ui.btn_back.gameObject, new UIEventListener.VoidDelegate(this.OnBack), string.Empty);
		if (GameInfoDatabase.info.mineconfig == null)
		{
			Debug.LogError("GameInfoDatabase.info.mineconfig is null");
			return;
		}
		MineAllConfig mineAllConfig = GameInfoDatabase.gameinfoConfig.mineAllConfig;
		if (mineAllConfig == null)
		{
			Debug.LogError("GameInfoDatabase.gameinfoConfig.mineAllConfig is null");
			return;
		}
		List<Lockline> lockline = mineAllConfig.lockline;
		if (lockline == null || lockline.Count != 3)
		{
			Debug.LogError("GameInfoDatabase.gameinfoConfig.mineAllConfig.lockline is null");
			return;
		}
		this.mOperation = this.getOperation();
		GenericHelper.NGUIOnClickSound(this.ui.btn_help.gameObject, new UIEventListener.VoidDelegate(this.OnHelp), string.Empty);
		this.ui.pgo_mine_info.SetActive(false);
		this.ui.pgo_extend.SetActive(false);
		GenericHelper.NGUIOnClickSound(this.ui.btn_close_info.gameObject, new UIEventListener.VoidDelegate(this.OnCloseInfo), string.Empty);
		this.mineInfoPanel = MineInfoPanel.Attach(this.ui.pgo_mine_info);
		this.mineInfoPanel.Init(this.ui, new Action(this.RefreshMap), new MineInfoPanel.ModifyFormationDelegate(this.ModifyFormation), new Action<MineConfig>(this.RefreshMine));
		GenericHelper.NGUIOnClickSound(this.ui.btn_history.gameObject, new UIEventListener.VoidDelegate(this.OnHistory), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_close_history.gameObject, new UIEventListener.VoidDelegate(this.OnCloseHistory), string.Empty);
		this.ui.pgo_history.SetActive(false);
		AnimatedSprite.Attach(this.ui.sprite_history_hint.gameObject, "talk_new", 1, 2, 0.5f);
		bool active = GameRuntimeData.userinfo.new_mine_battle_event > 0;
		this.ui.sprite_history_hint.gameObject.SetActive(active);
		GenericHelper.NGUIOnClickSound(this.ui.btn_close_revenge.gameObject, new UIEventListener.VoidDelegate(this.OnCloseRevenge), string.Empty);
		this.mineRevengePanel = MineRevengePanel.Attach(this.ui.pgo_revenge);
		this.mineRevengePanel.Init(this.ui, new Action<int>(this.GotoMapById));
		this.ui.pgo_revenge.SetActive(false);
		// All three level buttons share one handler, which tells them apart by the clicked object.
		GenericHelper.NGUIOnClickSound(this.ui.btn_mine_level_1.gameObject, new UIEventListener.VoidDelegate(this.OnSelelctMine), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_mine_level_2.gameObject, new UIEventListener.VoidDelegate(this.OnSelelctMine), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_mine_level_3.gameObject, new UIEventListener.VoidDelegate(this.OnSelelctMine), string.Empty);
		// The my-mine widgets must exist before InitMap sends its first request, because the
		// response handler calls UpdateMyMines on all three slots.
		this.InitMyMines();
		this.InitMap();
		// Both delay and timer come from the user info and replace the 10 second defaults, so the
		// first silent refresh waits one full interval.
		this.updateMapDelay = GameRuntimeData.userinfo.update_http_offset_time;
		this.updateMapTimer = GameRuntimeData.userinfo.update_http_offset_time;
		GenericHelper.NGUIOnClickSound(this.ui.btn_summon.gameObject, new UIEventListener.VoidDelegate(this.OnSummon), string.Empty);
	}

	private void OnSummon(GameObject go)
	{
		this.mMineBattleStore.setfrom(StateBaseShop.ShopBackState.StateMineBattle);
		base.ChangeState(this.mMineBattleStore, true, null, false);
	}

	public void Show()
	{
		this.ui.gameObject.SetActive(true);
	}

	/// <summary>
	/// Jump target for the my-mine widgets and the revenge panel. Unknown ids are ignored;
	/// otherwise the id is kept for the response handler, the level switches to the mine's level,
	/// and the goto request turns the map to the mine's page and opens it.
	/// </summary>
	private void GotoMapById(int mineId)
	{
		MineConfig mineConfig = GameInfoDatabase.FindMineConfig(mineId);
		if (mineConfig == null)
		{
			return;
		}
		this.ui.pgo_revenge.SetActive(false);
		this.gotoMineId = mineId;
		int mine_level = mineConfig.mine_level;
		this.mineLevel = (MineLevel)mine_level;
		this.UpdateButtons();
		this.RequestMineInfo_Goto(mine_level);
	}

	/// <summary>
	/// Callback for the info panel and the my-mine widgets: it refreshes the slots, closes the
	/// panel and re-requests the current level without changing the page.
	/// </summary>
	private void RefreshMap()
	{
		this.UpdateMyMines();
		this.closeMineInfoPanel();
		this.RequestMineInfo(this.mineLevel, true);
	}

	private void RefreshMine(MineConfig mineConfig)
	{
		this.UpdateMyMines();
		this.closeMineInfoPanel();
		this.OnClickMine(mineConfig);
	}

	/// <summary>
	/// Only slots 1 to 3 map to a mine group; any other number keeps the group_chuangguan marker
	/// and returns early, though this.mineConfig is already set. For a valid slot, the mine is
	/// remembered for the return trip, the map UI is hidden and the team state opens for that
	/// group. Example: slot 2 of a level 3 mine gives group_mine_2 and High.
	/// </summary>
	private void ModifyFormation(MineConfig mineConfig, int no)
	{
		this.mineConfig = mineConfig;
		GroupType groupType = GroupType.group_chuangguan;
		if (no == 1)
		{
			groupType = GroupType.group_mine_1;
		}
		else if (no == 2)
		{
			groupType = GroupType.group_mine_2;
		}
		else if (no == 3)
		{
			groupType = GroupType.group_mine_3;
		}
		if (groupType == GroupType.group_chuangguan)
		{
			return;
		}
		this.closeMineInfoPanel();
		this.mUIRoot.SetActive(false);
		this.selectedMineId = mineConfig.id;
		this.mStateTeam.groupType = groupType;
		this.mStateTeam.mFrom = FromWhere.from_mine;
		this.selectedMineLevel = MineLevel.Low;
		if (mineConfig.mine_level == 1)
		{
			this.selectedMineLevel = MineLevel.Low;
		}
		else if (mineConfig.mine_level == 2)
		{
			this.selectedMineLevel = MineLevel.Middle;
		}
		else if (mineConfig.mine_level == 3)
		{
			this.selectedMineLevel = MineLevel.High;
		}
		StateMainMenu.share.ChangeBackground();
		this.ToTeam();
	}

	/// <summary>
	/// Undoes ModifyFormation's hand-off and reopens the remembered mine once; resetting
	/// selectedMineId to -1 keeps a later call from reopening it.
	/// </summary>
	public void TeamToMine()
	{
		StateMainMenu.share.ResetBackground();
		this.mUIRoot.SetActive(true);
		this.ToNull();
		if (this.selectedMineId != -1)
		{
			MineConfig mineConfig = GameInfoDatabase.info.mineconfig.Find((MineConfig x) => x.id == this.selectedMineId);
			if (mineConfig != null)
			{
				this.OnClickMine(mineConfig);
			}
			this.selectedMineId = -1;
		}
	}

	/// <summary>
	/// Reopens the mine saved by ModifyFormation and clears it; a second call passes null, which
	/// OnClickMine ignores.
	/// </summary>
	public void BackFromFormation()
	{
		this.mUIRoot.SetActive(true);
		this.ToNull();
		this.OnClickMine(this.mineConfig);
		this.mineConfig = null;
	}

	/// <summary>
	/// An unknown sender falls back to Low. Switching level restarts at page 1, since the new level
	/// has its own list.
	/// </summary>
	private void OnSelelctMine(GameObject go)
	{
		this.mineLevel = MineLevel.Low;
		if (go == this.ui.btn_mine_level_1.gameObject)
		{
			this.mineLevel = MineLevel.Low;
		}
		else if (go == this.ui.btn_mine_level_2.gameObject)
		{
			this.mineLevel = MineLevel.Middle;
		}
		else if (go == this.ui.btn_mine_level_3.gameObject)
		{
			this.mineLevel = MineLevel.High;
		}
		this.UpdateButtons();
		this.curPageNo = 1;
		this.RequestMineInfo(this.mineLevel, true);
		// Deactivating and then reactivating the effect object re-enables it on every switch, even
		// if it was already active.
		this.ui.fx_ui_shua.SetActive(false);
		this.ui.fx_ui_shua.SetActive(true);
	}

	private void UpdateButtons()
	{
		this.ui.btn_mine_level_1.GetComponent<UISprite>().spriteName = ((this.mineLevel != MineLevel.Low) ? "new_all_zr_ann2" : "new_all_zr_ann1");
		this.ui.btn_mine_level_2.GetComponent<UISprite>().spriteName = ((this.mineLevel != MineLevel.Middle) ? "new_all_zr_ann2" : "new_all_zr_ann1");
		this.ui.btn_mine_level_3.GetComponent<UISprite>().spriteName = ((this.mineLevel != MineLevel.High) ? "new_all_zr_ann2" : "new_all_zr_ann1");
	}

	/// <summary>
	/// Resets the refresh timer when the request is sent, so OnUpdate's next silent request comes
	/// one full interval later.
	/// </summary>
	private void RequestMineInfo(MineLevel level, bool showWaiting = true)
	{
		this.updateMapTimer = this.updateMapDelay;
		GetMineInfoRequest getMineInfoRequest = new GetMineInfoRequest();
		getMineInfoRequest.type = (int)level;
		WWWRequestHelper.SendRequest2<GetMineInfoRequest, GetMineInfoResponse>(WWWURL.getMineInfo, getMineInfoRequest, new Action<GetMineInfoResponse>(this.RequestMineInfoCallback), showWaiting, false, 100f);
	}

	private void RequestMineInfoCallback(GetMineInfoResponse response)
	{
		// After OnLeave clears ui, a late response is dropped here.
		if (this.ui == null)
		{
			return;
		}
		// The list is rebuilt for mineLevel as it stands when the response arrives. The page count
		// rounds up: 23 mines give (23 + 9) / 10 = 3 pages.
		this.SetMineConfigs(this.mineLevel);
		this.totalPageNo = (this.mineConfigs.Count + 10 - 1) / 10;
		this.UpdateMapConfig();
		// A failed request or a status other than 1 leaves an empty info list, so the icons get
		// their configs but no mine info.
		if (response != null && response.status == 1 && response.mineInfo != null)
		{
			this.mineInfoList = response.mineInfo;
		}
		else
		{
			this.mineInfoList = new List<MineInfo>();
		}
		this.UpdateMap();
		bool hasNewEvent = GameRuntimeData.userinfo.new_mine_battle_event > 0;
		if (this.ui.sprite_history_hint.gameObject.activeSelf != hasNewEvent)
		{
			this.ui.sprite_history_hint.gameObject.SetActive(hasNewEvent);
		}
		this.UpdateMyMines();
	}

	/// <summary>
	/// Unlike RequestMineInfo, this leaves the refresh timer alone and answers through
	/// RequestMineInfoCallback_Goto.
	/// </summary>
	private void RequestMineInfo_Goto(int level)
	{
		GetMineInfoRequest getMineInfoRequest = new GetMineInfoRequest();
		getMineInfoRequest.type = level;
		WWWRequestHelper.SendRequest2<GetMineInfoRequest, GetMineInfoResponse>(WWWURL.getMineInfo, getMineInfoRequest, new Action<GetMineInfoResponse>(this.RequestMineInfoCallback_Goto), true, true, 100f);
	}

	private void RequestMineInfoCallback_Goto(GetMineInfoResponse response)
	{
		this.SetMineConfigs(this.mineLevel);
		MineConfig mineConfig = GameInfoDatabase.FindMineConfig(this.gotoMineId);
		// Counting same-level configs with a smaller id gives the mine's index in the id-sorted
		// list, and so its page: with ids 101 to 125, id 113 has position 12 and lands on page 2.
		int position = 0;
		foreach (MineConfig sameLevelConfig in this.mineConfigs)
		{
			if (sameLevelConfig.id < mineConfig.id)
			{
				position++;
			}
		}
		this.curPageNo = position / 10 + 1;
		this.totalPageNo = (this.mineConfigs.Count + 10 - 1) / 10;
		this.UpdateMapConfig();
		if (response != null && response.status == 1 && response.mineInfo != null)
		{
			this.mineInfoList = response.mineInfo;
		}
		else
		{
			this.mineInfoList = new List<MineInfo>();
		}
		this.UpdateMap();
		this.UpdateMyMines();
		MineInfo mineInfo = this.mineInfoList.Find((MineInfo x) => x.id == this.gotoMineId);
		// A mine protected by another user is shown on its page but not opened; a floating message
		// appears instead.
		if (mineInfo != null && mineInfo.protect > 0L && mineInfo.user_id != GameRuntimeData.userinfo.id)
		{
			FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotOccupyMineProtected);
			return;
		}
		this.OnClickMine(mineConfig);
	}

	/// <summary>
	/// Shared by the map icons, the refresh callbacks and the team return. A null config is
	/// ignored, and the closure carries the config into ShowMinePanel together with the by-id
	/// response.
	/// </summary>
	private void OnClickMine(MineConfig mineConfig)
	{
		if (mineConfig == null)
		{
			return;
		}
		GetMineByIdRequest getMineByIdRequest = new GetMineByIdRequest();
		getMineByIdRequest.id = mineConfig.id;
		WWWRequestHelper.SendRequest2<GetMineByIdRequest, GetMineByIdResponse>(WWWURL.getMineById, getMineByIdRequest, delegate(GetMineByIdResponse response)
		{
			this.ShowMinePanel(response, mineConfig);
		}, true, true, 100f);
	}

	/// <summary>
	/// A null response leaves the panel closed; the data is set and drawn before the panel is
	/// shown.
	/// </summary>
	private void ShowMinePanel(GetMineByIdResponse response, MineConfig mineConfig)
	{
		if (response == null)
		{
			return;
		}
		this.mineInfoPanel.SetMine(mineConfig, response);
		this.mineInfoPanel.Draw();
		this.ui.pgo_mine_info.SetActive(true);
	}

	private void InitMap()
	{
		this.ui.pgo_map.SetActive(true);
		this.ui.pgo_activity.SetActive(false);
		GenericHelper.NGUIOnClickSound(this.ui.btn_turn_left.gameObject, new UIEventListener.VoidDelegate(this.OnPrev), string.Empty);
		GenericHelper.NGUIOnClickSound(this.ui.btn_turn_right.gameObject, new UIEventListener.VoidDelegate(this.OnNext), string.Empty);
		this.mineLevel = this.selectedMineLevel;
		this.ui.btn_mine_level_1.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
		this.ui.btn_mine_level_2.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		this.ui.btn_mine_level_3.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
		this.curPageNo = 1;
		this.totalPageNo = 1;
		this.SetMineConfigs(this.mineLevel);
		// The ten slots stay in this fixed order: slot i shows list index (page - 1) * 10 + i, and
		// the loops here and in the update methods count to 10.
		this.mapMineInfos = new MapMineInfo[]
		{
			MapMineInfo.Attach(this.ui.widget_mineicon_q3a),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3b),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3c),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3d),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3e),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3f),
			MapMineInfo.Attach(this.ui.widget_mineicon_q3g),
			MapMineInfo.Attach(this.ui.widget_mineicon_q2a),
			MapMineInfo.Attach(this.ui.widget_mineicon_q2b),
			MapMineInfo.Attach(this.ui.widget_mineicon_q1a)
		};
		for (int i = 0; i < 10; i++)
		{
			MapMineInfo mapMineInfo = this.mapMineInfos[i];
			mapMineInfo.SetOnClick(new MapMineInfo.OnClickDelegate(this.OnClickMine));
		}
		this.ui.label_union_buff_value.text = "0%";
		this.ui.label_page.text = "1/1";
		this.RequestMineInfo(this.mineLevel, true);
	}

	/// <summary>
	/// Runs every frame from OnUpdate and also from UpdateMap. The panel shows only while the
	/// operation is in progress and its bonus exceeds 100; for example, times 20000 gives 200 in
	/// the description.
	/// </summary>
	private void UpdateOperation()
	{
		if (this.mOperation == null)
		{
			this.ui.pgo_activity.SetActive(false);
			return;
		}
		if (this.mOperation.InProgress())
		{
			int operationPercentage = this.getOperationPercentage();
			if (operationPercentage > 100)
			{
				this.ui.pgo_activity.SetActive(true);
				this.ui.label_activity_desc.text = string.Format(MLString.Mine_ActivityDesc, operationPercentage);
			}
			else
			{
				this.ui.pgo_activity.SetActive(false);
			}
		}
		else
		{
			this.ui.pgo_activity.SetActive(false);
		}
	}

	/// <summary>
	/// Keeps the configs whose mine_level equals the level's value and sorts them by ascending id,
	/// an order that paging and the goto position both rely on. The comparison is created once and
	/// cached in a static field.
	/// </summary>
	private void SetMineConfigs(MineLevel mineLevel)
	{
		int level = (int)mineLevel;
		this.mineConfigs = GameInfoDatabase.info.mineconfig.FindAll((MineConfig x) => x.mine_level == level);
		List<MineConfig> list = this.mineConfigs;
		if (StateMineBattle.compareById == null)
		{
			StateMineBattle.compareById = (MineConfig x, MineConfig y) => x.id.CompareTo(y.id);
		}
		list.Sort(StateMineBattle.compareById);
	}

	/// <summary>
	/// Stops at page 1. Page turns re-map the slots and reuse the stored mine info without a new
	/// request; OnNext does the same up to the last page.
	/// </summary>
	private void OnPrev(GameObject go)
	{
		if (this.curPageNo == 1)
		{
			return;
		}
		this.curPageNo--;
		this.UpdateMapConfig();
		this.UpdateMap();
		this.ui.fx_ui_shua.SetActive(false);
		this.ui.fx_ui_shua.SetActive(true);
	}

	private void OnNext(GameObject go)
	{
		if (this.curPageNo == this.totalPageNo)
		{
			return;
		}
		this.curPageNo++;
		this.UpdateMapConfig();
		this.UpdateMap();
		this.ui.fx_ui_shua.SetActive(false);
		this.ui.fx_ui_shua.SetActive(true);
	}

	/// <summary>
	/// Counts distinct other members of the user's sociaty holding mines in the current info list,
	/// so one member's several mines count once and the user's own mines not at all. With add value
	/// 5 and cap 20, three members give 15 and six give 20.
	/// </summary>
	private int GetUnionBuff()
	{
		if (GameRuntimeData.userinfo.sociaty_id == 0)
		{
			return 0;
		}
		List<long> list = new List<long>();
		foreach (MineInfo mineInfo in this.mineInfoList)
		{
			if (mineInfo.sociaty_id == GameRuntimeData.userinfo.sociaty_id)
			{
				if (mineInfo.user_id != GameRuntimeData.userinfo.id)
				{
					if (!list.Contains(mineInfo.user_id))
					{
						list.Add(mineInfo.user_id);
					}
				}
			}
		}
		int buff = Mathf.Min(list.Count * GameInfoDatabase.gameinfoConfig.mineAllConfig.sociaty_add_value, GameInfoDatabase.gameinfoConfig.mineAllConfig.sociaty_add_value_max);
		return buff;
	}

	/// <summary>
	/// With 23 mines on page 3, slots 0 to 2 take list indices 20 to 22, and slots 3 to 9 get null.
	/// </summary>
	private void UpdateMapConfig()
	{
		this.ui.label_page.text = this.curPageNo + "/" + this.totalPageNo;
		for (int i = 0; i < 10; i++)
		{
			MapMineInfo mapMineInfo = this.mapMineInfos[i];
			int listIndex = (this.curPageNo - 1) * 10 + i;
			if (this.mineConfigs.Count > listIndex)
			{
				MineConfig mineConfig = this.mineConfigs[listIndex];
				mapMineInfo.UpdateConfig(mineConfig);
			}
			else
			{
				mapMineInfo.UpdateConfig(null);
			}
		}
	}

	/// <summary>
	/// Must follow UpdateMapConfig, since each slot's config decides which info it gets; empty
	/// slots and mines absent from the response get null info.
	/// </summary>
	private void UpdateMap()
	{
		this.UpdateOperation();
		int unionBuff = this.GetUnionBuff();
		this.ui.label_union_buff_value.text = unionBuff + "%";
		for (int i = 0; i < 10; i++)
		{
			MapMineInfo mapMineInfo = this.mapMineInfos[i];
			MineConfig mineConfig = mapMineInfo.GetMineConfig();
			MineInfo mineInfo = null;
			if (mineConfig != null)
			{
				mineInfo = this.mineInfoList.Find((MineInfo x) => x.id == mineConfig.id);
			}
			mapMineInfo.UpdateInfo(mineInfo, this.mineLevel);
		}
	}

	private void OnCloseInfo(GameObject go)
	{
		this.closeMineInfoPanel();
	}

	/// <summary>
	/// Unity's bool check skips the cleanup when the panel component is missing or destroyed; the
	/// tip and the reward objects are cleared before the panel is hidden.
	/// </summary>
	private void closeMineInfoPanel()
	{
		if (this.mineInfoPanel)
		{
			this.mineInfoPanel.DestroyTip();
			this.mineInfoPanel.ClearRewardObj();
		}
		this.ui.pgo_mine_info.SetActive(false);
	}

	public bool HasIdleMine()
	{
		MyMineInfo[] array = this.myMineInfos;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].IsIdle())
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the first idle slot in slot order, or null when none is idle.
	/// </summary>
	public MyMineInfo FindIdleMine()
	{
		MyMineInfo[] array = this.myMineInfos;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].IsIdle())
			{
				return array[i];
			}
		}
		return null;
	}

	/// <summary>
	/// Slot i is tied to group_mine_(i+1) and lockline[i]; Init's three-entry check keeps these
	/// indices valid.
	/// </summary>
	private void InitMyMines()
	{
		MineAllConfig mineAllConfig = GameInfoDatabase.gameinfoConfig.mineAllConfig;
		List<Lockline> lockline = mineAllConfig.lockline;
		this.myMineInfos[0] = MyMineInfo.Attach(this.ui.widget_mymine_1);
		this.myMineInfos[0].Init(GroupType.group_mine_1, lockline[0], new Action<int>(this.GotoMapById), new Action(this.RefreshMap));
		this.myMineInfos[1] = MyMineInfo.Attach(this.ui.widget_mymine_2);
		this.myMineInfos[1].Init(GroupType.group_mine_2, lockline[1], new Action<int>(this.GotoMapById), new Action(this.RefreshMap));
		this.myMineInfos[2] = MyMineInfo.Attach(this.ui.widget_mymine_3);
		this.myMineInfos[2].Init(GroupType.group_mine_3, lockline[2], new Action<int>(this.GotoMapById), new Action(this.RefreshMap));
	}

	private void UpdateUserMineCallback(PublicResponse response)
	{
		this.UpdateMyMines();
	}

	private void UpdateMyMines()
	{
		this.myMineInfos[0].UpdateInfo();
		this.myMineInfos[1].UpdateInfo();
		this.myMineInfos[2].UpdateInfo();
	}

	private void OnBack(GameObject go)
	{
		StateMainMenu.share.ToMainStage();
	}

	private void OnHelp(GameObject go)
	{
		WidgetStateHelp.Create(this, MLString.MineBattleHelp, null);
	}

	private void OnHistory(GameObject go)
	{
		WWWRequestHelper.SendRequest2<GetBattleEventResponse>(WWWURL.getBattleEvent, new Action<GetBattleEventResponse>(this.GetBattleEventCallback), true, true, 100f);
	}

	/// <summary>
	/// Clears the local new-event count and the hint before showing the list. A null response keeps
	/// the previous events, and a null list becomes empty. Wrap indices run from -(count - 1) up to
	/// 0, and OnInitializeItem negates them: 5 events give minIndex -4.
	/// </summary>
	private void GetBattleEventCallback(GetBattleEventResponse response)
	{
		GameRuntimeData.userinfo.new_mine_battle_event = 0;
		this.ui.sprite_history_hint.gameObject.SetActive(false);
		this.ui.pgo_history.SetActive(true);
		if (response != null)
		{
			this.battleEvents = response.battle_event;
		}
		if (this.battleEvents == null)
		{
			this.battleEvents = new List<BattleEvent>();
		}
		this.ui.wrap_history_item.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnInitializeItem);
		this.ui.wrap_history_item.minIndex = -this.battleEvents.Count + 1;
		this.ui.wrap_history_item.maxIndex = 0;
		this.ui.wrap_history_item.gameObject.SetActive(true);
		this.ui.wrap_history_item.ResetScrollView();
	}

	/// <summary>
	/// The item component is added only once per pooled object, so recycled rows keep a single
	/// revenge callback. Negated indices outside 0 to count - 1 hide the row.
	/// </summary>
	private void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
	{
		BattleEventItem battleEventItem = go.GetComponent<BattleEventItem>();
		if (battleEventItem == null)
		{
			battleEventItem = go.AddComponent<BattleEventItem>();
			battleEventItem.SetCallback(new Action<GetMineByUseridResponse>(this.OnRevenge));
		}
		realIndex = -realIndex;
		int count = this.battleEvents.Count;
		if (realIndex < 0 || realIndex >= count)
		{
			go.SetActive(false);
			return;
		}
		go.SetActive(true);
		battleEventItem.UpdateInfo(this.battleEvents[realIndex]);
	}

	private void OnCloseHistory(GameObject go)
	{
		this.ui.pgo_history.SetActive(false);
	}

	/// <summary>
	/// A null response is ignored; otherwise the revenge panel replaces the history panel, and
	/// OnCloseRevenge swaps them back.
	/// </summary>
	private void OnRevenge(GetMineByUseridResponse response)
	{
		if (response == null)
		{
			return;
		}
		this.mineRevengePanel.UpdateInfo(response);
		this.ui.pgo_history.SetActive(false);
		this.ui.pgo_revenge.SetActive(true);
	}

	private void OnCloseRevenge(GameObject go)
	{
		this.ui.pgo_history.SetActive(true);
		this.ui.pgo_revenge.SetActive(false);
	}

	/// <summary>
	/// Clearing ui after the base call makes late mine-info responses return early.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		this.ui = null;
	}

	/// <summary>
	/// Once the timer drops below zero, a request without the waiting indicator goes out, and
	/// RequestMineInfo resets the timer, so a 10 second delay gives about one refresh every 10
	/// seconds.
	/// </summary>
	public override void OnUpdate()
	{
		this.updateMapTimer -= Time.deltaTime;
		if (this.updateMapTimer < 0f)
		{
			this.RequestMineInfo(this.mineLevel, false);
		}
		this.UpdateOperation();
		if (this.current)
		{
			this.current.OnUpdate();
		}
	}

	public bool HasReward()
	{
		MyMineInfo[] array = this.myMineInfos;
		for (int i = 0; i < array.Length; i++)
		{
			if (array[i].HasReward())
			{
				return true;
			}
		}
		return false;
	}

	
	public static StateMineBattle share
	{
		get
		{
			return StateMineBattle.mShare;
		}
	}

	
	public void ToTeam()
	{
		base.ChangeState(this.mStateTeam, true, null, false);
	}

	
	public void ToNewCall()
	{
		base.ChangeState(this.mStateNewCall, true, null, false);
	}

	
	public void ToGetCard()
	{
		base.ChangeState(this.mStateGetCard, true, null, false);
	}

	
	public void ToMineBattleStore()
	{
		base.ChangeState(this.mMineBattleStore, true, null, false);
	}

	
	public void ToNull()
	{
		base.ChangeState(null, true, null, false);
	}

	
	/// <summary>
	/// The four child states are created on each OnEnter, and ToState then leaves none of them
	/// active.
	/// </summary>
	protected void AddStates()
	{
		this.mStateTeam = this.AddChild<StateTeam>(null);
		this.mStateNewCall = this.AddChild<StateNewCall>(null);
		this.mStateGetCard = this.AddChild<StateGetCard>(null);
		this.mMineBattleStore = this.AddChild<MineBattleStore>(null);
		this.ToState();
	}

	
	protected void CreateUI()
	{
		this.CreateUIRoot("ui_mine_battle");
		this.ui = this.uiroot.GetComponent<ui_mine_battle>();
	}

	
	protected static StateMineBattle mShare;

	
	private List<MineConfig> mineConfigs;

	
	private MapMineInfo[] mapMineInfos;

	
	private List<MineInfo> mineInfoList;

	
	private MyMineInfo[] myMineInfos = new MyMineInfo[3];

	
	private MineLevel mineLevel = MineLevel.Low;

	
	/// <summary>
	/// One-based page into mineConfigs, ten mines per page.
	/// </summary>
	private int curPageNo = 1;

	
	private int totalPageNo = 2;

	
	private MineLevel selectedMineLevel = MineLevel.Low;

	
	/// <summary>
	/// -1 means there is no mine to reopen when the team state returns.
	/// </summary>
	private int selectedMineId = -1;

	
	private int gotoMineId = -1;

	
	private MineInfoPanel mineInfoPanel;

	
	private MineRevengePanel mineRevengePanel;

	
	private Operation mOperation;

	
	protected StateTeam mStateTeam;

	
	protected StateNewCall mStateNewCall;

	
	protected StateGetCard mStateGetCard;

	
	protected MineBattleStore mMineBattleStore;

	
	protected ui_mine_battle ui;

	
	private MineConfig mineConfig;

	
	private List<BattleEvent> battleEvents;

	
	/// <summary>
	/// Seconds between silent map refreshes; Init overwrites both values.
	/// </summary>
	private float updateMapDelay = 10f;

	
	private float updateMapTimer = 10f;

	
	private static Comparison<MineConfig> compareById;
}
