/*
 * Shows one mine's details panel and carries out the player's actions on it: occupy or attack,
 * change formations, protect, speed up, extend and give up. The owner calls Init once to bind the
 * widgets and callbacks, then SetMine to load the mine and its occupant, then Draw. Draw sets the
 * status and picks one of three layouts: unoccupied, held by this player, or held by another
 * player. Every frame, Update redraws the countdowns, protection text and accrued income while the
 * mine is occupied. Each action sends a server request, and its reply calls refreshMapAction or
 * refreshMineAction so the owner can reload.
 */
using System.Collections.Generic;
using UnityEngine;

class MineInfoPanel : MonoBehaviour
{
	/// <summary>
	/// Set by Occupy and read by ToBattle when the battle request is built. These three fields are
	/// static, so every instance shares them.
	/// </summary>
	public static int mineId;
	/// <summary>
	/// The current occupant's user id, taken when occupying; 0 means nobody holds the mine, and
	/// Occupy then claims it directly instead of starting a battle.
	/// </summary>
	public static long enemyId = 0L;
	/// <summary>
	/// Server line id for the chosen mine slot, computed as 13 + (slot - 1), so slots 1–3 give
	/// 13–15.
	/// </summary>
	public static int lineId;
	/// <summary>
	/// Created the first time a reward icon is pressed, then only shown or hidden on later presses
	/// until DestroyTip disposes of it.
	/// </summary>
	CommonTip tip = null;

	/// <summary>
	/// Set by Draw; Update uses it to decide whether countdowns, income and the speed-up cost need
	/// refreshing each frame.
	/// </summary>
	Status status = Status.NotOccupied;

	ui_mine_battle ui;

    System.Action refreshMapAction;
    ModifyFormationDelegate modifyFormation;
    System.Action<Card2pb.MineConfig> refreshMineAction;

	HeroIcon[] heroIcons;

	Card2pb.MineConfig mineConfig;

    Card2pb.UserMineInfo userMineInfo;
    /// <summary>
    /// True when the last fetched mine response had is_battle &gt; 0; OnOccupy then stops after
    /// redrawing, and draw_OtherOccupy shows the fighting label.
    /// </summary>
    bool isBattle = false;

    public delegate void ModifyFormationDelegate(Card2pb.MineConfig mineConfig, int formationNo);

	/// <summary>
	/// Which of the three layouts Draw chose, decided by comparing the occupant's user id with the
	/// local player's id.
	/// </summary>
	enum Status
	{
		NotOccupied = 0,
		IOccupy,
		OtherOccupy,
	}


    /// <summary>
    /// Cached once in Init; UpdateOperation asks it each frame whether the event is in progress.
    /// </summary>
    Card2pb.Operation mOperation;

    /// <summary>
    /// Pool of icons for the mine's base reward list; CreateRewardList reuses them by index, adds
    /// more when needed and hides any extras.
    /// </summary>
    List<GameObject> rewardObjList = new List<GameObject>();
    /// <summary>
    /// Separate pool for the income accrued so far, filled by UpdateRewardNow; ClearRewardObj
    /// empties only this pool.
    /// </summary>
    List<GameObject> nowRewardObjList = new List<GameObject>();

    /// <summary>
    /// Seeded in SetMine from the occupant's remaining time (lave_time); a value of 0 blocks
    /// protect and speed-up and, during occupy, means the opponent's hold has ended.
    /// </summary>
    CountdownTimer countdownTimer = new CountdownTimer();
    /// <summary>
    /// Seeded in SetMine with the seconds left on the occupant's protection, clamped at 0.
    /// </summary>
    CountdownTimer ceaseFireTimer = new CountdownTimer();
    /// <summary>
    /// Toggle options built by OnExtend, one per delay config; GetSelectedConfig returns the config
    /// of the first toggled option.
    /// </summary>
    List<MineExtendOption> mineExtendOptions = new List<MineExtendOption>();

    List<Card2pb.MineDelayConfig> mineDelayConfigs;

    int delayConfigIndex;

    /// <summary>
    /// Returns the panel already on the GameObject, or adds one, so repeated calls never stack
    /// components; a null object gives null.
    /// </summary>
    public static MineInfoPanel Attach(GameObject go)
    {
        if (go == null) return null;
        var script = go.GetComponent<MineInfoPanel>();
        if (script == null)
        {
            script = go.AddComponent<MineInfoPanel>();
        }
        return script;
    }

    #region Private Methods

    /// <summary>
    /// Called from the press handler on a reward icon; the tip stays visible for as long as the
    /// press lasts.
    /// </summary>
    void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null) return;
        if (tip == null)
        {
            tip = CommonTip.Create();
        }
        tip.gameObject.SetActive(true);
        tip.UpdateUI( rewardInfo );
    }

    void HideTip()
    {
        if (tip)
        {
            tip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the tip's GameObject and clears the reference, so the next ShowTip builds a new
    /// one.
    /// </summary>
    public void DestroyTip()
    {
        if (tip)
        {
            GameObject.Destroy(tip.gameObject);
            tip = null;
        }
    }
    #endregion

    /// <summary>
    /// Destroys the accrued-income icons and empties their pool; the next UpdateRewardNow clones
    /// fresh ones from the template.
    /// </summary>
    public void ClearRewardObj()
    {
        foreach (var go in nowRewardObjList)
        {
            GameObject.Destroy(go);
        }
        nowRewardObjList.Clear();
    }

    /// <summary>
    /// A missing record or user_id 0 counts as unoccupied. Otherwise the occupant is compared with
    /// the local user id: for example, occupant 42 and local id 42 gives IOccupy. The chosen status
    /// then drives Update.
    /// </summary>
    public void Draw()
	{
		if(userMineInfo == null || userMineInfo.user_id == 0)
		{
			status = Status.NotOccupied;
			draw_NotOccupied();
		}
		else if(userMineInfo.user_id == GameRuntimeData.userinfo.id)
		{
			status = Status.IOccupy;
			draw_IOccupy();
		}
		else
		{
			status = Status.OtherOccupy;
			draw_OtherOccupy();
		}
	}

    /// <summary>
    /// Must run before Draw or Update, since both read ui. The five hero icons map in order to
    /// widget_heroicon_0 to widget_heroicon_4, which drawFormation indexes as slots 1 to 5.
    /// </summary>
    public void Init(ui_mine_battle ui, System.Action refreshMapAction, ModifyFormationDelegate modifyFormation, System.Action<Card2pb.MineConfig> refreshMineAction) {
		this.ui = ui;
		this.refreshMapAction = refreshMapAction;
		this.modifyFormation = modifyFormation;
		this.refreshMineAction = refreshMineAction;

		heroIcons = new HeroIcon[] {
			HeroIcon.Attach(ui.widget_heroicon_0),
			HeroIcon.Attach(ui.widget_heroicon_1),
			HeroIcon.Attach(ui.widget_heroicon_2),
			HeroIcon.Attach(ui.widget_heroicon_3),
			HeroIcon.Attach(ui.widget_heroicon_4),
		} ;

        // The extend panel's confirm and cancel buttons are bound only here, because the panel is
        // reused; the info buttons are rebound on each draw to match the layout.
        GenericHelper.NGUIOnClickSound(ui.btn_extend_ok.gameObject, OnExtendConfirm, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_extend_cancel.gameObject, OnExtendCancel, string.Empty);

        mOperation = StateMineBattle.share.getOperation();
    }

    /// <summary>
    /// The occupant record is read from GameRuntimeData.GameUserInfo.userMineInfo, not from the
    /// response; the response only supplies is_battle. With a null response, the earlier occupant
    /// record and battle flag are kept.
    /// </summary>
    public void SetMine(Card2pb.MineConfig mineConfig, Card2pb.GetMineByIdResponse response) {
		this.mineConfig = mineConfig;

		if( response != null)
        {
			userMineInfo = GameRuntimeData.GameUserInfo.userMineInfo;
			isBattle = response.is_battle > 0;
		}

		if(userMineInfo != null)
        {
			countdownTimer.Seconds = userMineInfo.lave_time;
			// Protection end time minus the current server time. For example, protect 5000 and now
			// 4400 give 600 seconds; an expired or zero protect gives 0 through the Max.
			var seconds = userMineInfo.protect - GameRuntimeData.userinfo.now_server_time;
			ceaseFireTimer.Seconds = Mathf.Max(seconds, 0);
		}
	}

    /// <summary>
    /// Shows the activity banner only while the operation is in progress and its percentage is
    /// above 100. For example, 150 shows the formatted description and 100 hides it.
    /// </summary>
    private void UpdateOperation() {
        if (mOperation == null) {
            ui.pgo_mine_activity.SetActive(false);
            return;
        }

        if (mOperation.InProgress()) {
            int percent = StateMineBattle.share.getOperationPercentage();
            if (percent > 100) {
                ui.pgo_mine_activity.SetActive(true);
                ui.label_mine_activity_desc.text = string.Format(MLString.Mine_ActivityDesc, percent);
            } else {
                ui.pgo_mine_activity.SetActive(false);
            }
        } else {
            ui.pgo_mine_activity.SetActive(false);
        }
    }

	/// <summary>
	/// Shared first step of every layout. It fills the title, reward list and hold period, and
	/// resets the cost label, speed-up sprite and right-button sprite, which the state-specific
	/// draws may then change.
	/// </summary>
	void draw_Common()
    {
		if(mineConfig != null)
		{
            ui.label_info_title.text = mineConfig.GetMineName();

            CreateRewardList();

            // hold_time is in seconds, so 7200 becomes 2 hours for the period label.
            float time = mineConfig.hold_time / 3600f;
            ui.label_period.text = string.Format(MLString.union_offlinehour, time);
		}

        ui.label_occupy_cost.gameObject.SetActive(false);
        ui.sprite_speedup.gameObject.SetActive(false);
        ui.btn_info_right.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
	}

    /// <summary>
    /// Lays out the mine's base rewards left to right, starting at x = 15 and advancing 115 per
    /// item through SetRewardObj. Pooled objects are reused by index, and the income group is
    /// hidden when there are no rewards.
    /// </summary>
    void CreateRewardList()
    {        
        // 获取收益
        List<Card2pb.RandRewardDetail> rewardList = GameInfoDatabase.FindReward(mineConfig.reward_id);
        if (rewardList == null || rewardList.Count < 1)
        {
            ui.pgo_income.SetActive(false);
            return;
        }

        float startPos = 15f;
        int index = 0;
        foreach (var info in rewardList)
        {
            RewardInfo rewardInfo = new RewardInfo(info);
            if (rewardInfo == null)
                continue;
            if(rewardObjList.Count <= index)
            {
                // The template is switched on before cloning so each clone starts active; it is
                // switched off again at the end so the template never shows.
                ui.gadget_income.gameObject.SetActive(true);
                GameObject go = NGUITools.AddChild(ui.pgo_income, ui.gadget_income.gameObject);
                go.transform.localPosition = new Vector3(startPos, 0, 0);
                rewardObjList.Add(go);
            }

            // Assigning onPress replaces any earlier handler on a reused object. Each iteration's
            // rewardInfo is a fresh local, so every icon's closure shows its own reward.
            UIEventListener.Get(rewardObjList[index].gameObject).onPress = delegate (GameObject go, bool state) {
                if (state)
                {
                    ShowTip(rewardInfo);
                }
                else
                {
                    HideTip();
                }
            };        

            startPos = SetRewardObj(rewardInfo, startPos, rewardObjList[index]);
            index++;
        }
        if(index == 0)
        {
            ui.pgo_income.SetActive(false);
        }
        else
        {
            // Objects left over from a longer earlier list are hidden, not destroyed, so the pool
            // can grow again without cloning.
            for (int i = index; i < rewardObjList.Count; i++)
            {
                rewardObjList[i].SetActive(false);
            }
            ui.pgo_income.SetActive(true);
        }

        ui.gadget_income.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clones a new prefab under root at startPos and fills it; the returned value is the next x
    /// position.
    /// </summary>
    protected float SetRewardInfo(GameObject root, GameObject prefab, RewardInfo info, float startPos)
    {
        GameObject go = NGUITools.AddChild(root, prefab);
        go.transform.localPosition = new Vector3(startPos, 0, 0);
        return SetRewardObj(info, startPos, go);
    }

    /// <summary>
    /// Fills one reward icon and returns startPos + 115 for the next item. If the icon already
    /// shows the same ObjectID, its data is swapped and refreshed; otherwise Init rebuilds it.
    /// incomeUp is a rate out of 10000, and only values above 10000 add a mark: 15000 gives "150%
    /// UP".
    /// </summary>
    float SetRewardObj(RewardInfo info, float startPos, GameObject rewardObj, int incomeUp = 10000)
    {
        if (rewardObj.activeSelf == false)
        {
            rewardObj.SetActive(true);
        }
        float incr;
        var rewardIcon = Icons.Get(rewardObj);
        if (rewardIcon.RewardInfo != null && rewardIcon.RewardInfo.ObjectID == info.ObjectID)
        {
            rewardIcon.RewardInfo = info;
            rewardIcon.ShowObjectNum(null);
            rewardIcon.UpdateUI();
        }
        else
        {
            rewardIcon.Init(info);
            rewardIcon.ShowObjectNum(null);
        }
        rewardIcon.EnableCollider();
        if (incomeUp > 10000)
        {
            string desc = string.Format("{0}% UP", incomeUp / 100);
            rewardIcon.ShowLeftMark(desc);
        }

        incr = startPos + 115;

        return incr;
    }

    /// <summary>
    /// Layout for an unowned mine. The left button opens the attack formation, the right button
    /// occupies, and the extend, speed-up and protect buttons are hidden.
    /// </summary>
    public void draw_NotOccupied()
    {
		draw_Common();

        ui.mltext_not_occupied.gameObject.SetActive(true);
        ui.pgo_heroes.SetActive(false);
        ui.pgo_income_now.SetActive(false);
        ui.label_income_now.gameObject.SetActive(true);
        ui.label_income_now.text = MLString.Text00091;

        ui.label_countdown.text = MLString.Inactive;
        ui.label_owner_name.text = string.Empty;
        ui.label_owner_union.text = string.Empty;
        ui.label_owner_level.text = MLString.NotOccupied;

        GenericHelper.NGUIOnClickSound(ui.btn_info_left.gameObject, OnModifyAtkFormation, string.Empty);
        ui.label_info_left.text = MLString.AttackFormation;

        ui.btn_extend.gameObject.SetActive(false);
        ui.btn_speedup.gameObject.SetActive(false);
        ui.btn_protect.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.btn_info_right.gameObject, OnOccupy, string.Empty);
        ui.label_info_right.text = MLString.Occupy;
        ui.label_info_center.text = MLString.Occupy;

        // A positive occupy_cost shows the right-aligned label with the cost next to it; a free
        // mine shows only the centred label.
        if (mineConfig.occupy_cost > 0)
        {
            ui.label_info_right.gameObject.SetActive(true);
            ui.label_info_center.gameObject.SetActive(false);
            ui.label_occupy_cost.gameObject.SetActive(true);
            ui.label_occupy_cost.text = mineConfig.occupy_cost.ToString();
        }
        else
        {
            ui.label_info_right.gameObject.SetActive(false);
            ui.label_info_center.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Checks that a mine slot is free and has a usable lineup before asking the owner to open the
    /// formation editor for that slot. Slot numbers 1–3 select mineline1–3 and the matching group.
    /// Any other number leaves lines null, so only the total-card check runs.
    /// </summary>
    void OnModifyAtkFormation(GameObject go) {
        MyMineInfo availableLine = StateMineBattle.share.FindIdleMine();
        if (availableLine == null) {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_KuangYiMan);
            return;
        }
        var minNo = availableLine.GetMineNo();
        GroupType groupType = GroupType.group_mine_1;
        List<Card2pb.Lineup> lines = null;
        if (minNo == 1) {
            lines = GameRuntimeData.userinfo.mineline1;
            groupType = GroupType.group_mine_1;
        } else if (minNo == 2) {
            lines = GameRuntimeData.userinfo.mineline2;
            groupType = GroupType.group_mine_2;
        } else if (minNo == 3) {
            lines = GameRuntimeData.userinfo.mineline3;
            groupType = GroupType.group_mine_3;
        }
        // Runs the lineup check before the list is inspected. An empty or missing lineup is only
        // refused when the group also has no cards at all.
        GameRuntimeData.Check(lines, groupType);
        if ((lines == null) || (lines.Count == 0)) {
            var totalCards = GameRuntimeData.GetTotalCards(groupType);
            if (totalCards <= 0) {
                FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_NoHero);
                return;
            }
        }

        if (modifyFormation != null) {
            modifyFormation(mineConfig, availableLine.GetMineNo());
        }
    }

    /// <summary>
    /// The local checks run in order: enough gems when the mine has a cost, no unclaimed reward,
    /// and a free slot. Only then is the mine state fetched again, so the decision to occupy or
    /// attack uses fresh data.
    /// </summary>
    void OnOccupy(GameObject go)
    {
        if (mineConfig.occupy_cost > 0 && GameRuntimeData.userinfo.gem < mineConfig.occupy_cost)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi,
             MLString.qubuzuan, () => {
                 WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
             }, null);
            return;
        }

        if (StateMineBattle.share.HasReward()) {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_MeiLingJianng);
            return;
        }

        MyMineInfo availableLine = StateMineBattle.share.FindIdleMine();
        if (availableLine == null) {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_KuangYiMan);
            return;
        }

        Card2pb.GetMineByIdRequest request = new Card2pb.GetMineByIdRequest();
        request.id = mineConfig.id;
        WWWRequestHelper.SendRequest2<Card2pb.GetMineByIdRequest, Card2pb.GetMineByIdResponse>(
            WWWURL.getMineById,
            request,
            (response) => {
                // Reloads the occupant and battle flag and redraws before anything is decided, so
                // the checks below see the server's current state.
                SetMine(mineConfig, response);
                Draw();

                if (isBattle) {
                    return;
                }

                // 对手遍换
                if (status == Status.OtherOccupy && countdownTimer.Seconds == 0) {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.Mine_DuiShouBianHuan, refreshMapAction);
                }
                else {
                    int mineNo = availableLine.GetMineNo();
                    GroupType groupType = GroupType.group_mine_1;
                    List<Card2pb.Lineup> lines = null;
                    switch (mineNo) {
                        case 1:
                            lines = GameRuntimeData.userinfo.mineline1;
                            groupType = GroupType.group_mine_1;
                            break;
                        case 2:
                            lines = GameRuntimeData.userinfo.mineline2;
                            groupType = GroupType.group_mine_2;
                            break;
                        case 3:
                        // Any slot number other than 1 or 2 falls through to slot 3 here.
                        default:
                            lines = GameRuntimeData.userinfo.mineline3;
                            groupType = GroupType.group_mine_3;
                            break;
                    }
                    GameRuntimeData.Check(lines, groupType);

                    // An empty lineup leads to a prompt to build one when cards are available, or
                    // to the no-hero message otherwise; the occupy is never sent in either case.
                    if (lines == null || lines.Count == 0) {
                        int totalCards = GameRuntimeData.GetTotalCards(groupType);
                        if (totalCards > 0) {
                            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Mine_SheZhiZhenRong,
                                () =>
                                {
                                    if(modifyFormation != null)
                                    {
                                        modifyFormation(mineConfig, mineNo);
                                    }            
                                });
                        }
                        else {
                            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_NoHero);
                        }
                        return;
                    }

                    // The lineup must contain a card at position 1 before the occupy can go ahead;
                    // without one the player is sent to the formation editor.
                    bool hasController = false;
                    foreach (var item in lines) {
                        if (item.position == 1) {
                            hasController = true;
                        }
                    }
                    if (!hasController) {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.nocontroller,
                            () => {
                                if (modifyFormation != null) {
                                    modifyFormation(mineConfig, mineNo);
                                }
                            });
                        return;
                    }

                    bool canAdd = false;
                    switch (mineNo) {
                        case 1:
                            canAdd = GameRuntimeData.CanAddToLine(GameRuntimeData.userinfo.mineline1, groupType);
                            break;
                        case 2:
                            canAdd = GameRuntimeData.CanAddToLine(GameRuntimeData.userinfo.mineline2, groupType);
                            break;
                        case 3:
                        default:
                            canAdd = GameRuntimeData.CanAddToLine(GameRuntimeData.userinfo.mineline3, groupType);
                            break;
                    }
                    // When more cards could still be added to the line, the player chooses between
                    // occupying now and editing the formation first; otherwise the occupy goes
                    // ahead at once.
                    if (canAdd) {
                        MessageBoxMgr.instance.PopDialog(string.Empty, MLString.canadd2line, MLString.Occupy, MLString.Text00674,
                            () => {
                                Occupy(mineNo);
                            },
                            () => {
                                if (modifyFormation != null) {
                                    modifyFormation(mineConfig, mineNo);
                                }
                            });
                    }
                    else {
                        Occupy(mineNo);
                    }
                }
            });
    }

    /// <summary>
    /// Records the target in the static fields, then either claims an empty mine directly or starts
    /// a battle against the occupant. Slot 2 gives lineId 14, which OnModifyDefFormation maps back
    /// to slot 2.
    /// </summary>
    void Occupy(int no) {
        enemyId = 0L;
        if(userMineInfo != null)
        {
            enemyId = userMineInfo.user_id;
        }
        lineId = 13 + (no - 1);
        mineId = mineConfig.id;

        if (enemyId == 0L)  // 无人占领时发送协议占领
        {
            var request = new Card2pb.OccupyMineRequest();
            request.id = mineId;
            request.enemy_id = enemyId;
            request.line_id = lineId;
            // The direct claim is sent with victory 1 because there is no battle to win when the
            // mine is empty.
            request.victory = 1;
            WWWRequestHelper.SendRequest2<Card2pb.OccupyMineRequest, Card2pb.OccupyMineResponse>(
                WWWURL.occupyMine,
                request,
                OnOccupyCallback);
        }
        else
        {
            ToBattle();
        }
    }

    /// <summary>
    /// Requests battle card data for the mine; OnAtk switches to the battle scene when the reply
    /// allows it. The mine id goes in enemy_id and the line id in battle_type.
    /// </summary>
    void ToBattle() {
        GameRuntimeData.currentFriend = 0;
        GameRuntimeData.currentStage = 9999;

        var request = new Card2pb.BattleCardsPropertyRequest();
        request.enemy_id = mineId;
        request.type = "battle_mine";
        request.battle_type = lineId;
        var r = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(
            WWWURL.getBattleCardsProperty,
            request,
            OnAtk);
    }

    void OnAtk(Card2pb.BattleCardsPropertyResponse response) {
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }

        // The response is replaced by BattleManager's processed copy before its status is read.
        response = BattleManager.share.JsonResponse(response);

        if (response.status == 1)
        {
            // Battle sync state is reset and synced before battleInfo and the battle type are set,
            // and the state change comes last, after BattleStatus is fully populated.
            BattleStatus.InitDataForSync();
            BattleStatus.SyncData();

            BattleStatus.battleInfo = response;
            BattleStatus.battleType = BattleType.Mine1;
            BattleStatus.isRealtime = false;
            StateManager.share.ToBattleManager();
        }
        else if(response.status == 2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Mine_DuiShouBianHuan, refreshMapAction);
        }
    }

    /// <summary>
    /// Status 1 refreshes the map. Statuses 2–4 show a tip whose close also refreshes the map, and
    /// any other status or a null response does nothing.
    /// </summary>
    void OnOccupyCallback(Card2pb.OccupyMineResponse response)
    {
        if (response == null)
        {
            return;
        }

        if(response.status == 1)
        {
            if(refreshMapAction != null)
            {
                refreshMapAction();
            }         
        }
        else if (response.status == 2)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Mine_DuiShouBianHuan, refreshMapAction);
        }
        else if (response.status == 3)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, "ErrorCode: 003", refreshMapAction);
        }
        else if (response.status == 4)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, "ErrorCode: 004", refreshMapAction);
        }
    }

    /// <summary>
    /// Layout for a mine held by another player: owner details, their formation and combat power,
    /// and occupy or fighting on the right button. The right button stays bound to OnOccupy even
    /// while fighting, and OnOccupy then stops after redrawing.
    /// </summary>
    public void draw_OtherOccupy()
    {
		draw_Common();

        ui.pgo_income_now.SetActive(true);
        ui.label_income_now.gameObject.SetActive(false);

        ui.label_countdown.text = countdownTimer.ToString();
        ui.label_owner_name.text = userMineInfo.name;
        string union = string.Empty;
        if (!string.IsNullOrEmpty(userMineInfo.sociaty_name))
        {
            // The union name is padded and bracketed only when present; otherwise the label is
            // cleared.
            union = "[  " + userMineInfo.sociaty_name + "  ]";
        }
        ui.label_owner_union.text = union;
        ui.label_owner_level.text = "Lv" + userMineInfo.level;

        ui.mltext_not_occupied.gameObject.SetActive(false);
		drawFormation();
        ui.pgo_heroes.SetActive(true);

        GenericHelper.NGUIOnClickSound(ui.btn_info_left.gameObject, OnModifyAtkFormation, string.Empty);
        ui.label_info_left.text = MLString.AttackFormation;

        ui.btn_extend.gameObject.SetActive(false);
        ui.btn_speedup.gameObject.SetActive(false);
        ui.btn_protect.gameObject.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.btn_info_right.gameObject, OnOccupy, string.Empty);
        if(isBattle)
        {
            ui.label_info_right.text = MLString.Mine_Fighting;
            ui.label_info_center.text = MLString.Mine_Fighting;
            ui.btn_info_right.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
        }
        else
        {
            ui.label_info_right.text = MLString.Occupy;
            ui.label_info_center.text = MLString.Occupy;
        }
        if (mineConfig.occupy_cost > 0)
        {
            ui.label_info_right.gameObject.SetActive(true);
            ui.label_info_center.gameObject.SetActive(false);
            ui.label_occupy_cost.gameObject.SetActive(true);
            ui.label_occupy_cost.text = mineConfig.occupy_cost.ToString();
        }
        else
        {
            ui.label_info_right.gameObject.SetActive(false);
            ui.label_info_center.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Fills the five hero icons from the occupant's cards. Icon i gets the front card at position
    /// i+1 and the back card at position 11+i, so icon 0 shows positions 1 and 11 and icon 4 shows
    /// 5 and 15. A missing card list hides all icons and the power label.
    /// </summary>
    void drawFormation()
    {
        if (userMineInfo == null || userMineInfo.cards == null)
        {
            foreach (var heroIcon in heroIcons)
            {
                heroIcon.gameObject.SetActive(false);
            }

            ui.mltext_duiwuzhanli.gameObject.SetActive(false);

            return;
        }

        List<Card2pb.CardBaseInfo> cards = userMineInfo.cards;
        List<Card2pb.UserEquip> equips = userMineInfo.equips;
        for (int i = 0; i < heroIcons.Length; i++)
        {
            heroIcons[i].UpdateInfo(
                cards.Find((x) => x.position == (i + 1)),   // 前排
                cards.Find((x) => x.position == (10 + i + 1)),   // 后排
                equips);
        }
        ui.mltext_duiwuzhanli.gameObject.SetActive(true);
        ui.label_bp.text = userMineInfo.fight_point.ToString();
    }

    /// <summary>
    /// Layout for the player's own mine. The left button opens the defence formation, the right
    /// button gives up, and the extend and protect buttons are active with sprites showing whether
    /// each is already used.
    /// </summary>
    public void draw_IOccupy()
    {
		draw_Common();

        ui.pgo_income_now.SetActive(true);
        ui.label_income_now.gameObject.SetActive(false);

        ui.label_countdown.text = countdownTimer.ToString();
        ui.label_owner_name.text = userMineInfo.name;
        string union = string.Empty;
        if (!string.IsNullOrEmpty(userMineInfo.sociaty_name))
        {
            union = "[  " + userMineInfo.sociaty_name + "  ]";
        }
        ui.label_owner_union.text = union;
        ui.label_owner_level.text = "Lv" + userMineInfo.level;

        ui.mltext_not_occupied.gameObject.SetActive(false);
		drawFormation();
        ui.pgo_heroes.SetActive(true);

        GenericHelper.NGUIOnClickSound(ui.btn_info_left.gameObject, OnModifyDefFormation, string.Empty);
        ui.label_info_left.text = MLString.DefendFormation;

        ui.btn_extend.gameObject.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_extend.gameObject, OnExtend, string.Empty);

        if (userMineInfo.delay > 0)
        {
            ui.btn_extend.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
        }
        else
        {
            ui.btn_extend.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
        }
        ui.label_extend.text = MLString.Mine_Extend;

        ui.btn_speedup.gameObject.SetActive(false);

        ui.btn_protect.gameObject.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_protect.gameObject, OnProtect, string.Empty);
        // While protection is active, the centre label shows the cease-fire countdown and the cost
        // is hidden; otherwise the button shows the protect cost from the mine config.
        if (userMineInfo.protect > 0)
        {
            ui.btn_protect.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";
            ui.label_protect.text = MLString.Mine_Protecting;
            ui.label_protect.gameObject.SetActive(false);
            ui.label_protect_center.text = ceaseFireTimer.ToString() + "\n" + MLString.Mine_Protecting;
            ui.label_protect_center.gameObject.SetActive(true);

            ui.label_protect_cost.gameObject.SetActive(false);
        }
        else
        {
            ui.btn_protect.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
            ui.label_protect.text = MLString.Mine_Protect;

            ui.label_protect_cost.gameObject.SetActive(true);
            ui.label_protect_cost.text = mineConfig.protect_cost.ToString();
            ui.label_protect.gameObject.SetActive(true);
            ui.label_protect_center.gameObject.SetActive(false);
        }

        GenericHelper.NGUIOnClickSound(ui.btn_info_right.gameObject, OnGiveUp, string.Empty);
        ui.label_info_right.text = MLString.GiveUpOccpy;
        ui.label_info_center.text = MLString.GiveUpOccpy;

        ui.label_info_right.gameObject.SetActive(false);
        ui.label_info_center.gameObject.SetActive(true);
    }

    /// <summary>
    /// Refuses when protection is already running or the purchase count has reached the configured
    /// maximum; a countdown of 0 returns silently. The dialog shows the cost and the used/maximum
    /// counts, and on acceptance it calls Protect.
    /// </summary>
    void OnProtect(GameObject go)
    {
        if (userMineInfo.protect > 0)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotProtectAgain);
            return;
        }

        if(countdownTimer.Seconds == 0)
        {
            return;
        }

        int protectedTime = GameRuntimeData.userinfo.mine_protect_buy_time;
        int times = GameInfoDatabase.gameinfoConfig.mineAllConfig.buy_protect_max_time;
        if (protectedTime >= times)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotProtect);
            return;
        }

        int gem = mineConfig.protect_cost;
        string str = string.Format(MLString.Mine_ProtectTip, gem, protectedTime, times);
        MessageBoxMgr.instance.PopDialog(str, Protect);
    }

    /// <summary>
    /// The gem balance is checked again at confirm time, so a balance that dropped after the dialog
    /// opened leads to the recharge prompt instead of a request.
    /// </summary>
    void Protect()
    {
        int gem = mineConfig.protect_cost;
        if (GameRuntimeData.userinfo.gem < gem)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi,
                MLString.qubuzuan, () =>
                {
                    WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
                }, null);
        }
        else
        {
            Card2pb.ProtectMineRequset request = new Card2pb.ProtectMineRequset();
            request.id = mineConfig.id;
            WWWRequestHelper.SendRequest2<Card2pb.ProtectMineRequset, Card2pb.PublicIntResponse>(WWWURL.protectMine,
                request,
                OnProtectCallback);
        }
    }

    /// <summary>
    /// The reply body is not read; the owner reloads this mine through refreshMineAction, which
    /// brings in the new protect value.
    /// </summary>
    void OnProtectCallback(Card2pb.PublicIntResponse response)
    {
        if (refreshMineAction != null)
        {
            refreshMineAction(mineConfig);
        }
    }

    /// <summary>
    /// Uses the same guards as OnProtect but for speed-up: already sped up, countdown at 0, or
    /// purchase limit reached. The cost comes from getSpeedUpCost, so it shrinks as the hold goes
    /// on.
    /// </summary>
    void OnSpeedUp(GameObject go)
    {
        if (userMineInfo.speedup > 0)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotSpeedUpAgain);
            return;
        }

        if (countdownTimer.Seconds == 0)
        {
            return;
        }

        int speedUpTime = GameRuntimeData.userinfo.mine_speedup_buy_time;
        int times = GameInfoDatabase.gameinfoConfig.mineAllConfig.buy_speedup_max_time;
        if (speedUpTime >= times)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotSpeedUp);
            return;
        }

        int gem = getSpeedUpCost();
        string str = string.Format(MLString.Mine_SpeedUpTip, gem, speedUpTime, times);
        MessageBoxMgr.instance.PopDialog(str, SpeedUp);
    }

    /// <summary>
    /// Recomputes the cost at confirm time because it changes each second with the countdown.
    /// </summary>
    void SpeedUp()
    {
        int gem = getSpeedUpCost();
        if(GameRuntimeData.userinfo.gem < gem)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi,
                MLString.qubuzuan, () =>
                {
                    WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
                }, null);
        }
        else
        {
            Card2pb.SpeedupMineRequset request = new Card2pb.SpeedupMineRequset();
            request.id = mineConfig.id;
            WWWRequestHelper.SendRequest2<Card2pb.SpeedupMineRequset, Card2pb.PublicIntResponse>(WWWURL.speedupMine,
                request,
                OnSpeedUpCallback);
        }
    }

    void OnSpeedUpCallback(Card2pb.PublicIntResponse response)
    {
        if (refreshMineAction != null)
        {
            refreshMineAction(mineConfig);
        }
    }

    /// <summary>
    /// Finds this player's line record for the mine and turns its line_id back into a slot number,
    /// for example 15 - 13 + 1 = 3. It returns quietly when there is no mine info or no record.
    /// </summary>
    void OnModifyDefFormation(GameObject go)
    {
        var mineLineList = GameRuntimeData.userinfo.mineinfo;
        if (mineLineList == null)
            return;

        Card2pb.MineLine mineLine = mineLineList.Find((x) => (x.mine_id == mineConfig.id));
        if (mineLine == null) {
            return;
        }
        int lineNo = mineLine.line_id - 13 + 1;

        if (modifyFormation != null) {
            modifyFormation(mineConfig, lineNo);
        }
    }

    /// <summary>
    /// Returns the config of the first toggled option, or null when none is toggled, which makes
    /// OnExtendConfirm do nothing.
    /// </summary>
    Card2pb.MineDelayConfig GetSelectedConfig()
    {
        foreach (var item in mineExtendOptions)
        {
            if (item.Toggled())
            {
                return item.getConfig();
            }
        }
        return null;
    }

    public void GoRecharge()
    {
        WidgetStateRecharge.Create(StateMineBattle.share, StateManager.share.ngui_2d_root, false);
    }

    void OnExtendConfirm(GameObject go)
    {
        Card2pb.MineDelayConfig delayConfig = GetSelectedConfig();
        if(delayConfig == null)
        {
            return;
        }

        // Cost is the per-hour delay cost times the chosen hours; for example, 10 gems and 3 hours
        // cost 30.
        int gem = mineConfig.delay_cost * delayConfig.time;
        if (GameRuntimeData.userinfo.gem < gem)
        {
            MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi,
                MLString.qubuzuan, () =>
                {
                    WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root);
                }, null);
        }
        else
        {
            int hour = delayConfig.time;
            string str = string.Format(MLString.Mine_YanChanngShiJian, gem, hour);
            // The request is sent only from the second callback. The panel is hidden first, and
            // the chosen hours are captured in hour, so later toggles do not change what is sent.
            MessageBoxMgr.instance.PopDialog(string.Empty, str, MLString.Text_QuXiao, MLString.Text_QueDing, null, () =>
            {
                HideExtendPanel();
                Card2pb.ExtendMineRequset request = new Card2pb.ExtendMineRequset();
                request.id = mineConfig.id;
                request.time = hour;

                WWWRequestHelper.SendRequest2<Card2pb.ExtendMineRequset, Card2pb.PublicResponse>(WWWURL.extendMine,
                   request,
                   OnExtendCallback);
            });
        }
    }

    void OnExtendCancel(GameObject go)
    {
        HideExtendPanel();
    }

    void HideExtendPanel()
    {
        ui.pgo_extend.SetActive(false);
    }

    /// <summary>
    /// Rebuilds the option list from the current delay configs each time the panel opens. Old
    /// option objects are destroyed first so they never accumulate, and the first option is toggled
    /// so a selection always exists when any config exists.
    /// </summary>
    void OnExtend(GameObject go)
    {
        if (userMineInfo.delay > 0)
        {
            FloatTextBox.Create(StateManager.share.ngui_2d_root, MLString.Mine_CannotExtend);
            return;
        }

        mineDelayConfigs = GameInfoDatabase.gameinfoConfig.mineAllConfig.mine_delay_config;
        if (mineDelayConfigs == null)
        {
            return;
        }

        foreach (MineExtendOption item in mineExtendOptions)
        {
            GameObject.Destroy(item.gameObject);
        }
        mineExtendOptions.Clear();
        foreach (Card2pb.MineDelayConfig config in mineDelayConfigs)
        {
            GameObject item = NGUITools.AddChild(ui.grid_time_item.gameObject, ui.widget_mine_extend_time_prefab);
            MineExtendOption mineDelayCom = item.AddComponent<MineExtendOption>();
            mineDelayCom.Init(config, mineConfig.delay_cost);
            item.SetActive(true);

            mineExtendOptions.Add(mineDelayCom);
        }

        if (mineExtendOptions.Count > 0)
        {
            mineExtendOptions[0].Toggle(true);
        }

        ui.pgo_extend.SetActive(true);
        // Asks the grid to lay out the newly added options.
        ui.grid_time_item.repositionNow = true;
    }

    void OnExtendCallback(Card2pb.PublicResponse response)
    {
        if (refreshMineAction != null)
        {
            refreshMineAction(mineConfig);
        }


    }

    /// <summary>
    /// Sends the give-up request only after the player confirms in the dialog; the reply then
    /// refreshes the whole map.
    /// </summary>
    void OnGiveUp(GameObject go)
    {
        MessageBoxMgr.instance.PopDialog(string.Empty, MLString.Mine_FangQiZhanLing, MLString.Text_QuXiao, MLString.Text_QueDing, null, () =>
        {
            Card2pb.GiveupMineRequest request = new Card2pb.GiveupMineRequest();
            request.id = mineConfig.id;
            WWWRequestHelper.SendRequest2<Card2pb.GiveupMineRequest, Card2pb.PublicResponse>(WWWURL.giveupMine,
               request,
               OnGiveUpCallback);
        });
    }

    void OnGiveUpCallback(Card2pb.PublicResponse response)
    {
        if(refreshMapAction != null)
        {
            refreshMapAction();
        }
    }

    /// <summary>
    /// Runs every frame. In the occupied states it refreshes the countdown, passing the configured
    /// speed-up multiplier while a speed-up is active, plus the protection display and the accrued
    /// income. Only the player's own mine also refreshes the speed-up cost, and the activity banner
    /// is checked in every state.
    /// </summary>
    void Update()
    {
        if (status == Status.IOccupy || status == Status.OtherOccupy)
        {
            if (userMineInfo.speedup > 0)
            {
                ui.label_countdown.text = countdownTimer.ToString(GameInfoDatabase.gameinfoConfig.mineAllConfig.speedup_double);
                ui.sprite_speedup.gameObject.SetActive(true);

                if (userMineInfo.protect > 0)
                {
                    ui.label_protect_center.text = ceaseFireTimer.ToString(userMineInfo.protect) + "\n" + MLString.Mine_Protecting;
                }
            }
            else
            {
                ui.label_countdown.text = countdownTimer.ToString();
                ui.sprite_speedup.gameObject.SetActive(false);
            }

            // When protection has ended, the protect button returns to its purchasable look with
            // the cost visible.
            if (userMineInfo.protect > 0)
            {
                ui.label_protect_center.text = ceaseFireTimer.ToString() + "\n" + MLString.Mine_Protecting;
                ui.label_protect_center.gameObject.SetActive(true);
            }
            else
            {
                ui.btn_protect.GetComponent<UISprite>().spriteName = "new_all_zr_ann1";
                ui.label_protect.text = MLString.Mine_Protect;

                ui.label_protect_cost.gameObject.SetActive(true);
                ui.label_protect_cost.text = mineConfig.protect_cost.ToString();
                ui.label_protect.gameObject.SetActive(true);
                ui.label_protect_center.gameObject.SetActive(false);
            }

            UpdateRewardNow();
        }

        if (status == Status.IOccupy)
        {
            setSpeedUpCostLabel();
        }

        UpdateOperation();
    }

    void setSpeedUpCostLabel() {
        var r = getSpeedUpCost();
        ui.label_speedup_cost.text = r.ToString();
    }

    /// <summary>
    /// Cost falls by one gem for every speedup_second_cost seconds already held, with a floor of 0.
    /// For example, per-second cost 60, hold_time 3600 and countdown 2400 give 1200 elapsed
    /// seconds, and 50 - 1200/60 = 30. A config value of 0 or below is treated as 1 so the division
    /// is safe.
    /// </summary>
    int getSpeedUpCost() {
        int secondCost = GameInfoDatabase.gameinfoConfig.mineAllConfig.speedup_second_cost;
        if (secondCost <= 0) {
            secondCost = 1;
        }
        int time = mineConfig.hold_time - countdownTimer.Seconds;
        var r = mineConfig.speedup_cost - (time / secondCost);
        if( r < 0 )
        {
            r = 0;
        }
        return r;
    }

    /// <summary>
    /// Shows what the occupant has earned so far, scaling each base reward by the share of hold
    /// time already passed and by the activity bonus. Rewards that round to 0 are skipped, and an
    /// empty result shows the fallback text.
    /// </summary>
    void UpdateRewardNow()
    {
        // 获取收益
        List<Card2pb.RandRewardDetail> rewardList = GameInfoDatabase.FindReward(mineConfig.reward_id);
        if (rewardList == null || rewardList.Count == 0 || userMineInfo == null)
        {
            ui.pgo_income_now.SetActive(false);
            ui.label_income_now.gameObject.SetActive(true);
            ui.label_income_now.text = MLString.Text00091;
            return;
        }

        float startPos = 30f;
        int index = 0;
        foreach (var info in rewardList)
        {
            RewardInfo rewardInfo = new RewardInfo(info);
            // 计算获得时间
            int delayTime = (userMineInfo.hold_time + userMineInfo.lave_time) - countdownTimer.Seconds;
            if (userMineInfo.speedup > 0)
            {
                int speedupDouble = GameInfoDatabase.gameinfoConfig.mineAllConfig.speedup_double;
                int speedUpTime = userMineInfo.speedup_time;
                int remainTime = userMineInfo.hold_time - speedUpTime;
                // With a speed-up, the time left after speedup_time counts speedup_double times.
                // For example, double 2, speedup_time 300, hold 600 and lave 3000 give 300 +
                // 3300×2 = 6900, and a countdown of 2900 then gives 6900 - 5800 = 1100. The total
                // is raised to the mine's hold_time if it falls short.
                int convertTime = speedUpTime + (remainTime + userMineInfo.lave_time) * speedupDouble;
                if (convertTime < mineConfig.hold_time)
                {
                    convertTime = mineConfig.hold_time;
                }
                delayTime = convertTime - countdownTimer.Seconds * speedupDouble;
            }
            if(delayTime < 0)
            {
                delayTime = 0;
            }

            int activityDouble = userMineInfo.activity_double;
            // The activity bonus is a rate out of 10000, and values below 10000 are raised so the
            // bonus can never reduce income.
            if(activityDouble < 10000)
            {
                activityDouble = 10000;
            }

            
            // The product is done in long before dividing so large counts do not overflow int. For
            // example, base 100, elapsed 1800 and hold 3600 give 50, and a bonus of 15000 gives
            // 50×15000/10000 = 75.
            rewardInfo.ObjectNum = (int)((((long)rewardInfo.ObjectNum * delayTime) / mineConfig.hold_time) * activityDouble/10000);
            if (rewardInfo.ObjectNum == 0)
            {
                continue;
            }

            if (nowRewardObjList.Count <= index)
            {
                ui.gadget_income_now.gameObject.SetActive(true);
                GameObject go = NGUITools.AddChild(ui.pgo_income_now, ui.gadget_income_now.gameObject);
                go.transform.localPosition = new Vector3(startPos, 0, 0);
                nowRewardObjList.Add(go);
            }

            nowRewardObjList[index].SetActive(true);
            // The bonus rate is passed on so icons get the percentage mark when it is above 10000.
            startPos = SetRewardObj(rewardInfo, startPos, nowRewardObjList[index], activityDouble);
            index++;
        }
        if (index == 0)
        {
            ui.pgo_income_now.SetActive(false);
            ui.label_income_now.gameObject.SetActive(true);
            ui.label_income_now.text = MLString.Text00091;
        }
        else
        {
            for (int i = index; i < nowRewardObjList.Count; i++)
            {
                nowRewardObjList[i].SetActive(false);
            }
            ui.pgo_income_now.SetActive(true);
            ui.label_income_now.gameObject.SetActive(false);
        }
        ui.gadget_income_now.gameObject.SetActive(false);
    }
}
