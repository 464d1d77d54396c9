/*
 * Shows the stage-info screen for event stages on top of the shared stage-info widget, then
 * decides whether a fight or sweep may start. CreateUI reshapes the inherited layout, and
 * UpdateSubUI refreshes the difficulty tabs, the remaining-attempts label and the sweep button,
 * and installs the formation-change action. OnBtnFight runs a chain of guards in a fixed order,
 * and each failing guard shows a tip and returns. Only when every guard passes does GotoBattle
 * send the battle request, whose response switches the game into battle. The isPopUp_event flag is
 * raised while a popup opened here is up and cleared by that popup's callback, and OnBackKey reads
 * it.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class WidgetStateStageInfo_Events : WidgetStateStageInfo
{
	public static int currentdiff = 0;
	int m_laveTime = 0;

	/// <summary>
	/// Raised before most popups this widget opens and cleared in their close callbacks, so the
	/// back key does not close the screen under an open dialog.
	/// </summary>
	public 	bool	isPopUp_event = false;
	static System.Action bbp;

	public WidgetStateStageInfo_Events()
		: base()
	{

	}

	/// <summary>
	/// Uses StateManager.share as the owner and its NGUI 2D root as the parent when either argument
	/// is null, and hides the base Create with new.
	/// </summary>
	public static new WidgetStateStageInfo_Events Create(GameObject parentObj, SceneState state = null, object input = null, System.Action<int> callback = null)
	{
		SceneState targetstate = (state != null) ? state : StateManager.share;
		GameObject parent = (parentObj != null) ? parentObj : StateManager.share.ngui_2d_root;
		WidgetStateStageInfo_Events stateinfo = WidgetState.CreateWidget<WidgetStateStageInfo_Events>(targetstate, parent, input, callback);

		return stateinfo;
	}

	public override void OnEnter()
	{
		base.OnEnter();
	}

	/// <summary>
	/// Does not call base.OnUpdate, so no per-frame base work runs for this widget.
	/// </summary>
	public override void OnUpdate()
	{
	}

	protected override void CreateUI()
	{
		base.CreateUI();

		AddTopBarDefault(uiroot);

		// Event stages have no star rating or pass requirement, so those parts of the base layout
		// are hidden, while the attempts label and the difficulty selector are shown.
		mStarObj.SetActive(false);
		mPassRequireObj.SetActive(false);
		mLabelNoRequire.gameObject.SetActive(false);
		mLeftTime.gameObject.SetActive(true);
		m_difficultSelectObj.SetActive(true);

		GameObject btn_Fight = GenericHelper.FindChildByName(mUIRoot, "Btn_Fight", true);
		GameObject fightText = GenericHelper.FindChildByName(btn_Fight, "mltext_ZhanDou", true);
		// Recenters the fight label and hides the energy cost.
		fightText.transform.localPosition = Vector3.zero;
        GameObject energyNum = GenericHelper.FindChildByName(mUIRoot, "EnergyNum", true);
        energyNum.SetActive(false);
	}

	/// <summary>
	/// Sweep is enabled only for a passed stage and a user level of 10 or more, so a passed stage
	/// at level 9 stays disabled. The click handler is registered either way, and OnBtnSweep
	/// repeats the check.
	/// </summary>
	private void SetSweep()
	{
		if (mStageInfo.IsPass == false)
		{
			SetSaodangAbleUI(false);
		}
		else
		{
			if (GameRuntimeData.userinfo.level < 10)
			{
				SetSaodangAbleUI(false);
			}
			else
			{
				SetSaodangAbleUI(true);
			}
		}
		GenericHelper.NGUIOnClickSound(mBtnSweep, OnBtnSweep);
	}

	public override void UpdateSubUI()
	{
		UpdateDifficult();
		UpdateLaveTime();
		// The confirm box in OnBtnFight calls mChangeFormationAct, so it must be set here before a
		// fight is tried.
		mChangeFormationAct = ChangeFormation;

		SetSweep();
	}

	private void UpdateDifficult()
	{
		UILabel mLabelDifficultyStar = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_difficultyStar", true);

		UITexture mTexture_Banner = null;
		mLabelDifficultyStar.gameObject.SetActive(true);
		if (mLabelDifficultyStar != null)
		{
			// The label shows the current difficulty name, and the banner texture is chosen by
			// chapter id.
			mLabelDifficultyStar.text = DifficultyInfo.GetDifficultyName(mStageInfo.DifficultyInfo.DifficultyType);
			mTexture_Banner = mLabelDifficultyStar.transform.Find("Texture_Banner").GetComponent<UITexture>();
			if (mTexture_Banner != null)
			{
				switch (mStageInfo.StoryStage.chapter_id)
				{
					case CAPTER_ID_MAGIC_DUNGEON:
						mTexture_Banner.mainTexture = ResManager.LoadTexture("image/layerd_title2");
						break;
					case CAPTER_ID_FEMAIE_DUNGEON:
						mTexture_Banner.mainTexture = ResManager.LoadTexture("image/layerd_title3");
						break;
					case CAPTER_ID_PHYSICS_DUNGEON:
					// The physics dungeon and every chapter that is not a dungeon share the first
					// banner.
					default:
						mTexture_Banner.mainTexture = ResManager.LoadTexture("image/layerd_title1");
						break;
				}

			}
		}

		GameObject titlegroup = GenericHelper.FindChildByName(mUIRoot, "TitleGroup", true);
		if (titlegroup != null)
		{
			titlegroup.SetActive(false);
		}

		// Swaps the close button for the return button.
		GameObject closebtn = GenericHelper.FindChildByName(mUIRoot, "Btn_Close", true);
		closebtn.SetActive(false);

		GameObject returnbtn = GenericHelper.FindChildByName(mUIRoot, "Btn_Return", true);
		returnbtn.SetActive(true);

		// Checks tabs difficult_1 to difficult_5. For difficulty i, a tab is shown only when the
		// chapter has stories at i and the first of them has runtime StageInfo. For example, if
		// difficulty 4 has no stories, tab 4 is hidden. Tabs missing from the hierarchy are
		// skipped.
		for (int i = 1; i <= 5; i++)
		{
			GameObject difficultTab = GenericHelper.FindChildByName(m_difficultSelectObj, "difficult_" + i, true);
			if (difficultTab != null)
			{
				StoryStage[] stage = GameInfoDatabase.FindStories(mStageInfo.ChapterInfo.StoryChapter.id, i);
				StageInfo info = null;
				if (stage != null)
				{
					if (stage.Length > 0)
					{
						info = GameRuntimeData.StoryInfo.GetStageInfo(stage[0].id);
					}

				}

				if (info != null)
				{
					difficultTab.SetActive(true);
					StageInfoDifficultItem item = StageInfoDifficultItem.Get(difficultTab);

					item.Init(this, info);
				}
				else
				{
					difficultTab.SetActive(false);
				}
			}
		}
	}

	private void UpdateLaveTime()
	{
		// Reads the remaining attempts of the event chapter and hides the label when no
		// Activitystage exists for that chapter id.
		Activitystage	stage =	GameRuntimeData.FindActivitystage(mStageInfo.StoryStage.chapter_id);
		if (stage != null)
		{
			mLeftTime.gameObject.SetActive(true);
			mLeftTime.text = stage.lavetime.ToString();
		}
		else
		{
			mLeftTime.gameObject.SetActive(false);
		}


	}

	/// <summary>
	/// Records the stage and picks the battle type and team group from the chapter id. For the
	/// three dungeon chapters it navigates only when the current state is StateMainMenu. Other
	/// chapters use ChuangGuan and go either to the team screen or to the level-select prepare
	/// screen.
	/// </summary>
	private void ChangeFormation()
	{
		GameRuntimeData.currentStage = mStageInfo.StoryStage.id;

		// Used only in the final, non-dungeon branch.
		FormationLimitType formationtype = (FormationLimitType)(mStageInfo.ChapterInfo.StoryChapter.battle_type);
		if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON)
		{
			BattleStatus.battleType = BattleType.yzslline;
			if (StateManager.share.current is StateMainMenu)
			{
				StateMainMenu.share.ToTeam(GroupType.group_yzslline, FromWhere.from_yzsl);
			}
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON)
		{
			BattleStatus.battleType = BattleType.fsslline;
			if (StateManager.share.current is StateMainMenu)
			{
				StateMainMenu.share.ToTeam(GroupType.group_fsslline, FromWhere.from_fssl);
			}
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
		{
			BattleStatus.battleType = BattleType.nwslline;
			if (StateManager.share.current is StateMainMenu)
			{
				StateMainMenu.share.ToTeam(GroupType.group_nwslline, FromWhere.from_nwsl);
			}
		}
		else
		{
			BattleStatus.battleType = BattleType.ChuangGuan;
			if (StateManager.share.current is StateMainMenu)
				StateMainMenu.share.ToTeam(GroupType.group_chuangguan,FromWhere.from_selectscene);
			else
				StateLevelSelectScene.share.ToslPrepare(BattleType.ChuangGuan, StateFormat.PrepareFrom.from_adventureInfo, formationtype);
		}

    }

    /// <summary>
    /// Repeats the unlock rule from SetSweep and shows a tip without raising isPopUp_event.
    /// Otherwise it opens the sweep choice, whose callback rereads the attempt count and clears the
    /// flag.
    /// </summary>
    void OnBtnSweep(GameObject go)
	{
		if (mStageInfo.IsPass == false || GameRuntimeData.userinfo.level < 10)
		{
		    TopbarPanel.PopupTip(string.Empty, MLString.stage_info_main_sweep_unlock);
			return;
		}
		isPopUp_event = true;
		if (mStageInfo.IsPass == false)
		{
			System.Action<int> callback = delegate(int i)
			{
				isPopUp_event = false;
			};

			WarningBoxData data = new WarningBoxData();
			data.body = MLString.Text00150;
			TStateWarningBox.Create(data, callback);

			return;
		}

		WidgetStateSweepChoice.Create(mUIRoot, this, mStageInfo, delegate(int x)
		{
			UpdateLaveTime();
			isPopUp_event = false;
		});

		// Resets the instance stage id, as GotoBattle also does.
		GameRuntimeData.currentInstanceStageId = -1;
    }

    protected override void OnBtnFight(GameObject go)
    {
		// Set first because RequestEventsBattle reads currentStage as the enemy id.
		GameRuntimeData.currentStage = this.mStageInfo.StoryStage.id;
        // First guard: too few action points opens the buy prompt.
        if (GameRuntimeData.userinfo.action_point < this.mStageInfo.StoryStage.cost)
        {
			TopbarPanel.BuyActionPoint(() => { return; },MLString.Text00118);
            return;
        }

		// Uses the story lineup by default, and each dungeon chapter uses its own list. Relay is
		// checked only for chapters that are not dungeons.
		List<Card2pb.Lineup> lineups = GameRuntimeData.GameUserInfo.userInfo.storyline;
		if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON)
		{
			lineups = GameRuntimeData.GameUserInfo.userInfo.yzslline;
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON)
		{
			lineups = GameRuntimeData.GameUserInfo.userInfo.fsslline;
		}
		else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
		{
			lineups = GameRuntimeData.GameUserInfo.userInfo.nwslline;
		}
		else if (BattleStatus.battleType == BattleType.Relay)
		{
			lineups = GameRuntimeData.GameUserInfo.userInfo.goldrushline;
		}

		if (lineups.Count == 0)
		{ 
			TopbarPanel.PopupTip(string.Empty, MLString.nolessthan1hero);
			return;	
		}

		// Here pass == true means a lineup card breaks the chapter's formation limit. Cards with
		// no user data are skipped. The Woman limit gets its own tip, and every other limit shares
		// Text00152.
		FormationLimitType formationType = (FormationLimitType)(mStageInfo.ChapterInfo.StoryChapter.battle_type);
		bool pass = false;
		foreach (Card2pb.Lineup lineup in lineups)
		{
			UserCardData data = GameRuntimeData.FindUserCardByUserCardId(lineup.id);
			if (data == null)
				continue;
			if (StateBattlePrepare.IsFormationType(formationType, data) == false)
			{
				pass = true;
				break;
			}
		}

		if (pass == true)
		{
			isPopUp_event = true;

			if (formationType == FormationLimitType.Woman)
				TopbarPanel.PopupTip(string.Empty, MLString.Text00151, () => { isPopUp_event = false; });
			else
				TopbarPanel.PopupTip(string.Empty, MLString.Text00152, () => { isPopUp_event = false; });

			return;
		}

		{
			// The same limit check runs over the reward icons in eIcon and cardicon, where cards
			// are found by card id rather than by user card id. A hit in the first loop leaves
			// pass true while the second loop still runs.
			FormationLimitType formationType1 = (FormationLimitType)(mStageInfo.ChapterInfo.StoryChapter.battle_type);

			pass = false;
			for (int i = 0; i < eIcon.Length; i++)
			{
				if (eIcon[i] == null || eIcon[i].RewardInfo == null)
					continue;
				UserCardData data = GameRuntimeData.FindUserCardWithCardID(eIcon[i].RewardInfo.ObjectID);
				if (data == null)
					continue;
				if (StateBattlePrepare.IsFormationType(formationType1, data) == false)
				{
					pass = true;
					break;
				}
			}

			for (int i = 0; i < cardicon.Length; i++)
			{
				if (cardicon[i] == null || cardicon[i].RewardInfo == null)
					continue;
				UserCardData data = GameRuntimeData.FindUserCardWithCardID(cardicon[i].RewardInfo.ObjectID);
				if (data == null)
					continue;
				if (StateBattlePrepare.IsFormationType(formationType1, data) == false)
				{
					pass = true;
					break;
				}
			}

			if (pass == true)
			{
				isPopUp_event = true;

				if (formationType1 == FormationLimitType.Woman)
					TopbarPanel.PopupTip(string.Empty, MLString.Text00151, () => { isPopUp_event = false; });
				else
					TopbarPanel.PopupTip(string.Empty, MLString.Text00152, () => { isPopUp_event = false; });

				return;
			}
		}
		Activitystage stage = GameRuntimeData.FindActivitystage(mStageInfo.StoryStage.chapter_id);

		// FindActivitystage can return null here, as in UpdateLaveTime; a missing stage sets no limit.
		// When lavetime is 0 or less, the event has no attempts left and the fight is refused.
		if (stage != null && stage.lavetime <= 0)
		{
			isPopUp_event = true;
			TopbarPanel.PopupTip(string.Empty, MLString.Text00153, () => { isPopUp_event = false; });
			return;
		}

		// Level lock check. If formatting throws, the level is prefixed to the raw text instead,
		// so locklevel 20 gives "20" followed by the text.
		if (GameRuntimeData.userinfo.level < mStageInfo.StoryStage.locklevel)
		{
			string message = string.Empty;
			try
			{
				message = string.Format(MLString.Text_JiHouKaiFang, mStageInfo.StoryStage.locklevel);
			}
			catch
			{
				message = mStageInfo.StoryStage.locklevel + MLString.Text_JiHouKaiFang;
			}
			isPopUp_event = true;

			MessageBoxMgr.instance.PopTip(string.Empty, message,() => { isPopUp_event = false; });
			return;
		}

		if (mStageInfo.StoryStage.lock_storyid > 0)
		{
			Card2pb.StoryStage lockStage = GameInfoDatabase.FindStage(mStageInfo.StoryStage.lock_storyid);
			StageInfo stageinfo = (lockStage != null) ? GameRuntimeData.StoryInfo.GetStageInfo(lockStage.id) : null;
			// The earlier-stage lock applies only when the locking stage exists in the database.
			// If it is missing, the fight goes ahead. A locking stage with no runtime info counts
			// as not passed.
			if (lockStage != null && (stageinfo == null || stageinfo.IsPass == false))
			{
				// Names the locking stage by prefix, name and difficulty. This tip leaves
				// isPopUp_event unchanged.
				string text = MLString.Text00124;
				text = string.Format(MLString.Text00125, MLExtension.prefix_name(lockStage),
					MLExtension.name(lockStage), DifficultyInfo.GetDifficultyName((DifficultyType)(lockStage.difficulty)));
				TopbarPanel.PopupTip(string.Empty, text);
				return;
			}
		}

		// Last check before battle. In the confirm box, result 1 starts the battle, result 2 only
		// clears the flag, and any other result runs mChangeFormationAct. Results 1 and other
		// values leave isPopUp_event raised.
		if (CanAddToLine())
		{
			isPopUp_event = true;
			WarningBoxData data = new WarningBoxData();
			data.body = MLString.canadd2line;
			data.Button2String = MLString.zhandoutext;
			data.Button1String = MLString.Text00674;

			System.Action<int> leftAction = (int n) => {
				if (n == 1)
				{
					GotoBattle();
				}
				else if (n == 2)
				{
					isPopUp_event = false;
				}
				else
				{
					if (mChangeFormationAct != null)
					{
						mChangeFormationAct();
					}
				}
			};
			WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, data, leftAction, true);
		}
		else
		{
			GotoBattle();
		}

	}

	protected override void GotoBattle()
	{
		// Closes the adventure menu and shows the loading UI. The loading UI and this root are
		// registered with WWWCleaner's error lists before the request is sent.
		WidgetStateAdventureMenu.share.DestroyMe();

		LoadingUI ui = LoadingUI.Create(true);
		WWWCleaner.Get.AddErrorDestroyObject(ui.gameObject);
		WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);

		RequestEventsBattle(mStageInfo);

		GameRuntimeData.currentInstanceStageId = -1;


	}

	/// <summary>
	/// Takes the enemy id from GameRuntimeData.currentStage rather than from info, clears the
	/// friend, and requests the "story" type.
	/// </summary>
	public void RequestEventsBattle(StageInfo info)
	{
		Card2pb.BattleCardsPropertyRequest request = new Card2pb.BattleCardsPropertyRequest();
		request.enemy_id = GameRuntimeData.currentStage;

		GameRuntimeData.currentFriend = 0;

		request.type = "story";

		WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request,
			(Card2pb.BattleCardsPropertyResponse response) =>
			{
				// A null response is logged and nothing else changes.
				if (response == null)
				{
					Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
					return;
				}
				// Every event stage runs as ChuangGuan. TestType is set only for the three dungeon
				// chapters, and other chapters keep its previous value.
				response = BattleManager.share.JsonResponse(response);

				BattleStatus.battleInfo = response;
				BattleStatus.battleType = BattleType.ChuangGuan;
				if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_PHYSICS_DUNGEON)
				{
					BattleStatus.TestType = BattleType.yzslline;
				}
				else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_MAGIC_DUNGEON)
				{
					BattleStatus.TestType = BattleType.fsslline;
				}
				else if (mStageInfo.StoryStage.chapter_id == CAPTER_ID_FEMAIE_DUNGEON)
				{
					BattleStatus.TestType = BattleType.nwslline;
				}
				BattleStatus.isRealtime = false;
				BattleStatus.from = BattleFromType.EventsStory;
				CloseUI();
				// The UI is closed before the state changes to battle.
				StateManager.share.ToBattleManager();
			}, true, true, 100f);
	}

	public	override	void	OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
	{
		
		// Closes the screen only when neither popup flag is raised and no use-item confirm box
		// exists. Otherwise the back key does nothing.
		if (!isPopUp_event && !isPopUp && WidgetStateConfirmUseItemBox.share == null)
		{
			OnBtnClose(null);
		}
		
	}

}
