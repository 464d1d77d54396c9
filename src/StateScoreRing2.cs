/*
 * Drives the second arena (score PvP) screen: it shows the player's and the current opponent's
 * stats and lineups, and lets the player refresh the opponent, fight, sweep, restore stamina and
 * open the ranking child states. OnEnter builds the UI, fills it through Init, and registers the
 * two child states. Each frame OnUpdate runs the active child state, then _OnUpdate, which
 * rebuilds the stamina countdown from the parent StateScoreRing's shared cooling counter, plays
 * and rotates the optional 3D model, and auto-repeats the item-use stepper. Server replies come
 * back through WWWRequestHelper callbacks that replace BattleStatus.ScoreRingEnemy and call Init
 * again to redraw everything.
 */
using UnityEngine;
using System.Collections;

using System;
using System.Collections.Generic;
using Card2pb;

//竞技场
public class StateScoreRing2 : SceneState
{
	/// <summary>
	/// Sweep checkbox state, toggled by OnBtnCheckMark and set back to true on every OnEnter after
	/// Init has run.
	/// </summary>
	bool IsSweep = true;

	CBuyItemBox mBuyVigor;
	CommonTip mTip;
	RewardInfo RewardInfoItem;

	/// <summary>
	/// SweepGem is checked against the player's gems in UseGemToSweep; OnSweepEnemy sets both of
	/// these to zero before each sweep request.
	/// </summary>
	int SweepGem;
	int TicktCost;
	
	//买血界面
	Card2pb.UserItem mItem = new Card2pb.UserItem();
	/// <summary>
	/// Hold state for the item-use stepper buttons; UpdateUsePanel reads these every frame while
	/// the use box is open.
	/// </summary>
	bool isIncreasePress = false;
	bool isReducePress = false;
	float pressDelay = 0;
	/// <summary>
	/// Count at the moment the current hold began; the difference from sellNum is how many steps
	/// this hold has made, and that speeds up auto-repeat.
	/// </summary>
	int lastsellNum = 1;
	int sellNum = 1;

	/// <summary>
	/// Reward rows currently shown in the gain panel; Ontips indexes it by icon slot (0 to 3).
	/// </summary>
	List<RandRewardDetail> mRandRewardDetail = new List<RandRewardDetail>();

	private GameObject pivot;
	private GameObject model;
	/// <summary>
	/// IsModelLoad gates all model logic in _OnUpdate, and IsFinishAni says whether the showcase
	/// animation cycle may be started again.
	/// </summary>
	private bool IsFinishAni;
	private bool IsModelLoad;
	private string speakName;
	private float m_anitimer = 3f;
	/// <summary>
	/// Static, so the last voice index picked is shared by every instance of this state.
	/// </summary>
	private static int voiceID = -1;

	Animation m_animation = null;
	/// <summary>
	/// isHitModel is true while the touch that began on the model is still down; m_isRotateModel
	/// records that such a touch happened, so releasing it plays a random clip.
	/// </summary>
	bool isHitModel;
	bool m_isRotateModel;

	public StateScoreRing2()
	{

	}

	/// <summary>
	/// CreateUI must run before Init, because Init reads the ui component on nearly every line;
	/// AddStates then registers the child states and leaves none of them active.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		Init();
		IsSweep = true;
		AddStates();
	}

	/// <summary>
	/// Setting ui to null stops _OnUpdate, which returns early without it; the tip is destroyed
	/// here, so ShowTip creates a new one on the next visit.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();
		ui = null;

		if (mTip)
		{
			GameObject.Destroy(mTip.gameObject);
			mTip = null;
		}

        _OnLeave();
	}

	/// <summary>
	/// The active child state (rank list or dan rank) updates first, then this screen's own
	/// per-frame work.
	/// </summary>
	public override void OnUpdate()
	{
		if(current)
		{
			current.OnUpdate();
		}

		_OnUpdate();
	}
	
	void ToState()
	{
		ToNull();
	}

	/// <summary>
	/// The tip is created once and reused: later calls only re-show it and load the new reward into
	/// it. A null reward is ignored.
	/// </summary>
	public void ShowTip(RewardInfo rewardInfo)
	{
		if (rewardInfo == null)
			return;

		if (mTip == null)
		{
			mTip = CommonTip.Create();
		}

		mTip.gameObject.SetActive(true);
		mTip.UpdateUI(rewardInfo);
	}

	public void HideTip()
	{
		if (mTip != null)
		{
			mTip.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Pressing an icon builds a reward for the matching slot (icon 1 to 4 maps to index 0 to 3),
	/// but only when the list has an entry at that index; releasing it hides the tip.
	/// </summary>
	void Ontips(GameObject go, bool ispressed)
	{
		if (ispressed)
		{
			if (go == ui.pgo_icon_1)
			{
				if (mRandRewardDetail.Count > 0)
				{
					RewardInfoItem = new RewardInfo(mRandRewardDetail[0]);
				}
			}
			else if (go == ui.pgo_icon_2)
			{
				if (mRandRewardDetail.Count > 1)
				{
					RewardInfoItem = new RewardInfo(mRandRewardDetail[1]);
				}
			}
			else if (go == ui.pgo_icon_3)
			{
				if (mRandRewardDetail.Count > 2)
				{
					RewardInfoItem = new RewardInfo(mRandRewardDetail[2]);
				}
			}
			else if (go == ui.pgo_icon_4)
			{
				if (mRandRewardDetail.Count > 3)
				{
					RewardInfoItem = new RewardInfo(mRandRewardDetail[3]);
				}
			}

			ShowTip(RewardInfoItem);
		}
		else
		{
			HideTip();
		}
	}
	
	/// <summary>
	/// 玩家状态界面
	/// </summary>
	public void Init()
	{
		
		// Handlers are registered here and Init runs again after every opponent refresh or sweep,
		// so each call also redraws every label from the current runtime data.
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.button_change.gameObject, OnBtnChange);
		GenericHelper.NGUIOnClickSound(ui.button_attack.gameObject, OnBtnAttack);
		GenericHelper.NGUIOnClickSound(ui.button_attack2.gameObject, OnBtnAttack2);
        GenericHelper.NGUIOnClickSound(ui.button_attack3.gameObject, OnBtnAttack3);
		GenericHelper.NGUIOnClickSound(ui.btn_modify.gameObject, OnBtnModity);
		GenericHelper.NGUIOnClickSound(ui.btn_title.gameObject, OnBtnTitle);
		GenericHelper.NGUIOnClickSound(ui.btn_ranklist.gameObject, OnBtnRankList);
		GenericHelper.NGUIOnClickSound(ui.btn_buyvigor.gameObject, OnBtnBuyvigor);
		GenericHelper.NGUIOnClickSound(ui.btn_markrank.gameObject, OnBtnMarkRank);
		GenericHelper.NGUIOnClickSound(ui.btn_victory.gameObject, OnBtnVictoryRank);

		// Resets the amount on the item-use stepper to one each time the screen is redrawn.
		sellNum = 1;

		ui.label_jingli.text = GameRuntimeData.GameUserInfo.userInfo.vigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor.ToString();

		int fightPoint = GameRuntimeData.GetFightPoint(GroupType.group_scoreorworldboss, false);
		ui.label_ufightpoint.text = fightPoint.ToString();//评分
		ui.label_ulevel.text = string.Format("LV:{0}",GameRuntimeData.userinfo.level);

		string danName = string.Empty;
		// The player's dan is matched by level, not by position; if no entry matches, the title
		// label is left empty.
		foreach (var item in GameInfoDatabase.info.pvpScore)
		{
			if (item.level == GameRuntimeData.userinfo.pvp_dan)
			{
				danName = item.desc();
			}
		}

		ui.label_utitle.text = danName;

		// On a day-ranking day the score shown is the daily score, otherwise the weekly one; the
		// heading label just below follows the same choice.
		ui.label_uscore.text = (StateScoreRing.IsRankDayToday() ? GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_integral : GameRuntimeData.GameUserInfo.userInfo.scorepvp_week_integral).ToString();
		ui.label_utodayrank.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_rank.ToString();
		ui.label_utotalrank.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_week_rank.ToString();

		ui.label_myscoreorwholescore.text = StateScoreRing.IsRankDayToday() ? MLString.TextWoDeJifen2 + ":" : MLString.TextZongJiFen2 + ":";

		ui.label_lianshengcishu.text = GameRuntimeData.GameUserInfo.userInfo.scorepvp_winning_streak.ToString();

		// fight_point_rate is in hundredths of a percent, so a rate of 8000 shows as 80%; the
		// entries at indexes 0 to 2 correspond to attack buttons 1 to 3.
		ui.label_fightpoint.text = string.Format(MLString.Text_ZhanLi0 + "%", GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[0].fight_point_rate/ 100);
		ui.label_fightpoint2.text = string.Format(MLString.Text_ZhanLi0 + "%", GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[1].fight_point_rate/ 100);
		ui.label_fightpoint3.text = string.Format(MLString.Text_ZhanLi0 + "%", GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[2].fight_point_rate/ 100);

        ui.label_winrate.text = GetSuspectResultStr(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[0].type);
        ui.label_winrate2.text = GetSuspectResultStr(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[1].type);
        ui.label_winrate3.text = GetSuspectResultStr(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[2].type);
        ui.label_utodayrank.gameObject.SetActive(StateScoreRing.IsRankDayToday());

		// When the daily rank label is hidden, the streak and total-rank labels move up one anchor
		// to close the gap; setting localPosition to zero snaps each label onto its new anchor.
		ui.label_lianshengcishu.transform.parent = !StateScoreRing.IsRankDayToday() ? ui.pgo_anchor_2.transform : ui.pgo_anchor_3.transform;
		ui.label_lianshengcishu.transform.localPosition = Vector3.zero;

		ui.label_utotalrank.transform.parent = !StateScoreRing.IsRankDayToday() ? ui.pgo_anchor_3.transform : ui.pgo_anchor_4.transform;
		ui.label_utotalrank.transform.localPosition = Vector3.zero;
		ui.mltext_attack3.text = MLString.TextSweep;

		UpdateBattlePrepareUI();

		ui.texture_utitle.gameObject.SetActive(false);

        // A positive draw5 is treated as a title id; the title picture appears only when that id
        // is found in the title table.
        if (GameRuntimeData.userinfo.draw5 > 0)
        {
            Card2pb.Title title = GameInfoDatabase.FindTitle(GameRuntimeData.userinfo.draw5);
            if (title != null)
            {
                ui.texture_utitle.gameObject.SetActive(true);
                string titlepicPath = string.Format("activity/{0}", title.img);
                ui.texture_utitle.mainTexture = ResManager.LoadTexture(titlepicPath);
            }
        }

		ui.label_uname.text = GameRuntimeData.userinfo.nickname;
	  
		ui.label_freerefresh.text = MLString.freehero;//免费刷新
		// A refresh time of zero means the next opponent refresh is free, so the coin icon is
		// hidden; any positive value shows the coin cost.
		ui.label_freerefresh.gameObject.SetActive(GameRuntimeData.userinfo.pvp_score_refresh_time == 0);
		ui.sprite_refreshcoin.gameObject.SetActive(GameRuntimeData.userinfo.pvp_score_refresh_time > 0);
		ui.label_changeenemy_cost.text = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.cost_coins.ToString();
		GenericHelper.NGUIOnClickSound(ui.pgo_sweepitem.gameObject, OnBtnCheckMark);
		GenericHelper.NGUIOnClickSound(ui.btn_close_gain02.gameObject, OnBtnCloseGainPanel);
		GenericHelper.NGUIOnClickSound(ui.btn_close_gain01.gameObject, OnBtnCloseGainPanel);
		// The opponent's card and lineup are drawn last, from whatever is currently in
		// BattleStatus.ScoreRingEnemy.
		UpdateEnemyInfo();
		UpdateEnemyBattlePrepare();
	}

	/// <summary>
	/// 玩家状态界面
	/// </summary>
	void UpdateEnemyInfo()
	{
		// Stops the model's animation coroutines before the opponent is redrawn.
		StopAllCoroutines();
		if(BattleStatus.ScoreRingEnemy.level == 0)
		{
			Debug.LogError("scoreRingEnemy level is " + BattleStatus.ScoreRingEnemy.level);
		}
		ui.label_elevel.text = "LV:" + BattleStatus.ScoreRingEnemy.level;
		ui.texture_etitle.gameObject.SetActive(false);

		long titleID = 0;
		// area_name is read as a numeric title id; long.Parse throws if it holds text that is not
		// a number, and an empty or null value leaves the id at zero, so no title is shown.
		if(BattleStatus.ScoreRingEnemy.area_name != null && BattleStatus.ScoreRingEnemy.area_name != string.Empty)
		{
			titleID = long.Parse(BattleStatus.ScoreRingEnemy.area_name);
		}
		if (titleID > 0)
		{
			Card2pb.Title titleConfig = GameInfoDatabase.FindTitle(titleID);
			if (titleConfig != null)
			{
				ui.texture_etitle.gameObject.SetActive(true);
				string titlepicPath = string.Format("activity/{0}", titleConfig.img);
				ui.texture_etitle.mainTexture = ResManager.LoadTexture(titlepicPath);
			}
		}
		ui.label_ename.text = BattleStatus.ScoreRingEnemy.name;
		ui.label_efightpoint.text = BattleStatus.ScoreRingEnemy.fight_point.ToString();

		// dan is 1-based: dan 1 reads pvpScore[0]; zero or any value past the end of the table
		// leaves the title blank.
		if(BattleStatus.ScoreRingEnemy.dan > 0 && BattleStatus.ScoreRingEnemy.dan <= GameInfoDatabase.info.pvpScore.Count)
		{
			ui.label_etitle.text = GameInfoDatabase.info.pvpScore[BattleStatus.ScoreRingEnemy.dan - 1].desc();
		}
		else
		{
			ui.label_etitle.text = string.Empty;
		}
	}

	/// <summary>
	/// 返回
	/// </summary>
	/// <param name="go"></param>
	void OnBtnBack(GameObject go)
	{
		// OnLeave runs directly, tearing down this screen's tip and model, before the parent arena
		// screen is shown again.
		OnLeave();
		StateScoreRing.share.Show(true);
	}

	/// <summary>
	/// 周排行
	/// </summary>
	/// <param name="go"></param>
	void OnBtnRankList(GameObject go)
	{
		StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.ScoreWeekRewardRank;
		ToScoreRankList();
	}

    /// <summary>
    /// 竞技场排行榜
    /// </summary>
    /// <param name="go"></param>
    void OnBtnMarkRank(GameObject go)
    {
        StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.ScoreRank;
        ToScoreRankList();
    }

	/// <summary>
	/// 胜点排行
	/// </summary>
	/// <param name="go"></param>
	void OnBtnVictoryRank(GameObject go)
	{
		StateScoreRankList.scoreranktype = StateScoreRankList.ScoreRanktype.VictoryRank;
		ToScoreRankList();
	}

	/// <summary>
	/// 切换
	/// </summary>
	/// <param name="go"></param>
	void OnBtnChange(GameObject go)
	{
		// The recharge prompt appears only when the refresh is not free and the player's gems are
		// below cost_coins; a free refresh is sent even with no gems.
		if(GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.cost_coins && GameRuntimeData.userinfo.pvp_score_refresh_time > 0)
		{
			TopbarPanel.PopupDialog(string.Empty, MLString.Text00689, MLString.Text_QuXiao, MLString.Text_QueDing, delegate() {
				
			}, delegate() {
				WidgetStateRecharge.Create(this, mUIRoot, true);
			});
		}
		else
		{
			RandPvpScoreRequest request = new RandPvpScoreRequest();

			request.type = 2;

            WWWRequest getFriendResquest = WWWRequestHelper.SendRequest2<RandPvpScoreRequest, RandPvpScoreResponse>(
                WWWURL.randPvpScorePlayer, request, delegate(RandPvpScoreResponse response)
				{
					// The old opponent's card list is emptied before the new reply replaces the
					// opponent, and Init then redraws both lineups from the reply.
					if(BattleStatus.ScoreRingEnemy.userCard != null && BattleStatus.ScoreRingEnemy.userCard.Count > 0)
					{
						BattleStatus.ScoreRingEnemy.userCard.Clear();
					}
					BattleStatus.ScoreRingEnemy = response;
					Init();
				});
        }
	}

    /// <summary>
    /// 战斗
    /// </summary>
    /// <param name="go"></param>
    void OnBtnAttack(GameObject go)
    {
        OnAttack(1);
    }

	void OnBtnAttack2(GameObject go)
	{
		OnAttack(2);
	}

    void OnBtnAttack3(GameObject go)
    {
        OnAttack(3);
    }

	private void OnAttack(int type)
	{
		// The attack type is stored globally before the stamina check, because OnSweepEnemy reads
		// it from BattleStatus rather than from a parameter.
		BattleStatus.ScoreRingAttackType = type;

		int itemCount;

		// Each battle type has its own stamina cost (type 1 reads battle_type[0]). When stamina is
		// short, the dialog offers to use a held stamina item if the player has any, otherwise to
		// buy one; the attack itself is dropped either way.
		if(StateScoreRing.share.mCurVigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[type - 1].vigor)
		{
			itemCount = GameRuntimeData.GetItemCount(200047);
			if (itemCount > 0)
			{
				TopbarPanel.PopupDialog(string.Empty, MLString.scoreringvigorless2, MLString.Text_QuXiao, MLString.Text_QueDing, delegate() {
					
				}, delegate() {
					SupplyVigor(type);
				});
			}
			else
			{
				TopbarPanel.PopupDialog(string.Empty, MLString.scoreringvigorless, MLString.Text_QuXiao, MLString.Text_QueDing, delegate() {
					
				}, delegate() {
					OnBtnBuyvigor(null);
				});
			}
			
			return;
		}

		// Type 3 skips the battle scene and resolves on the server as a sweep.
		if (type == 3)
		{
			OnSweepEnemy();
			return;
		}
		else
		{
			BattleCardsPropertyRequest request = new BattleCardsPropertyRequest();
			request.enemy_id = BattleStatus.ScoreRingEnemy.id;
			request.type = "score_pvp_battle";
			request.battle_type = type;
			request.area = BattleStatus.ScoreRingEnemy.area;
            WWWRequest getFriendResquest = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(
                WWWURL.getBattleCardsProperty, request, delegate(BattleCardsPropertyResponse response)
					{
						response = BattleManager.share.JsonResponse(response);
						// The cached stamina and cooling are copied from user data before entering
						// battle; one is added to a non-zero cooling value to match the times - 1
						// that _OnUpdate subtracts.
						StateScoreRing.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
						StateScoreRing.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;

						if (GameRuntimeData.GameUserInfo.userInfo.vigor_colling > 0)
						{
							StateScoreRing.share.active_refresh_colling += 1;
						}

						ToBattle(response);
					});
		}
	}

	/// <summary>
	/// 开始扫荡
	/// </summary>
	void UseGemToSweep()
	{
		// Shows a dialog that links to the recharge screen instead of sweeping when the player's
		// gems are below SweepGem.
		if(SweepGem > GameRuntimeData.userinfo.gem)
		{
			MessageBoxMgr.instance.PopDialog(string.Empty,
				MLString.Text_ZuanShiBuZu,
				MLString.Text_QuXiao,
				MLString.qubuzuan,
				null,
				GotoRecharge
			);
			return;
		}

		OnSweepEnemy();
	}

	void GotoRecharge()
	{
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root); 
	}

	/// <summary>
	/// 扫荡
	/// </summary>
	void OnSweepEnemy()
	{
		PvpScoreCrossRequest sendResquest = new PvpScoreCrossRequest();
		sendResquest.area = BattleStatus.ScoreRingEnemy.area;
		sendResquest.enemyid = BattleStatus.ScoreRingEnemy.id;
		sendResquest.type = BattleStatus.ScoreRingAttackType;

		// Both cost fields are reset before the request, so a later UseGemToSweep check compares
		// the gems against zero.
		SweepGem = 0;

		TicktCost = 0;
		
        WWWRequest getFriendResquest = WWWRequestHelper.SendRequest2<PvpScoreCrossRequest, ScorePvpBattleResponse>(
            WWWURL.SweepItem, sendResquest, delegate(ScorePvpBattleResponse response)
            {
				// The next opponent is requested with type 1 only after the sweep reply arrives,
				// so the new opponent is fetched only once the sweep has finished.
				RandPvpScoreRequest resquest = new RandPvpScoreRequest();
				resquest.type = 1;
				StateScoreRing.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;
                WWWRequest getFriendResquest1 = WWWRequestHelper.SendRequest2<RandPvpScoreRequest, RandPvpScoreResponse>(
                    WWWURL.randPvpScorePlayer, resquest, delegate(RandPvpScoreResponse response2)
                    {
						StateScoreRing.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
						// Status 0 shows the result as a win and status 1 as a loss; any other
						// status leaves the opponent and the screen unchanged.
						if (response.status == 0)
						{
							BattleStatus.ScoreRingEnemy = response2;
							ShowReward(response, response.winning_streak_reward);
							Init();
						}
						else if(response.status == 1)
						{
							BattleStatus.ScoreRingEnemy = response2;
							ShowReward(response, response.winning_streak_reward, false);
							Init();
						}
					});
            });
	}

	/// <summary>
	/// 选中对钩框
	/// </summary>
	/// <param name="go"></param>
	void OnBtnCheckMark(GameObject go)
	{
		IsSweep = !IsSweep;
		ui.pgo_checkmark.SetActive(IsSweep);
		ui.mltext_gjsfzlzd.gameObject.SetActive(IsSweep);
	}

	/// <summary>
	/// 补充精力
	/// </summary>
	void SupplyVigor(int type)
	{
		// Finds the stamina each item grants from the item table's exp field; if the item is
		// missing or grants nothing, the method stops before dividing by zero.
		int vigor = 0;
		foreach (var item in GameInfoDatabase.info.item)
		{
			if (item.id == 200047)
			{
				vigor = item.exp;
				break;
			}
		}

		if (vigor == 0)
		{
			return;
		}

		int itemCount = GameRuntimeData.GetItemCount(200047);
		int needVigor = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor - GameRuntimeData.GameUserInfo.userInfo.vigor;
		// Rounds to the nearest whole item, at least one when stamina is missing, capped by the
		// items held. Example: 45 missing stamina
		// with 20 per item gives 2.25 + 0.5, which truncates to 2 items.
		int num = (int)(needVigor * 1.0f/ vigor + 0.5f);
		if (num < 1 && needVigor > 0)
		{
			num = 1;
		}
		if (num > itemCount)
		{
			num = itemCount;
		}

		UseItemRequest request = new UseItemRequest();
		// Builds a one-element list of the form [{item_id, item_num}] from the helper's property
		// strings, the same format OnUseBtn sends.
		string uselist = string.Empty;
		uselist+= "[";
		uselist += "{";
		uselist += StateBackpack.requestStringProp("item_id", "200047");
		uselist += ",";
		uselist += StateBackpack.requestStringProp("item_num", num.ToString());
		uselist += "}";
		uselist += "]";
		request.uselist = uselist;

        WWWRequest sendResquest = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(
            WWWURL.UseItem, request, delegate(UseItemResponse response)
            {
				// On success the cached stamina and cooling are refreshed, the recovery timer is
				// shown only while stamina is still below the maximum, and a confirmation tip
				// appears.
				if (response.status)
				{
					StateScoreRing.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
					ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.vigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor);
					StateScoreRing.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;

					if (GameRuntimeData.GameUserInfo.userInfo.vigor_colling > 0)
					{
						StateScoreRing.share.active_refresh_colling += 1;
					}

					TopbarPanel.PopupTip(string.Empty,MLString.scoreringvigorsupply, null, null);
				}
			});
	}


	/// <summary>
	/// 转入战斗
	/// </summary>
	/// <param name="response"></param>
	void ToBattle(BattleCardsPropertyResponse response)
	{
		// A null reply logs an error and stays on this screen; otherwise the battle globals are
		// set before the state manager switches to the battle.
		if(response == null)
		{
			Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
			return;
		}
		BattleStatus.isRealtime = false;
		BattleStatus.battleInfo = response;
		GameRuntimeData.currentStage = 9999;
		BattleStatus.battleType = StateScoreRing.share.mBattleType;
		StateManager.share.ToBattleManager();
	}

	/// <summary>
	/// 调整阵容
	/// </summary>
	/// <param name="go"></param>
	void OnBtnModity(GameObject go)
	{
		// Flags the parent so it opens lineup preparation after returning, then leaves through the
		// normal back path.
		StateScoreRing.share.ShowPrepareMask();
		StateScoreRing.toPrepareFromPage2 = true;
		OnBtnBack(null);
	}

	/// <summary>
	/// 积分奖励
	/// </summary>
	/// <param name="go"></param>
	void OnBtnTitle(GameObject go)
	{
		ToScoreDanRank();
	}

	void OnBtnBuyvigor(GameObject go)
	{
		InitmItem();

		// If the stamina item is held, the local use box opens; otherwise the generic buy box
		// opens for that item, with StateScoreRing.UpdateAtkTimes as its callback.
		if(mItem!=null&&mItem.number>0)
		{
			InitUseBox();
		}
		else
		{
			mBuyVigor = new CBuyItemBox();
			mBuyVigor.Init(this, mUIRoot, 200047, 1,10,StateScoreRing.share.UpdateAtkTimes);
			mBuyVigor.Open();
		}
	}

	void UpdateUI()
	{
		// Looks up both labels by name under the use box each time and shows the chosen amount
		// next to the number held, for example 3/7.
		UILabel sellnum = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "label_sell_num");
		sellnum.text = sellNum + "/" + mItem.number;

		UILabel item_number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "item_number");
		item_number.text = mItem.number.ToString();
	}

	void InitmItem()
	{
		// mItem becomes null when the item is not held; InitUseBox checks for this before opening.
		Card2pb.UserItem temp = GameRuntimeData.FindUserItem(200047L);
		if (temp != null)
		{
			mItem = temp;
		}
		else
		{
			mItem = null;
		}
	}

	void UpdateUsePanel()
	{
		if (isIncreasePress)
		{
			pressDelay += Time.deltaTime;
			// The repeat interval shrinks by 0.03 s with each step taken during the hold: after 5
			// steps it is 0.15 s, and from 10 steps on it bottoms out at 0.01 s. The count stays
			// between 1 and the number held.
			float f = Mathf.Max(0.3f - 0.03f * (sellNum - lastsellNum), 0.01f);
			if (pressDelay > f)
			{
				pressDelay = 0;

				if (sellNum < mItem.number)
				{
					++sellNum;
				}

				UpdateUI();
			}
		}
		else if (isReducePress)
		{
			pressDelay += Time.deltaTime;
			float f = Mathf.Max(0.3f - 0.03f * (lastsellNum - sellNum), 0.01f);

			if (pressDelay > f)
			{
				pressDelay = 0;

				if (sellNum > 1)
				{
					--sellNum;
				}

				UpdateUI();
			}
		}
		else
		{
			// With neither button held, the baseline follows the current count, so the next hold
			// starts again at the slow 0.3 s interval.
			lastsellNum = sellNum;
		}
	}

	void OnIncreaseBtnPress(GameObject go, bool state)
	{
		if (state)
		{
			// A press steps the count once at once; holding it then auto-repeats through
			// UpdateUsePanel. Releasing it clears the timer, so the next hold waits the full
			// interval before its first repeat.
			if (sellNum < mItem.number)
			{
				++sellNum;
			}
			UpdateUI();
		}
		else
		{
			pressDelay = 0;
		}

		// The flag is set last, so the per-frame repeat starts with the next frame and not with
		// this press.
		isIncreasePress = state;
	}

	void OnReduceBtnPress(GameObject go, bool state)
	{
		if (state)
		{
			if (sellNum > 1)
			{
				--sellNum;
			}
			UpdateUI();
		}
		else
		{
			pressDelay = 0;
		}

		isReducePress = state;
	}

	void OnMaxBtn(GameObject go)
	{
		sellNum = mItem.number;
		UpdateUI();
	}

	void InitUseBox()
	{
		// Nothing opens when the item is not held; the stepper handlers are assigned with =, so
		// opening the box again replaces them instead of adding more.
		if (mItem == null)
			return;

		ui.pgo_use_box.SetActive(true);

		GenericHelper.NGUIOnClickSound(ui.btn_max.gameObject, OnMaxBtn);
		GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnBtnClosePanel);
		GenericHelper.NGUIOnClickSound(ui.btn_cancel_use.gameObject, OnBtnClosePanel);
		GenericHelper.NGUIOnClickSound(ui.btn_use_confirm.gameObject, OnBtnConfirmUseItem);
		UIEventListener.Get(ui.btn_increase.gameObject).onPress = OnIncreaseBtnPress;
		UIEventListener.Get(ui.btn_reduce.gameObject).onPress = OnReduceBtnPress;

		GameObject pgoicon = GenericHelper.FindChildByName(ui.pgo_use_box.gameObject, "icon");
		Icons iconData = Icons.Get(pgoicon);

		// The name label is searched under the whole UI root, and the item icon is filled only
		// when that label is found.
		UILabel label_item_name = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "item_name", true);
		if (label_item_name != null)
		{
			Card2pb.Item itemData = GameInfoDatabase.FindItem(mItem.item_id);
			label_item_name.text = itemData.name();
			RewardInfo iconitem = new RewardInfo(itemData);
			iconData.Init(iconitem);
		}

		UpdateUI();
	}

	void OnBtnClosePanel(GameObject go)
	{
		ui.pgo_use_box.SetActive(false);
	}

	void OnBtnConfirmUseItem(GameObject go)
	{

		OnUseBtn(mItem, sellNum);
	}

	void OnUseBtn(Card2pb.UserItem item, int useNum)
	{
		// Clamps the requested amount to the number held, so 9 requested with 5 held sends 5.
		useNum = useNum >= item.number ? item.number : useNum;


		UseItemRequest request = new UseItemRequest();
		string uselist = string.Empty;
		uselist+= "[";
		uselist += "{";
		uselist += StateBackpack.requestStringProp("item_id", item.item_id.ToString());
		uselist += ",";
		uselist += StateBackpack.requestStringProp("item_num", useNum.ToString());
		uselist += "}";
		uselist += "]";
		request.uselist = uselist;
        WWWRequest sendResquest = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(
            WWWURL.UseItem, request, delegate(UseItemResponse response)
            {
				if (response.status)
				{
					UpdateUI();

					StateScoreRing.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.vigor;
					ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.vigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor);
					StateScoreRing.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.vigor_colling;

					if (GameRuntimeData.GameUserInfo.userInfo.vigor_colling > 0)
					{
						StateScoreRing.share.active_refresh_colling += 1;
					}

					// Closes the use box once the held count reaches zero.
					if (mItem.number <= 0)
					{
						ui.pgo_use_box.SetActive(false);
					}
				}
			});
	}
	
	void _OnUpdate()
	{
		// Returns once OnLeave has cleared ui, so nothing below touches destroyed widgets.
		if (ui == null)
			return;

		// The shared cooling value works in units of vigor_cd per missing stamina point, offset by
		// one. Example with vigor_cd 600 and times 1201: 1200 / 600 = 2 with no remainder, so
		// stamina shows max minus 2; at 1250 the remainder raises it to max minus 3.
		var times = StateScoreRing.share.active_refresh_colling;
		if (times > 0)
		{
			var recoverNum = (times - 1) / (GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd);
			var remainder = (times - 1) % GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd;
			if (remainder > 0) 
				recoverNum += 1;
			StateScoreRing.share.mCurVigor = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor - recoverNum;
		}

		// The countdown is the time left on the point currently recovering. With 1200 left, 1200 %
		// 600 is 0, so it shows the full 600 seconds (10:00) rather than zero; times of 0 or 1
		// give no countdown.
		var cd = 0;
		var leftVigor = times - 1;
		if (leftVigor < 0)
			leftVigor = 0;
		if (leftVigor > 0) 
		{
			cd = leftVigor % GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd;
			if (cd == 0) 
				cd = GameInfoDatabase.gameinfoConfig.pvpScoreConfig.vigor_cd;
		}

		// cd is read as seconds and split into hours, minutes and seconds for the format string.
		System.TimeSpan ts = new System.TimeSpan(0,0,cd);
		ui.label_jinglirecover.text = string.Format(MLString.vigorcolling,ts.Hours,ts.Minutes,ts.Seconds);
		ui.label_jingli.text = StateScoreRing.share.mCurVigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor.ToString();
		ui.label_jinglirecover.gameObject.SetActive(StateScoreRing.share.mCurVigor < GameInfoDatabase.gameinfoConfig.pvpScoreConfig.max_vigor);

		// IsFinishAni is cleared inside the coroutine as it starts, so only one showcase cycle
		// runs at a time.
		if(IsModelLoad)
		{
			if (IsFinishAni)
			{
				StartCoroutine(UpdateModelDefaultAnimation());
			}
			UpdateTouchPlayer();
		}

		// Stepper auto-repeat only runs while the use box is visible.
		if(ui.pgo_use_box.activeSelf)
		{
			UpdateUsePanel();
		}
	}

	void _OnLeave()
    {
        // Stops the model coroutines before destroying the model they animate.
        StopAllCoroutines();
        HideModel();
    }


	void UpdateBattlePrepareUI()
	{
		List<GameObject> heroList = new List<GameObject>();

		heroList.Add(ui.pgo_hero_item_0);
		heroList.Add(ui.pgo_hero_item_1);
		heroList.Add(ui.pgo_hero_item_2);
		heroList.Add(ui.pgo_hero_item_3);
		heroList.Add(ui.pgo_hero_item_4);
		foreach (var hero in heroList)
		{
			hero.SetActive(false);
		}

		int index = 0;
		// Servant positions are skipped; every other lineup entry takes the next of the five slots
		// in order. A card missing from the user's cards still uses up a slot, which then stays
		// hidden.
		foreach (var lineup in GameRuntimeData.userinfo.pvpscoreline)
		{
			if (GameRuntimeData.IsServant(lineup.position))
			{
				continue;
			}

			UserCardData card = GameRuntimeData.FindUserCard(lineup.id);

			if (card != null)
			{
				card.position = lineup.position;
				UpdateHeroIcon(card, heroList[index]);
			}

			index++;
		}
	}

	void UpdateEnemyBattlePrepare()
	{
		List<GameObject> heroList = new List<GameObject>();

		heroList.Add(ui.pgo_enemy_item_0);
		heroList.Add(ui.pgo_enemy_item_1);
		heroList.Add(ui.pgo_enemy_item_2);
		heroList.Add(ui.pgo_enemy_item_3);
		heroList.Add(ui.pgo_enemy_item_4);
		
		foreach (var hero in heroList)
		{
			hero.SetActive(false);
		}

		int index = 0;
		// Same slot filling as the player's lineup, but from the opponent's card list; entries
		// past the fifth main card are not drawn.
		foreach (var card in BattleStatus.ScoreRingEnemy.userCard)
		{
			if (GameRuntimeData.IsServant(card.position))
			{
				continue;
			}

			if (index < 5)
			{
				UpdateHeroIcon(card, heroList[index]);
			}

			index++;
		}
	}

	
	void UpdateHeroIcon(UserCardData usercard, GameObject heroitem)
    {
        if (heroitem == null)
            return;

		heroitem.SetActive(true);
		GameObject pgoicon = GenericHelper.FindChildByName(heroitem, "hero_icon");
		Icons iconData = Icons.Get(pgoicon);

		if (iconData != null)
		{
			RewardInfo iconitem = new RewardInfo(usercard);
			iconData.Init(iconitem);
			iconData.ShowLevel();
		}

		UISprite sprite_pos = GenericHelper.FindChildWidgetByName<UISprite>(heroitem, "Sprite");
		if (sprite_pos != null)
		{
			sprite_pos.gameObject.SetActive(false);
		}

		// The minion badge is hidden, then shown again only if the player's lineup has a card at
		// the servant position paired with this card.
		GameObject pgoMinion = GenericHelper.FindChildByName(heroitem, "minion", true);
		pgoMinion.SetActive(false);
		GameObject pgoMinionIcon = GenericHelper.FindChildByName(heroitem, "min_icon", true);
		Icons minIconData = Icons.Get(pgoMinionIcon);

		foreach (var lineup in GameRuntimeData.userinfo.pvpscoreline)
		{
			if (GameRuntimeData.GetServantPosition(usercard.position) == lineup.position)
			{
				UserCardData minion = GameRuntimeData.FindUserCard(lineup.id);
				if (minIconData != null)
				{
					RewardInfo iconitem = new RewardInfo(minion);
					minIconData.Init(iconitem);
					minIconData.ShowLevel();
				}

				pgoMinion.SetActive(true);
			}
		}
    }

	void UpdateHeroIcon(Card2pb.CardBaseInfo usercard, GameObject heroitem)
    {
        if (heroitem == null)
            return;

		// A card with no config entry leaves its slot hidden.
		Card2pb.Card cardInfo = GameInfoDatabase.FindCard(usercard.card_id);
		if (cardInfo == null)
			return;

		heroitem.SetActive(true);
		GameObject pgoicon = GenericHelper.FindChildByName(heroitem, "hero_icon");
		Icons iconData = Icons.Get(pgoicon);

		if (iconData != null)
		{
			RewardInfo iconitem = new RewardInfo(usercard);
			iconData.Init(iconitem);
			iconData.ShowLevel();
		}

		UISprite sprite_pos = GenericHelper.FindChildWidgetByName<UISprite>(heroitem, "Sprite");
		if (sprite_pos != null)
		{
			sprite_pos.gameObject.SetActive(false);
		}

		GameObject pgoMinion = GenericHelper.FindChildByName(heroitem, "minion", true);
		pgoMinion.gameObject.SetActive(false);
		GameObject pgoMinionIcon = GenericHelper.FindChildByName(heroitem, "min_icon", true);
		Icons minIconData = Icons.Get(pgoMinionIcon);

		// The enemy's servant is taken from the opponent's own card list, not from the player's
		// lineup.
		foreach (var lineup in BattleStatus.ScoreRingEnemy.userCard)
		{			
			if(GameRuntimeData.GetServantPosition(usercard.position) == lineup.position)
			{
				if (minIconData != null)
				{
					RewardInfo iconitem = new RewardInfo(lineup);
					minIconData.Init(iconitem);
					minIconData.ShowLevel();
				}

				pgoMinion.gameObject.SetActive(true);
			}
		}
    }

	void ShowReward(ScorePvpBattleResponse response, RandReward mstreakreward = null, bool iswin = true)
	{
		// Without a streak reward the panel reports the next weekly score milestone; with one it
		// shows the streak reward instead.
		mRandRewardDetail.Clear();
		if (mstreakreward == null)
		{
			Card2pb.RewardPvpScoreArena[] rewardPvpScoreArena;
			// Group 1 reads the milestone table of type 3 and group 2 the table of type 4; any
			// other group gets an empty table, whose highest milestone is 0, so it always takes
			// the score-only panel below.
			if(GameRuntimeData.userinfo.scorepvp_group == 1)
			{
				rewardPvpScoreArena = GameInfoDatabase.FindRewardPvpScoresByType(3);
			}
			else if(GameRuntimeData.userinfo.scorepvp_group == 2)
			{
				rewardPvpScoreArena = GameInfoDatabase.FindRewardPvpScoresByType(4);
			}
			else
			{
				rewardPvpScoreArena = new Card2pb.RewardPvpScoreArena[0];
			}


			bool isShowReward = false;

			int maxDan = 0;

			// Finds the highest milestone in the table.
			foreach (var arena in rewardPvpScoreArena)
			{
				if(maxDan <= arena.dan)
				{
					maxDan = arena.dan;
				}
			}

			// Once the weekly score is at or past every milestone, only the score gained is shown.
			if(GameRuntimeData.userinfo.scorepvp_week_integral >= maxDan)
			{
				// Turning the panel off and on again makes Unity run its OnEnable again, so its
				// show effects replay even if it was already open.
				ui.pgo_gain01.SetActive(false);
				ui.pgo_gain01.SetActive(true);
				ui.label_sweepgainscore01.text = response.add_score.ToString();
				return;
			}

			// Looks, in table order, for the first milestone the score had not reached before this
			// sweep (the current score minus add_score).
			for (int i = 0; i < rewardPvpScoreArena.Length; i++)
			{
				var item = rewardPvpScoreArena[i];
				if (GameRuntimeData.userinfo.scorepvp_week_integral - response.add_score < item.dan)
				{
					// Example with milestones 100 and 200 and a weekly score of 150: a gain of 60
					// means 90 before, so milestone 100 has just been reached and is announced; a
					// gain of 30 means 120 before, so milestone 200 is reported with 50 points
					// still to go.
					if (GameRuntimeData.userinfo.scorepvp_week_integral >= item.dan)
					{
						ui.label_markreward.text = string.Format(MLString.scoreringcurtime, item.dan);
						mRandRewardDetail = GameInfoDatabase.FindReward(item.reward_id);
						ui.pgo_gain02.SetActive(false);
						ui.pgo_gain02.SetActive(true);
					}
					else if (i <= rewardPvpScoreArena.Length - 1)
					{
						mRandRewardDetail = GameInfoDatabase.FindReward(rewardPvpScoreArena[i].reward_id);
						ui.label_markreward.text = string.Format(MLString.TextZaiHuoDe, item.dan - GameRuntimeData.userinfo.scorepvp_week_integral);
						ui.pgo_gain02.SetActive(false);
						ui.pgo_gain02.SetActive(true);
					}
					else
					{
						ui.pgo_gain01.SetActive(false);
						ui.pgo_gain01.SetActive(true);
						ui.label_sweepgainscore01.text = response.add_score.ToString();
					}
					ui.pgo_icon_1.SetActive(false);
					ui.pgo_icon_2.SetActive(false);
					ui.pgo_icon_3.SetActive(false);
					ui.pgo_icon_4.SetActive(false);
					// Each reward row fills icon slots 1 to 4 in order, and pressing an icon shows
					// its tip through Ontips.
					for (var j = 0; j < mRandRewardDetail.Count; j++)
					{
						GameObject pgoicon = null;
						switch (j)
						{
							case 0:
								pgoicon = ui.pgo_icon_1;
								break;
							case 1:
								pgoicon = ui.pgo_icon_2;
								break;
							case 2:
								pgoicon = ui.pgo_icon_3;
								break;
							case 3:
								pgoicon = ui.pgo_icon_4;
								break;


						}

						pgoicon.SetActive(true);
						RewardInfo iconitem = new RewardInfo(mRandRewardDetail[j]);
						Icons iconData = Icons.Get(pgoicon);
						iconData.Init(iconitem);
						iconData.EnableCollider();
						iconData.TipText = iconitem.ObjectNum.ToString();
						UIEventListener.Get(pgoicon).onPress = Ontips;
					}

					isShowReward = true;
					break;
				}
			}
			ui.label_sweepgetscore.text = string.Format("+{0}", response.add_score);
            ui.label_sweep_result.text = iswin ? MLString.TextScoreringWin : MLString.TextScoreringFail;
		}
		else
		{
			bool isShowReward = false;
			var randReward = mstreakreward;
			ui.pgo_gain02.SetActive(false);
			ui.pgo_gain02.SetActive(true);
			if (randReward != null)
			{
				// The streak reward is converted into reward rows; the gain panel is shown even
				// when the conversion yields none, with the result always reported as a win.
				mRandRewardDetail = RewardUtils.Convert(randReward);

				if (mRandRewardDetail.Count > 0)
				{
					isShowReward = true;

					ui.pgo_icon_1.SetActive(false);
					ui.pgo_icon_2.SetActive(false);
					ui.pgo_icon_3.SetActive(false);
					ui.pgo_icon_4.SetActive(false);
					for (var j = 0; j < mRandRewardDetail.Count; j++)
					{
						GameObject pgoicon = null;
						switch (j)
						{
							case 0:
								pgoicon = ui.pgo_icon_1;
								break;
							case 1:
								pgoicon = ui.pgo_icon_2;
								break;
							case 2:
								pgoicon = ui.pgo_icon_3;
								break;
							case 3:
								pgoicon = ui.pgo_icon_4;
								break;
						}

						pgoicon.SetActive(true);
						RewardInfo iconitem = new RewardInfo(mRandRewardDetail[j]);
						Icons iconData = Icons.Get(pgoicon);
						iconData.Init(iconitem);
						iconData.EnableCollider();
						iconData.TipText = iconitem.ObjectNum.ToString();
						UIEventListener.Get(pgoicon).onPress = Ontips;
					}
				}

				ui.label_sweep_result.text =  MLString.TextScoreringWin;
				 ui.label_markreward.text =  string.Format(MLString.scoreringvictorytimesinfo, GameRuntimeData.GameUserInfo.userInfo.scorepvp_winning_streak);
			}
		}
	}

	void OnBtnCloseGainPanel(GameObject go)
	{
		ui.pgo_gain02.SetActive(false);
		ui.pgo_gain01.SetActive(false);
	}

    /// <summary>
    /// 获胜率
    /// </summary>
    string GetSuspectResultStr(int type)
    {
		string suspect_result = string.Empty;
        int f = GameRuntimeData.GetFightPoint(GroupType.group_scoreorworldboss, false);
		int mf = BattleStatus.ScoreRingEnemy.fight_point;
		// Types 1 to 3 scale the player's fight point by that battle type's rate; any other type
		// leaves it unscaled.
		if(type == 1)
		{
			f = (int)(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[0].fight_point_rate/10000f * f);
		}
		else if(type == 2)
		{
			f = (int)(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[1].fight_point_rate/10000f * f);
		}
		else if(type == 3)
		{
			f = (int)(GameInfoDatabase.gameinfoConfig.pvpScoreConfig.battle_type[2].fight_point_rate/10000f * f);
		}
		// rate is the player's fight point over the enemy's, times 10000. Example: 12000 at a rate
		// of 8000 becomes 9600, and against an enemy at 8000 gives a rate of 12000.
		int rate = (int)((float)f / (float)mf * 10000);
		// Picks the first cross entry whose min_fight and max_fight bounds, both exclusive,
		// enclose the rate.
		var cross = GameInfoDatabase.info.pvpScoreCross.Find((x) => x.min_fight < rate && x.max_fight > rate);
		// When no entry matches and the player is more than ten times stronger, the entry with
		// win_rand of 10000 is used instead; otherwise the label stays empty.
		if(cross == null && rate > 100000)
		{
			cross = GameInfoDatabase.info.pvpScoreCross.Find((x) => x.win_rand == 10000);
		}

		if (cross != null)
		{
			suspect_result = cross.desc();
		}
		return suspect_result;
    }

	//初始化身体和头   
	System.Collections.IEnumerator setHero(Card2pb.Card card)
	{
		// Any earlier model is destroyed before the new one is built.
		if (model != null)
		{
			GameObject.Destroy(model);
			model = null;
		}

		Card2pb.Card config = card;

		pivot = GenericHelper.FindChildByName(mUIRoot, "pivot3d");
		yield return new WaitForSeconds(0.1f);
		string modelStr = config.model;
		speakName = config.model;

		// Waits frame by frame until the asset bundle manager reports everything loaded, then
		// builds the model; the flags set at the end let _OnUpdate start animating and rotating
		// it.
		AssetBundleManager.Get().Load(modelStr, null);
		while (!AssetBundleManager.Get().IsAllLoad())
			yield return new WaitForEndOfFrame();
		model = setConstellationModel(config, modelStr);
		m_animation = model.gameObject.GetComponent<Animation>();
		IsModelLoad = true;
		IsFinishAni = true;
	}

	GameObject setConstellationModel(Card2pb.Card config, string modelStr)
	{
		// Spawns the model at the pivot, turned 180 degrees about y.
		model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0, 180, 0));
		float curBeforeConferOrg = model.transform.localScale.x;
		// Reparenting through transform.parent keeps world scale, so the model's own x scale is
		// put back on all three axes after the move.
		model.transform.parent = pivot.transform;
		model.transform.localPosition = new Vector3(0, 0, 0);
		model.transform.localScale = new Vector3(curBeforeConferOrg, curBeforeConferOrg, curBeforeConferOrg);

		// The model goes on the ngui layer, and the 1x2x1 box collider raised by one unit is what
		// UpdateTouchPlayer raycasts against.
		GenericHelper.SetLayer(model, "ngui");
		model.name = "player_model";
		var boxCollider = model.AddComponent<BoxCollider>();
		boxCollider.size = new Vector3(1, 2, 1);
		boxCollider.center = new Vector3(0, 1, 0);

		GameObject smoke = GenericHelper.FindChildByName(model, "run_smoke", false);
		if (smoke != null)
			smoke.SetActive(false);
		GameObject beParent = GenericHelper.FindChildByName(model, "Bip01", false);
		if (beParent != null)
		{
			beParent.SetActive(false);
			beParent.SetActive(true);
		}
		return model;
	}

	System.Collections.IEnumerator UpdateModelDefaultAnimation()
	{
		// The cycle runs idle, attack, skill_1, skill_2, skill_3 and run, each followed by idle
		// and a 5 s pause, so one pass lasts the clip lengths plus 30 s. Clearing IsFinishAni here
		// and setting it at the end makes _OnUpdate start the next pass only after this one.
		IsFinishAni = false;
		if (model != null)
		{    
			var ani =model.GetComponent<Animation>();
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(ani["idle"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
			if(ani!=null)
				ani.CrossFade("attack");
			yield return new WaitForSeconds(ani["attack"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
			if(ani!=null)
				ani.CrossFade("skill_1");
			yield return new WaitForSeconds(ani["skill_1"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
			if(ani!=null)
				ani.CrossFade("skill_2");
			yield return new WaitForSeconds(ani["skill_2"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
			if(ani!=null)
				ani.CrossFade("skill_3");
			yield return new WaitForSeconds(ani["skill_3"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
			if(ani!=null)
				ani.CrossFade("run");
			yield return new WaitForSeconds(ani["run"].length);
			if(ani!=null)
				ani.CrossFade("idle");
			yield return new WaitForSeconds(5);
		}
		IsFinishAni = true;
	}

	System.Collections.IEnumerator PlayModelDefaultAnimation(float ds)
	{
		// Waits for the touch-triggered clip to finish, then lets the showcase cycle restart; the
		// null checks cover the state or model being destroyed during the wait.
		yield return new WaitForSeconds(ds);
		IsFinishAni = true;
		if (this == null || model == null || m_animation == null)
			yield break;
		m_animation.CrossFade("idle");

	}

	void UpdateTouchPlayer()
	{
		bool IsTouchBegin = false;
		bool IsTouchEnd = false;
		float deltaMagnitude = 0.0f;
		var camera = StateManager.share.ngui_3d_camera;
		// Only the first touch is read: its phase picks start, end or drag, and a drag's
		// horizontal movement becomes the rotation amount.
		if (Input.touchCount > 0)
		{
		   if (Input.touches[0].phase == TouchPhase.Began)
			{
				IsTouchBegin = true;
			}
			if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
			{
				IsTouchEnd = true;
			}
			if (Input.touches[0].phase == TouchPhase.Moved)
			{
				deltaMagnitude = Input.touches[0].deltaPosition.x;
			}
		}
		if (IsTouchBegin)
		{
			// A touch that begins on the model's collider, within 2000 units, starts a grab;
			// touches elsewhere are ignored.
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			Collider modelCollider = model != null ? model.GetComponent<Collider>() : null;
			if (modelCollider != null && modelCollider.Raycast(ray, out hit, 2000))
			{
				isHitModel = true;
			}
		}
		else if (IsTouchEnd)
		{
			isHitModel = false;
			if (m_isRotateModel)
			{
				m_isRotateModel = false;
				if (model == null)
				{
					return;
				}

				Animation ani = model.GetComponent<Animation>();
				// UnityEngine.Random.value can return exactly 1, which would give index 9, so it
				// is clamped to the last of the nine entries.
				int rd = (int)(UnityEngine.Random.value * 9);
				if(rd >=9)
				{
					rd = 8;
				}

				string[] anis = {"idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A"};

				float ds = ani[anis[rd]].length;
				ani[anis[rd]].time = 0;
				ani.CrossFade(anis[rd]);
				m_anitimer = ds;

				// Stopping all coroutines cancels the showcase cycle; PlayModelDefaultAnimation
				// restarts it once the chosen clip has played through.
				StopAllCoroutines();
				StartCoroutine(PlayModelDefaultAnimation(ds));

				// 播放音效
				voiceID = UnityEngine.Random.Range(0, 3);
				// The voice index comes from Random.Range(0, 3), whose integer maximum is
				// exclusive, so it is 0, 1 or 2.
				SoundPlayer2D.share.PlayVoice( speakName, (ResManager.VoiceType)voiceID);
			}
		}
		// The model turns about y by the drag's x movement each frame; the flag is also set by a
		// plain tap on the model, so releasing a tap plays a random clip as well.
		if (isHitModel)
		{
			if (model != null)
			{
				model.transform.Rotate(new Vector3(0f, -deltaMagnitude, 0f));
			}
			m_isRotateModel = true;
		}
	}

	void HideModel()
	{
		if (model != null)
	    {
			GameObject.Destroy(model);
	        model = null;
	    }
	}

	#region State Manager
	//static data
	protected static StateScoreRing2 mShare;
	/// <summary>
	/// Holds the most recently entered instance, which OnEnter sets.
	/// </summary>
	public static StateScoreRing2 share { get { return mShare; } }
	protected StateScoreDanRank mStateScoreDanRank;
	protected StateScoreRankList mStateScoreRankList;

	public void ToScoreDanRank()
	{
		ChangeState(mStateScoreDanRank);
	}

	public void ToScoreRankList()
	{
		ChangeState(mStateScoreRankList);
	}

	public void ToNull()
	{
		ChangeState(null);
	}

	/// <summary>
	/// Both child states are created on each entry, and ToState ends with no child active, so the
	/// main screen shows first.
	/// </summary>
	protected void AddStates()
	{
		mStateScoreDanRank = AddChild<StateScoreDanRank>();
		mStateScoreRankList = AddChild<StateScoreRankList>();

		ToState();
	}
	#endregion
	

	#region UI Content
	protected uiroot_scorering_2 ui;

	/// <summary>
	/// Loads the scene's UI root by name and caches its component; every method that touches ui
	/// depends on this having run.
	/// </summary>
	protected void CreateUI()
	{
		CreateUIRoot("uiroot_scorering_2");
		ui = uiroot.GetComponent<uiroot_scorering_2>();
	}
	#endregion
}
