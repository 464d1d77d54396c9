/*
 * Runs the crusade screen as a scene state that owns a set of sub-states and switches among them
 * based on the challenge record of the chosen difficulty. OnEnter stores the singleton and calls
 * Init, which builds the UI prefab; AddStates then creates the sub-states, and ToState opens
 * either the difficulty picker or the phase given by the record's status. A march zooms and bobs
 * two stacked background textures, then reads the status again, sending a result request first in
 * auto mode. A coroutine places enemies in 3D slots once their model bundles have loaded, and
 * OnUpdate ticks the currency counters and the active sub-state.
 */
using UnityEngine;
using Card2pb;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class StateCrusade : SceneState 
{
	/// <summary>
	/// Number of waves in one run. It bounds the stage markers on the mini map and the remaining
	/// steps counted for sweeping.
	/// </summary>
	public static readonly int MAX_WAVE = 12;
	
	/// <summary>
	/// NONE means no difficulty is chosen, which sends ToState to the picker. The int value of a
	/// difficulty is the key into the user's challenge records and the rank sent in requests.
	/// </summary>
	public enum DifficultyType
	{
		NONE = 0,
		BRONZE,
		MAX,
	}
	
	private uiroot_crusade ui;
	public uiroot_crusade UICrudade { get { return ui; } }

	/// <summary>
	/// oldGold is the value shown on the label and nowGold is the target read from user info. The
	/// refresher in OnUpdate receives oldGold by ref and so can move it; oldTzb and nowTzb work the
	/// same way for challenge coin.
	/// </summary>
	private long oldGold;
	private long nowGold;
	
	private long oldTzb;
	private long nowTzb;
	
	private float old_depth;
	private NumberRefresher m_goldRefresher = new NumberRefresher();
	private NumberRefresher m_tzbRefresher = new NumberRefresher();

	private bool m_bReadySwap;
	private string m_swapImgPath;
	private UITexture m_swapTex0;
	private UITexture m_swapTex1;
	private GameObject m_scene;
	private List<string> m_enemiesModels = new List<string>();
	
	private DifficultyType m_diffType;
	public DifficultyType DiffType { get { return m_diffType; } }
	/// <summary>
	/// Also writes the static BattleStatus copy, which outlives this state, so a later Init can
	/// reopen the same difficulty.
	/// </summary>
	public void SetDifficultyType(DifficultyType type)
	{
		m_diffType = type;
		BattleStatus.CrusadeLastDiffType = type;
	}
	
	/// <summary>
	/// In auto mode, status 0 is treated as a march, marches skip the go request and post a success
	/// result themselves, and buttons stay disabled after the first march.
	/// </summary>
	private bool m_bAuto = false;
	public bool IsAuto { get { return m_bAuto; } }
	public void SetAuto(bool bAuto) { m_bAuto = bAuto;}

	/// <summary>
	/// Lets auto mode keep buttons enabled on the first entry to the march phase; RestartCrusade
	/// sets it back to true.
	/// </summary>
	private bool m_bFirstInStateMarch = true;
	public bool FirstInStateMarch { get {return m_bFirstInStateMarch;} set {m_bFirstInStateMarch = value;} }

	/// <summary>
	/// CreateUI must run before AddStates because every sub-state is added with mUIRoot. AddStates
	/// ends with ToState, which opens the picker while the difficulty is still NONE, before the
	/// block below may replace it. The 2D camera is turned off here and turned back on in the first
	/// OnUpdate that finds the UI.
	/// </summary>
	public void Init()
	{
		StateManager.share.ngui_2d_camera.enabled = false;
		m_bAuto = false;
		m_bFirstInStateMarch = true;
		m_nGuide1Step = 0;
		m_nGuide2Step = 0;
		StopAll();
		BattleStatus.battleType = BattleType.Crusade;
		LoadingUI.Clear();
		CreateUI();
		AddStates();

		// A difficulty remembered from before leaving the screen is restored and kept, so coming
		// back reopens that difficulty's map instead of the difficulty picker.
		if(BattleStatus.CrusadeLastDiffType != DifficultyType.NONE)
		{
			SetDifficultyType(BattleStatus.CrusadeLastDiffType);
			SetDifficultyShowUI(true);
			SetPhaseByChallengeStatus();
		}

		MusicPlayer2D.share.PlayOnHome();
	}
	
	/// <summary>
	/// Does nothing until CreateUI has produced mUIRoot.
	/// </summary>
	public override void OnUpdate ()
	{
		if (mUIRoot == null)
		{
			return;
		}
		
		if(!StateManager.share.ngui_2d_camera.enabled)
		{
			StateManager.share.ngui_2d_camera.enabled = true;
		}
		
		// Both refreshers run every frame, and the labels are redrawn once if either of them
		// reports a change.
		bool bRefresh = false;
		if(m_goldRefresher.Refresh(ref oldGold, nowGold))
		{
			bRefresh = true;
		}
		if(m_tzbRefresher.Refresh(ref oldTzb, nowTzb))
		{
			bRefresh = true;
		}
		if(bRefresh)
		{
			UpdateMoney();
		}
		
		if (mCurrent)
		{
			mCurrent.OnUpdate();
		}
	}
	
	/// <summary>
	/// Clears only the field, not BattleStatus.CrusadeLastDiffType, so the next Init restores the
	/// difficulty.
	/// </summary>
	public override void OnLeave ()
	{
		StopAll();
		base.OnLeave();
		m_diffType = DifficultyType.NONE;
		if(mUIRoot != null)
		{
			GameObject.Destroy(mUIRoot);
			mUIRoot = null;
		}
	}
	
	/// <summary>
	/// If the prefab, the instance or the uiroot_crusade component is missing, it returns early and
	/// the buttons and counters below are not set up.
	/// </summary>
	public void CreateUI()
	{
		GameObject main_ui_obj = ResManager.LoadNGUIRes("ui_crusade/uiroot_crusade");
		if (main_ui_obj == null) { return; }
		mUIRoot = GameObject.Instantiate(main_ui_obj);
		if (mUIRoot == null) { return; }
		ui = mUIRoot.GetComponent<uiroot_crusade>();
		if (ui == null) { return; }
		
		GenericHelper.NGUIOnClickSound (ui.button_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.btn_lineup.gameObject, OnBtnLineup);
		GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject, OnBtnHero);
		// The hero button stays hidden until a difficulty is chosen; SetDifficultyShowUI toggles
		// it.
		ui.btn_hero.gameObject.SetActive(false);

		GameObject btn_home = GenericHelper.FindChildByName (mUIRoot, "Btn_Home");
		btn_home.SetActive (true);
		GenericHelper.NGUIOnClickSound (btn_home, OnBtnHome);
		GenericHelper.NGUIOnClickSound (ui.btn_rule.gameObject, ShowRule);
		GenericHelper.NGUIOnClickSound (ui.btn_ok.gameObject, HideSucceed);
		ui.btn_restart.gameObject.SetActive(false);
		
		ui.obj_panel_main.SetActive(true);
		
		ui.obj_panel_enemy.SetActive(false);
		ui.obj_panel_march.SetActive(false);
		ui.obj_panel_yasukuni.SetActive(false);
		ui.obj_panel_treasure.SetActive(false);
		ui.obj_shop.SetActive(false);
		ui.obj_diff_select.SetActive(false);
		ui.obj_clear.SetActive(false);
		
		// Both swap textures get the same image, so the front one can zoom and fade out over an
		// identical one behind it.
		string swap_image = "crusade_bg";
		GameObject swap0 = ui.texture_swap_0.gameObject;
		GameObject swap1 = ui.texture_swap_1.gameObject;
		if(swap0 != null && swap1 != null)
		{
			SetSwap(swap0, swap1, swap_image);
		}

		ui.label_wavecount.gameObject.SetActive(false);
		
		// Shown and target values start equal, so no count animation plays when the screen opens.
		oldGold = nowGold = GameRuntimeData.userinfo.money;
		oldTzb = nowTzb = GameRuntimeData.userinfo.challenge_coin;
		
		UpdateUI();
	}

	void OnBtnHome(GameObject go)
	{
		StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
	}

	/// <summary>
	/// Toggles the difficulty map view, and the home button is shown exactly when the rest is
	/// hidden. The emblem texture path comes from the enum value, so BRONZE loads "nandu_1". Only
	/// BRONZE sets the title label; any other value leaves its old text.
	/// </summary>
	public void SetDifficultyShowUI(bool bShow)
	{
		ui.btn_hero.gameObject.SetActive(bShow);
		GameObject btn_home = GenericHelper.FindChildByName (mUIRoot, "Btn_Home", true);
		btn_home.SetActive (!bShow);

		ui.pgo_map.gameObject.SetActive(bShow);
		ui.obj_panel_lineup.SetActive(bShow);
		ui.btn_lineup.gameObject.SetActive(bShow);
		
		ui.texture_nandu.gameObject.SetActive(bShow);
		if(bShow)
		{
			ui.texture_nandu.mainTexture = ResManager.LoadTexture(string.Format("nandu_{0}", (int)m_diffType));
			switch (m_diffType) {
			case DifficultyType.BRONZE:
				ui.label_nandu.text = MLString.textCrusadeDiffTitle0;
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Slots are named hero_slot_1 to hero_slot_5, and any that are missing are skipped.
	/// </summary>
	public void SetEnemySlotVisible(bool bShow)
	{
		for(int i=1; i<=5; i++)
		{
			GameObject slot_0 = GenericHelper.FindChildByName(ui.obj_3d_root, "hero_slot_"+i, true);
			if(slot_0 != null)
			{
				slot_0.SetActive(bShow);
			}
		}
	}

	/// <summary>
	/// With no difficulty, it first stops any enemy-layout coroutine still running, so that
	/// coroutine cannot reactivate slots after they are hidden, and then opens the picker.
	/// </summary>
	public void ToState()
	{
		if(m_diffType == DifficultyType.NONE)
		{
			if(m_corCreateEnemy != null)
			{
				StopCoroutine(m_corCreateEnemy);
				m_corCreateEnemy = null;
			}
			SetDifficultyShowUI(false);
			UpdateFightPoint();
			UpdateMoney();
			SetEnemySlotVisible(false);
			ToSubCrusadeSelDiffculty();
		}
		else
		{
			SetDifficultyShowUI(true);
			SetPhaseByChallengeStatus();
		}
	}
	
	/// <summary>
	/// Returns early when CreateUI did not find the component.
	/// </summary>
	public void UpdateUI()
	{
		if (ui == null) { return; }
		UpdateMoney();
		UpdateFightPoint();
		UpdateLineup();
		UpdateMiniMap();
	}
	
	/// <summary>
	/// Each item hero_item_1 to hero_item_5 is filled from the lineup entry whose position matches
	/// its index. If several entries share a position, each one calls Init and the last one wins.
	/// Items without an entry are hidden; the others open the lineup screen on click.
	/// </summary>
	private void UpdateLineup()
	{
		GameObject lineup_ui_panel = ui.obj_panel_lineup;
		List<Lineup> lineupdata = GameRuntimeData.GameUserInfo.userInfo.challengeline;
		
		for(int i=1; i<=5; i++)
		{
			bool bPositionUsed = false;
			GameObject slot_parent = GenericHelper.FindChildByName(lineup_ui_panel, "hero_item_"+i);
			CrusadeLineupItem slot_item = null;
			if(slot_parent != null)
			{
				slot_item = CrusadeLineupItem.Get(slot_parent);
			}
			if(slot_item == null)
			{
				continue;
			}
			
			foreach(Lineup p in lineupdata)
			{
				if(p.position == i)
				{
					bPositionUsed = true;
					slot_item.Init(p);
				}
			}
			
			if(!bPositionUsed && slot_item != null)
			{
				slot_item.gameObject.SetActive(false);
			}
			else
			{
				GenericHelper.NGUIOnClickSound (slot_item.gameObject, OnBtnLineup);
			}
		}
	}
	
	/// <summary>
	/// Clones the buff button so the original stays in place, and starts the clone at the caller's
	/// world point converted into the button's local space. When there is no button object,
	/// finishAct runs right away.
	/// </summary>
	public void ShowGetBuff(int buffId, Vector3 beginWorldPos, Action finishAct)
	{
		if(ui.btn_buff.gameObject != null)
		{
			GameObject go = GameObject.Instantiate(ui.btn_buff.gameObject);
			go.transform.parent = ui.btn_buff.transform.parent;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = ui.btn_buff.transform.localPosition;
			Vector3 beginPos = ui.btn_buff.transform.InverseTransformPoint(beginWorldPos);
			StartCoroutine(ShowGetBuffAnim(buffId, go, beginPos, finishAct));
		}
		else if(finishAct != null)
		{
			finishAct();
		}
	}
	
	/// <summary>
	/// Over 0.5 s the clone moves to the button's position while scaling from 0 to 1. finishAct
	/// fires when the clone arrives, and the clone is destroyed 0.5 s later, about 1 s after the
	/// start.
	/// </summary>
	private IEnumerator ShowGetBuffAnim(int buffId, GameObject buffObj, Vector3 beginPos, Action finishAct)
	{
		float animTime = 0.5f;
		Vector3 endPos = buffObj.transform.localPosition;
		buffObj.transform.localPosition = beginPos;
		buffObj.transform.localScale = Vector3.zero;
		SetBuff(buffId, buffObj);
		
		TweenPosition.Begin(buffObj, animTime, endPos);
		TweenScale.Begin(buffObj, animTime, Vector3.one);
		yield return new WaitForSeconds(animTime);
		
		if(finishAct != null)
		{
			finishAct();
		}
		
		yield return new WaitForSeconds(animTime);
		
		GameObject.Destroy(buffObj);
	}
	
	/// <summary>
	/// Pressing shows the buff tip and releasing hides it; the activeSelf checks skip redundant
	/// SetActive calls.
	/// </summary>
	private void OnBtnBuffPress(GameObject go, bool bPress)
	{
		if(bPress)
		{
			if(ui.obj_buff_tip != null && !ui.obj_buff_tip.activeSelf)
			{
				ui.obj_buff_tip.SetActive(true);
			}
		}
		else
		{
			if(ui.obj_buff_tip != null && ui.obj_buff_tip.activeSelf)
			{
				ui.obj_buff_tip.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Buff id 0 hides the buff button and the tip. A nonzero id with no config entry leaves
	/// everything unchanged.
	/// </summary>
	private void SetBuff(int buffId, GameObject buffObj)
	{
		if(buffId != 0 && buffObj != null)
		{
			Card2pb.ChallengeBuffConfig buffData = GameInfoDatabase.FindCrusadeBuff(buffId);
			if(buffData != null)
			{
				buffObj.SetActive(true);
				ui.obj_buff_tip.SetActive(false);
				
				UITexture buff_texture = ui.texture_buff;
				if(buff_texture != null)
				{
					buff_texture.mainTexture = ResManager.LoadTexture(buffData.image);
				}
				
				UILabel buff_label = ui.label_buff_tip;
				if(buff_label != null)
				{
					buff_label.text = buffData.detail();
				}
			}
		}
		else
		{
			ui.btn_buff.gameObject.SetActive(false);
			ui.obj_buff_tip.SetActive(false);
		}
	}
	
	private void UpdateFightPoint()
	{
		UILabel fight_label = ui.label_power_point;
		if(fight_label != null)
		{
			int fightPoint = this.GetFightPoint();
			fight_label.text = fightPoint.ToString();
		}
	}
	
	/// <summary>
	/// Reads the targets again, then writes the currently shown old values. Because OnUpdate calls
	/// this after each refresher change, the labels step toward the new totals. Gems and sweep
	/// tickets are written directly, with no animation.
	/// </summary>
	private void UpdateMoney()
	{
		nowGold = GameRuntimeData.userinfo.money;
		nowTzb = GameRuntimeData.userinfo.challenge_coin;
		
		UILabel money_label = ui.label_gold;
		if(money_label != null)
		{
			money_label.text = oldGold.ToString();
		}
		
		money_label = ui.label_challenge_coint;
		if(money_label != null)
		{
			money_label.text = oldTzb.ToString();
		}
		
		ui.label_gem.text = GameRuntimeData.userinfo.gem.ToString();

		int sweepTicketID = GameInfoDatabase.sweepTicketItemID;
		int sweepTicketCount = GameRuntimeData.GetItemCount(sweepTicketID);
		ui.label_sweep_ticket.text = sweepTicketCount.ToString();
	}
	
	/// <summary>
	/// Sums FightPoint over lineup cards at positions 1 to 5 and ignores entries at any other
	/// position. Along the way it changes each card's data: it applies the team properties for the
	/// entry's site and clears title bonuses. For non-servant positions it then adds the three
	/// attributes of every bought title again, so two bought titles mean six UpdateTitleAddData
	/// calls per card.
	/// </summary>
	public int GetFightPoint()
	{
		int power_point = 0;
		List<Lineup> lineupdata = GameRuntimeData.GameUserInfo.userInfo.challengeline;
		UserCardData ucd_new = null;
		Dictionary<int, PVPFormationSetup.TeamProp> teamProp = GameInfoDatabase.GetCurrentTeamProp();
		for(int i = 1; i <= 5; i++)
		{
			foreach(Lineup p in lineupdata)
			{
				if(p.position != i)
				{
					continue;
				}
				ucd_new = GameRuntimeData.FindUserCardByUserCardId(p.id);
				if (ucd_new != null)
				{
					// The lookup by id returns the first lineup entry for this card, which is p
					// itself when card ids are unique.
					var fLineUp = lineupdata.Find(s=>s.id==ucd_new.id);
					if(fLineUp !=null){
						ucd_new.UpdateTeamData(teamProp[fLineUp.site]);
						ucd_new.ClearTitleAddData();
						
					}
					
					if(fLineUp != null && GameRuntimeData.IsServant(fLineUp.position) == false)
					{
						for(int j = 0; j < GameRuntimeData.userinfo.every_bought_id.Count; ++j)
						{
							int title_id = GameRuntimeData.userinfo.every_bought_id[j];
							Title titleData = GameInfoDatabase.FindTitle(title_id);
							if(titleData == null)
							{
								continue;
							}
							ucd_new.UpdateTitleAddData(titleData.attr_1, titleData.attr_value_1);
							ucd_new.UpdateTitleAddData(titleData.attr_2, titleData.attr_value_2);
							ucd_new.UpdateTitleAddData(titleData.attr_3, titleData.attr_value_3);
						}
					}
					power_point += ucd_new.FightPoint;
				}
			}
		}
		return power_point;
	}
	
	/// <summary>
	/// With a difficulty open, back returns to the picker by clearing the field and calling
	/// ToState. Otherwise it switches to the main stage and opens the adventure menu if that stage
	/// exists.
	/// </summary>
	void OnBtnBack(GameObject go)
	{
		if(m_diffType != DifficultyType.NONE)
		{
			m_diffType = DifficultyType.NONE;
			ToState();
		}
		else
		{
			StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			if(StateMainStage.share != null)
			{
				StateMainStage.share.showAdventrueMenu();
			}
		}
	}

	/// <summary>
	/// Set while the help window is open. OnBackKey checks it so the back key does not leave the
	/// screen from under the popup.
	/// </summary>
	public bool isPopUp = false;

	/// <summary>
	/// The callback clears the flag when the help window closes.
	/// </summary>
	void ShowRule(GameObject go)
	{
		isPopUp = true;
		WidgetStateHelp.Create(this, MLString.help_text_tw_palace, delegate(int i) {
			isPopUp = false;
		});
	}

	/// <summary>
	/// Guide step counters. Init resets both to 0, and HideSucceed sets step 1 when the back-button
	/// guide starts.
	/// </summary>
	private int m_nGuide1Step;
	public int Guide1Step
	{
		get{ return m_nGuide1Step; }
		set{ m_nGuide1Step = value; }
	}

	private int m_nGuide2Step;
	public int Guide2Step
	{
		get{ return m_nGuide2Step; }
		set{ m_nGuide2Step = value; }
	}

	/// <summary>
	/// Runs when OK is pressed on the clear panel. The back-button guide is offered only on BRONZE,
	/// with passed exactly 1 and auto mode off. The step becomes 1 only if GuideManager accepts the
	/// guide.
	/// </summary>
	void HideSucceed(GameObject go)
	{
		if(null != ui.obj_clear)
		{
			ui.obj_clear.SetActive(false);
		}
		
		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
		if(userChallenge == null)
		{
			return;
		}
			
		m_nGuide1Step = 0;
		if(m_diffType == DifficultyType.BRONZE && userChallenge.passed == 1 && !m_bAuto)
		{
			if(GuideManager.Share.InitData(ui.button_back.transform, GuideType.Guide_Click_BackBtn1))
			{
				m_nGuide1Step = 1;
			}
		}
	}

	private void OnBtnLineup(GameObject go)
	{
		ToLineup();
	}

	/// <summary>
	/// Both branches set CrusadeDifficultyIndex to 1. Only the origin passed to the team screen
	/// differs: from_bronze for BRONZE and from_mainmenu otherwise.
	/// </summary>
	public void ToLineup()
	{
		FromWhere fromWhere = FromWhere.from_none;
		
		switch (m_diffType) {
		case DifficultyType.BRONZE:
			fromWhere = FromWhere.from_bronze;
			BattleStatus.CrusadeDifficultyIndex = 1;
			break;
		default:
			fromWhere = FromWhere.from_mainmenu;
			BattleStatus.CrusadeDifficultyIndex = 1;
			break;
		}
		
		StateManager.share.ToTeam(GroupType.group_challenge, fromWhere);
	}
	
	/// <summary>
	/// Switches to the main menu first, then tags the hero screen's origin as from_crusade before
	/// opening it, but only if the main stage exists.
	/// </summary>
	void OnBtnHero(GameObject go)
	{
		StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
		if(StateMainStage.share != null)
		{
			StateHero.mherofrom = StateHero.HeroFrom.from_crusade;
			StateMainMenu.share.ToHero();
		}
	}

	/// <summary>
	/// Leaves no sub-state active and re-enables input.
	/// </summary>
	public void ToCrusadeMain()
	{
		ChangeState (null);
		EnableAllBtn ();
	}
	
	public void ShowEnemies(Action callBack = null)
	{
		CreateEnemies(callBack);
	}
	
	public void HideEnemies()
	{
		ResetAllSlots();
	}
	
	/// <summary>
	/// Turns off every box collider under the 2D root, which blocks clicks while a march plays.
	/// </summary>
	public void DisableAllBtn()
	{
		GameObject go = ui.obj_2d_root;
		GenericHelper.SetEnableBoxCollider(go, false);
	}
	
	public void EnableAllBtn()
	{
		GameObject go = ui.obj_2d_root;
		GenericHelper.SetEnableBoxCollider(go, true);
	}

	/// <summary>
	/// Asks the server to restart the current difficulty. On success it resets the first-march flag
	/// and switches auto mode on only when BRONZE has been passed at least once, then rebuilds the
	/// phase and UI from the record. On failure it only logs.
	/// </summary>
	public void RestartCrusade()
	{
		ChallengeRestartRequest request = new ChallengeRestartRequest();
		request.rank = (int)m_diffType;
		WWWRequest wwwRequest = WWWRequestHelper.SendRequest2(WWWURL.challengeRestart, request, delegate(PublicResponse r) {
			if(r.status == true) {
				m_bFirstInStateMarch = true;

				UserChallenge userChallenge = GetCurDifficultyUserChallenge();
				if(userChallenge == null)
				{
					return;
				}

				if(m_diffType == DifficultyType.BRONZE && userChallenge.passed > 0)
				{
					SetAuto(true);
				}
				else
				{
					SetAuto(false);
				}
				
				SetPhaseByChallengeStatus();
				UpdateUI();
			} else {
				Logger.Out ("challenge restart fail !! ", LogLevel.ERROR);
			}
		}, true, true, 100f);
	}
	
	/// <summary>
	/// Outside auto mode, the challengeGo request is sent first and the march starts in its
	/// callback; auto mode marches right away. In both cases buttons are disabled before the
	/// animation starts.
	/// </summary>
	public void CrusadeMarch()
	{
		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
		if(userChallenge == null)
		{
			return;
		}
		
		Action player_match_func = delegate{
			DisableAllBtn();
			PlayerMarch();
		};
		
		if(!m_bAuto)
		{
			ChallengeRestartRequest request = new ChallengeRestartRequest();
			request.rank = (int)m_diffType;
			WWWRequest wwwRequest = WWWRequestHelper.SendRequest2(WWWURL.challengeGo, request, delegate(PublicResponse response) {
				player_match_func();
			}, true, true, 100f);
		}
		else
		{
			player_match_func();
		}
	}
	
	/// <summary>
	/// Auto mode turns status 0 into 4, so waiting enemies are skipped and the run marches on.
	/// Statuses outside 0 to 4 change nothing. In auto mode the march phase keeps buttons enabled
	/// only while FirstInStateMarch is true, and the treasure phase always disables them.
	/// </summary>
	public void SetPhaseByChallengeStatus()
	{
		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
        if(userChallenge == null) { return; }

        int status = userChallenge.status;
        if(status == 0 && m_bAuto)
        {
            status = 4;
        }
        switch(status)
        {
        case 0: //小怪待战
            EnableAllBtn();
            SetEnemySlotVisible(true);
            ToSubCrusadeEnemy();
            break;
        case 1: //宝箱事件
            if(!m_bAuto)
            {
                EnableAllBtn();
            }
            else
            {
                DisableAllBtn();
            }
            SetEnemySlotVisible(false);
            ToSubCrusadeTreasure();
            break;
        case 2: //商店事件
            EnableAllBtn();
            SetEnemySlotVisible(false);
            ToSubCrusadeShop();
            break;
        case 3:
            EnableAllBtn();
            SetEnemySlotVisible(false);
            ToSubCrusadeMarch();
            break;
        case 4: //进入下一波推进
            SetEnemySlotVisible(false);
            if(!m_bAuto)
            {
                EnableAllBtn();
            }
            else if(m_bFirstInStateMarch)
            {
                EnableAllBtn();
            }
            else
            {
                DisableAllBtn();
            }
			ToSubCrusadeMarch();
            break;
        }
	}
	
	/// <summary>
	/// Stores the textures and image path, clears the ready flag and loads both textures in a
	/// coroutine. It returns false, leaving the flag cleared, when either object lacks a UITexture.
	/// PlayerMarch does nothing until the coroutine sets the flag.
	/// </summary>
	public bool SetSwap(GameObject swap0, GameObject swap1, string imgPath)
	{
		bool bResult = false;
		
		m_bReadySwap = false;
		m_swapImgPath = imgPath;
		if(swap0 != null && swap1 != null)
		{
			m_swapTex0 = swap0.GetComponent<UITexture>();
			m_swapTex1 = swap1.GetComponent<UITexture>();
			
			if(m_swapTex0 != null && m_swapTex1 != null)
			{
				bResult = true;
				StartCoroutine(SetSwapEnum());
			}
		}
		return bResult;
	}
	
	/// <summary>
	/// UIStretch is enabled for one frame so NGUI sizes both textures, then disabled before any
	/// march tween scales them.
	/// </summary>
	IEnumerator SetSwapEnum()
	{
		ResetSwapTex();
		
		m_swapTex0.mainTexture = ResManager.LoadTexture("image/"+m_swapImgPath);
		m_swapTex1.mainTexture = ResManager.LoadTexture("image/"+m_swapImgPath);
		
		UIStretch tempStretch = null;
		tempStretch = m_swapTex0.GetComponent<UIStretch>();
		if(tempStretch != null)
		{
			tempStretch.enabled = true;
		}
		tempStretch = m_swapTex1.GetComponent<UIStretch>();
		if(tempStretch != null)
		{
			tempStretch.enabled = true;
		}
		yield return new WaitForEndOfFrame();
		
		tempStretch = m_swapTex0.GetComponent<UIStretch>();
		if(tempStretch != null)
		{
			tempStretch.enabled = false;
		}
		tempStretch = m_swapTex1.GetComponent<UIStretch>();
		if(tempStretch != null)
		{
			tempStretch.enabled = false;
		}
		
		m_bReadySwap = true;
	}
	
	/// <summary>
	/// The ready flag stops a second march from starting while one is playing; it is set again at
	/// the end of SwapForwardEnum.
	/// </summary>
	public void PlayerMarch()
	{
		if(m_bReadySwap)
		{
			m_bReadySwap = false;
			StopMarch();
			StartCoroutine(SwapForwardEnum());
		}
	}
	
	/// <summary>
	/// Three 0.3 s steps zoom the front texture to 1.4, 1.8 and then 2.5 times its size. During
	/// each step both textures move to 25 units above centre and then to 25 units below, each move
	/// taking 0.15 s. Halfway through the third step the front texture fades out over 0.5 s,
	/// revealing the back one at lower depth. About 0.9 s passes before the ready flag returns.
	/// </summary>
	IEnumerator SwapForwardEnum()
	{
		float stepTime = 0.3f;
		Vector3 stepShake = new Vector3(0f, 25f, 0f);
		
		yield return new WaitForEndOfFrame();
		ResetSwapTex();
		
		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(1.4f, 1.4f, 1.4f));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds(stepTime);
		
		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(1.8f, 1.8f, 1.8f));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		yield return new WaitForSeconds(stepTime);
		
		TweenScale.Begin(m_swapTex0.gameObject, stepTime, new Vector3(2.5f, 2.5f, 2.5f));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(m_swapTex0.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeOutSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake, "time", stepTime/2, 
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		iTween.MoveTo(m_swapTex1.gameObject, iTween.Hash("position", stepShake*-1, "time", stepTime/2, "delay", stepTime/2,
										"islocal", true, "easetype", iTween.EaseType.easeInSine));
		yield return new WaitForSeconds(stepTime/2);
		TweenAlpha.Begin(m_swapTex0.gameObject, stepTime+0.2f, 0f);
		
		// In auto mode the wave is reported as won with the heroes from CrusadeDataHelper, and the
		// phase is set only in the reply callback.
		if(!m_bAuto)
		{
			SetPhaseByChallengeStatus();
		}
		else
		{
			ChallengeResultRequest result = new ChallengeResultRequest();
			result.cards = CrusadeDataHelper.CrusadeHeroes;
			result.type = 2; //1为失败，2为成功
			result.rank = (int)m_diffType;
			WWWRequest wwwRequest = WWWRequestHelper.SendRequest2(WWWURL.challengeResult, result, delegate(PublicResponse r) {
				SetPhaseByChallengeStatus();
			}, false, true, 100f);
		}
		
		yield return new WaitForSeconds(stepTime/2);
		m_bReadySwap = true;
	}
	
	/// <summary>
	/// Puts the front texture at depth 1 above the back one at depth 0, both at unit scale, at the
	/// origin and at full alpha. It runs before loading and before each march, so every march
	/// starts from the same layout.
	/// </summary>
	private void ResetSwapTex()
	{
		m_swapTex0.depth = 1;
		m_swapTex0.transform.localScale = Vector3.one;
		m_swapTex0.transform.localPosition = Vector3.zero;
		m_swapTex0.alpha = 1f;
		
		m_swapTex1.depth = 0;
		m_swapTex1.transform.localScale = Vector3.one;
		m_swapTex1.transform.localPosition = Vector3.zero;
		m_swapTex1.alpha = 1f;
	}
	
	/// <summary>
	/// The null checks allow this to be called before SetSwap has run, as happens from Init through
	/// StopAll.
	/// </summary>
	public void StopMarch()
	{
		StopCoroutine("SwapForwardEnum");
		if (null != m_swapTex0)
		{
			iTween.Stop(m_swapTex0.gameObject);
		}
		if (null != m_swapTex1)
		{
			iTween.Stop(m_swapTex1.gameObject);
		}
	}
	
	/// <summary>
	/// Does nothing without a challenge record or enemy info. The coroutine handle is kept so
	/// ToState can stop it.
	/// </summary>
	public void CreateEnemies(Action callBack)
	{
		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
		if(userChallenge == null)
		{
			return;
		}
		
		EnemyInfo enemyInfo = userChallenge.enemy_info;
		if(enemyInfo == null)
		{
			return;
		}

		m_corCreateEnemy = StartCoroutine(SetEnemiesEnum(enemyInfo, callBack));
	}
	
	/// <summary>
	/// Resets and pushes back the slots first, then after one frame gives each position 1 to 5 that
	/// holds an enemy card its model. Before filling a slot it waits in fixed-update steps until
	/// the asset bundle manager reports that all loads are done.
	/// </summary>
	public IEnumerator SetEnemiesEnum(EnemyInfo info, Action callWhenEnd)
	{
		ResetAllSlots();
		yield return new WaitForEndOfFrame();

		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
		if(userChallenge == null)
		{
			yield break;
		}

		int user_card_count = 0;
		for(int p = 1; p <= 5; p++)
		{
			CardBaseInfo mapInfo = info.userCard.Find(cbi => cbi.position == p);
			if(mapInfo != null)
			{
				Card modelInfo = GameInfoDatabase.FindCard(mapInfo.card_id);
				if(modelInfo == null)
				{
					continue;
				}
				if(string.IsNullOrEmpty(modelInfo.model))
				{
					continue;
				}
				
				AssetBundleManager.Get().Load(modelInfo.model, null);
				GameObject enemy_obj = GenericHelper.FindChildByName(ui.obj_3d_root, "hero_slot_"+p);
				if(enemy_obj != null)
				{
					while(!AssetBundleManager.Get().IsAllLoad())
					{
						yield return new WaitForFixedUpdate();
					}
					// HP is a percentage. Without a matching enemy card it is 100, a full bar, and
					// a value of 40 gives a bar of 0.4. Zero or less marks the model dead.
					float enemy_hp = 100f;
					if(userChallenge.enemy_cards != null)
					{
						ChallengeCard challenged = userChallenge.enemy_cards.Find(x => x.id == modelInfo.id);
						if(challenged != null)
						{
							enemy_hp = challenged.hp;
						}
					}
					enemy_obj.SetActive(true);
					CrusadeEnemySlot enemySlot = CrusadeEnemySlot.Get(enemy_obj);
					enemySlot.SetModel(modelInfo.model, modelInfo, (enemy_hp>0?true:false));
					enemySlot.SetHp(enemy_hp/100f);
					
					GameObject enemyHpPosObj = GenericHelper.FindChildByName(enemySlot.gameObject, "enemy_hp", false);
					GameObject enemyDeadPosObj = GenericHelper.FindChildByName(enemySlot.gameObject, "sprite_died");
					
					// The layout table is chosen by the total number of enemies and indexed by how
					// many have been placed so far, not by position. For example, enemies at
					// positions 2, 4 and 5 use enemy3Pos[0], [1] and [2].
					Vector3 enemy_pos = Vector3.zero;
					
					if(info.userCard.Count <= 3)
					{
						enemy_pos = enemy3Pos[user_card_count];
						enemyHpPosObj.transform.localPosition = hp3Pos[user_card_count];
						enemyDeadPosObj.transform.localPosition = dead3Pos[user_card_count];
					}
					else if(info.userCard.Count == 4)
					{
						enemy_pos = enemy4Pos[user_card_count];
						enemyHpPosObj.transform.localPosition = hp4Pos[user_card_count];
						enemyDeadPosObj.transform.localPosition = dead4Pos[user_card_count];
					}
					else
					{
						enemy_pos = enemy5Pos[user_card_count];
						enemyHpPosObj.transform.localPosition = hp5Pos[user_card_count];
						enemyDeadPosObj.transform.localPosition = dead5Pos[user_card_count];
					}
									   
					user_card_count++;
					// ResetAllSlots pushed every slot back to z 30, so each enemy slides forward
					// to z 10 over 0.5 s.
					enemy_pos.z = 10f;
					iTween.MoveTo(enemy_obj, enemy_pos, 0.5f);
				}
			}
		}
		
		// The wait of 0.5 s matches the slide, so the callback fires once the enemies are in
		// place.
		if(callWhenEnd != null)
		{
			yield return new WaitForSeconds(0.5f);
			callWhenEnd();
		}
	}

		/// <summary>
		/// Slot positions for the three-enemy layout; hp3Pos and dead3Pos hold the HP bar and death
		/// mark offsets for the same index.
		/// </summary>
		private Vector3[] enemy3Pos =
		{
			new Vector3(0f, -1f, 20f),
			new Vector3(-1.5f, -0.8f, 20f),
			new Vector3(1.5f, -0.8f, 20f),
			new Vector3(0f, -0.8f, 20f),
		};
		private Vector3[] hp3Pos =
		{
				new Vector3(0f, 1.4f, -10f),
				new Vector3(0.95f, 1.2f, -10f),
				new Vector3(-0.95f, 1.2f, -10f),
				new Vector3(0f, 0f, -10f),
		};
		private Vector3[] dead3Pos =
		{
				new Vector3(0f, 0.8f, 0f),
				new Vector3(0.95f, 0.8f, 0f),
				new Vector3(-0.95f, 0.8f, 0f),
		};
		/// <summary>
		/// Four-enemy layout, inner pair first and then the outer pair, with the matching HP and
		/// death-mark offsets below.
		/// </summary>
		private Vector3[] enemy4Pos =
		{
			new Vector3(-0.8f, -0.8f, 20f),
			new Vector3(0.8f, -0.8f, 20f),
			new Vector3(-2f, -0.8f, 20f),
			new Vector3(2f, -0.8f, 20f),
		};
		private Vector3[] hp4Pos =
		{
				new Vector3(0.5f, 1.25f, -10f),
				new Vector3(-0.5f, 1.25f, -10f),
				new Vector3(1.2f, 1.2f, -10f),
				new Vector3(-1.2f, 1.2f, -10f),
		};
		private Vector3[] dead4Pos =
		{
				new Vector3(0.5f, 0.8f, 0f),
				new Vector3(-0.5f, 0.8f, 0f),
				new Vector3(1.2f, 0.8f, 0f),
				new Vector3(-1.2f, 0.8f, 0f),
		};
		/// <summary>
		/// Five-enemy layout: inner pair, outer pair, then centre.
		/// </summary>
		private Vector3[] enemy5Pos =
		{
				new Vector3(-1f, -0.8f, 20f),
				new Vector3(1f, -0.8f, 20f),
				new Vector3(-2f, -0.8f, 20f),
				new Vector3(2f, -0.8f, 20f),
				new Vector3(0f, -0.8f, 20f),
		};
		private Vector3[] hp5Pos =
		{
				new Vector3(0.6f, 1.25f, -10f),
				new Vector3(-0.6f, 1.25f, -10f),
				new Vector3(1.2f, 1.2f, -10f),
				new Vector3(-1.2f, 1.2f, -10f),
				new Vector3(0f, 1.2f, -10f),
		};
		private Vector3[] dead5Pos =
		{
				new Vector3(0.6f, 0.8f, 0f),
				new Vector3(-0.6f, 0.8f, 0f),
				new Vector3(1.2f, 0.8f, 0f),
				new Vector3(-1.2f, 0.8f, 0f),
				new Vector3(0f, 0.8f, 0f),
		};
	
	/// <summary>
	/// Stops slot tweens, pushes each slot back to z 30 and clears it, so SetEnemiesEnum can slide
	/// enemies in from there.
	/// </summary>
	public void ResetAllSlots()
	{
		for(int i=1; i<=5; i++)
		{
			GameObject slot_0 = GenericHelper.FindChildByName(ui.obj_3d_root, "hero_slot_"+i);
			if(slot_0 != null)
			{
				iTween.Stop(slot_0);
				Vector3 slot_pos = slot_0.transform.localPosition;
				slot_pos.z = 30f;
				slot_0.transform.localPosition = slot_pos;
				
				CrusadeEnemySlot slot = CrusadeEnemySlot.Get(slot_0);
				slot.ResetSlot();
			}
		}
	}

	/// <summary>
	/// StopAllCoroutines also ends any buff animation, background load or enemy layout still in
	/// progress.
	/// </summary>
	public void StopAll()
	{
		StopAllCoroutines();
		StopMarch();
	}
	
	public void ReleaseAll()
	{
		StopAll();
		if (null != m_scene)
		{
			GameObject.Destroy(m_scene);
		}
	}

	/// <summary>
	/// For each child stage1 to stage12 of the map, all four markers are cleared and then set from
	/// the record; a stage missing any marker is skipped entirely. Example: with batch 5, status 0
	/// and shop_step {3, 7}, stages 1 to 4 get checkmark_clear and stage 5 gets highlight and
	/// checkmark. Stage 7 shows the shop icon, while stage 3 shows no shop icon because it is
	/// already behind.
	/// </summary>
	protected void UpdateMiniMap()
	{
		if(null == ui.pgo_map)
		{
			return;
		}
		UserChallenge userChallenge = GetCurDifficultyUserChallenge();
		if(userChallenge == null)
		{
			return;
		}
		for (int i = 1; i <= MAX_WAVE; i++) 
		{
			// stage1,..., stage12
			Transform trStage = ui.pgo_map.transform.Find("stage"+i);
			if (null == trStage)
			{
				continue;
			}
			// checkmark， highlight， checkmark_clear
			Transform trCheck = trStage.Find("checkmark");
			Transform trLight = trStage.Find("highlight");
			Transform trCheckClear = trStage.Find("checkmark_clear");
			Transform trSprShop = trStage.Find("Sprite_shop");
			if (null == trCheck || null == trLight || null == trCheckClear || null == trSprShop)
			{
				continue;
			}
			trCheck.gameObject.SetActive(false);
			trLight.gameObject.SetActive(false);
			trCheckClear.gameObject.SetActive(false);
			trSprShop.gameObject.SetActive(false);
			if (i == userChallenge.batch)
			{
				//highlight必须显示
				trLight.gameObject.SetActive(true);
				if (userChallenge.status == 3)
				{
					trCheckClear.gameObject.SetActive(true);
				}
				else
				{
					trCheck.gameObject.SetActive(true);
				}
			}
			else if (i < userChallenge.batch)
			{
				trCheckClear.gameObject.SetActive(true);
			}
			
			// 显示商店标记
			if(null != userChallenge.shop_step && userChallenge.shop_step.Count > 0)
			{
				if(userChallenge.shop_step.Contains(i) && i >= userChallenge.batch)
				{
					trSprShop.gameObject.SetActive(true);
				}
				else
				{
					trSprShop.gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Looks up the record keyed by the difficulty's int value and returns null when there is none;
	/// each caller here then returns without doing anything.
	/// </summary>
	public UserChallenge GetCurDifficultyUserChallenge()
	{
		if(!GameRuntimeData.GameUserInfo.userChallenge.ContainsKey((int)m_diffType))
		{
			return null;
		}
		return GameRuntimeData.GameUserInfo.userChallenge[(int)m_diffType];
	}

	/// <summary>
	/// Closing the recharge window refreshes the money labels through OnHideRecharge.
	/// </summary>
	public void GoRecharge()
	{
		WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false, null, OnHideRecharge, false);
	}
	
	protected void OnHideRecharge(int id)
	{
		UpdateMoney();
	}
	
	/// <summary>
	/// Sweeping needs a record that has been passed at least once, a status other than 3, a high
	/// enough VIP level and enough gems to cover any missing tickets.
	/// </summary>
	public bool CanSweep(DifficultyType type)
	{
		if(!GameRuntimeData.GameUserInfo.userChallenge.ContainsKey((int)type))
		{
			return false;
		}
		UserChallenge userChallenge = GameRuntimeData.GameUserInfo.userChallenge[(int)type];
		if(userChallenge == null)
		{
			return false;
		}

		if(userChallenge.passed == 0)
		{
			return false;
		}

		if(userChallenge.status == 3)
		{
			return false;
		}
		
		if(userChallenge.sweep_vip > GameRuntimeData.userinfo.vip)
		{
			return false;
		}
		
		int tempNeedGem = GetSweepNeedGem(type);
		if(tempNeedGem > 0)
		{
			long curGem = GameRuntimeData.userinfo.gem;
			if(curGem < tempNeedGem)
			{
				return false;
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns -1 when there is no record. The remaining steps are the waves after the current
	/// batch, plus the current one when its status is 0, 2 or 4. Example: batch 5 with status 0
	/// gives 8 steps; at 2 tickets each that is 16, so holding 10 tickets leaves 6 to be paid at
	/// clean_story_gem each.
	/// </summary>
	public int GetSweepNeedGem(DifficultyType type)
	{
		if(!GameRuntimeData.GameUserInfo.userChallenge.ContainsKey((int)type))
		{
			return -1;
		}
		UserChallenge userChallenge = GameRuntimeData.GameUserInfo.userChallenge[(int)type];
		if(userChallenge == null)
		{
			return -1;
		}
		
		int curTicket = GameRuntimeData.GetItemCount(GameInfoDatabase.sweepTicketItemID);
		int leftStep = MAX_WAVE - userChallenge.batch;
		if(userChallenge.status == 0 || userChallenge.status == 2 || userChallenge.status == 4)
		{
			leftStep++;
		}
		
		int needTicket = leftStep * userChallenge.sweep_voucher_num;
		int needGem = 0;
		if(curTicket < needTicket)
		{
			int leftTicket = needTicket - curTicket;
			needGem = leftTicket * GameInfoDatabase.gameinfoConfig.baseConfig.clean_story_gem;
		}
		
		return needGem;
	}

    /// <summary>
    /// Routes the back key by the exact type of the current sub-state. The store and battle prep
    /// receive it directly, while the other sub-states close their own popup first or act like the
    /// back button when no popup is open. Sub-states not listed, such as altars and shop, only log
    /// their name, and with no sub-state nothing happens.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (mCurrent != null)
        {
			if(mCurrent.GetType() == typeof(ChallengeStore) || mCurrent.GetType() == typeof(StateBattlePrepare))
			{
				mCurrent.OnBackKey(leftAction, rightAction);
			}
			else if(mCurrent.GetType() == typeof(SubStateCrusadeSelDiffculty))
			{
				SubStateCrusadeSelDiffculty substate = mCurrent as SubStateCrusadeSelDiffculty;
				if(substate.isPopUp)
				{
					substate.OnBackKey(leftAction, rightAction);
				}
				else if(!isPopUp)
				{
					OnBtnBack(null);
				}
			}
			else if(mCurrent.GetType() == typeof(SubStateCrusadeMarch))
			{
				SubStateCrusadeMarch substate = mCurrent as SubStateCrusadeMarch;
				if(substate.isPopUp)
				{
					mCurrent.OnBackKey(leftAction, rightAction);
				}
				else if(!isPopUp)
				{
					OnBtnBack(null);
				}
			}
			else if(mCurrent.GetType() == typeof(SubStateCrusadeEnemy))
			{
				SubStateCrusadeEnemy substate = mCurrent as SubStateCrusadeEnemy;
				if(!substate.isPopUp)
				{
					OnBtnBack(null);
				}
			}
			else if(mCurrent.GetType() == typeof(SubStateCrusadeTreasure))
			{
				if(!isPopUp)
				{
					OnBtnBack(null);
				}
			}
			else
			{
				Debug.Log("mCurrent:"+mCurrent.name);
			}
        }
    }

	/// <summary>
	/// Handle of the enemy layout coroutine started by CreateEnemies; ToState stops it when
	/// returning to the picker.
	/// </summary>
	private Coroutine m_corCreateEnemy;

	#region 状态机
	
	#region 单例
	/// <summary>
	/// Set in OnEnter before Init, so share already points here while the sub-states are created.
	/// </summary>
	protected static StateCrusade mShare = null;
	
	public static StateCrusade share
	{
		get { return mShare; }
	}
	#endregion
	
	protected SubStateCrusadeSelDiffculty mSubStateCrusadeSelDiffculty;
	protected SubStateCrusadeMarch mSubStateCrusadeMarch;
	protected SubStateCrusadeEnemy mSubStateCrusadeEnemy;
	protected SubStateCrusadeAltars mSubStateCrusadeAltars;
	protected SubStateCrusadeShop mSubStateCrusadeShop;
	protected SubStateCrusadeTreasure mSubStateCrusadeTreasure;

	protected ChallengeStore mChallengeStore;
	protected StateTeam mStateTeam;

	public override void OnEnter()
	{
		StateCrusade.mShare = this;
		Init ();
	}

	public void ToSubCrusadeSelDiffculty()
	{
		ChangeState(mSubStateCrusadeSelDiffculty);
	}

	public void ToSubCrusadeMarch()
	{
		ChangeState(mSubStateCrusadeMarch);
	}

	public void ToSubCrusadeEnemy()
	{
		ChangeState(mSubStateCrusadeEnemy);
	}

	public void ToSubCrusadeAltars()
	{
		ChangeState(mSubStateCrusadeAltars);
	}

	public void ToSubCrusadeShop()
	{
		ChangeState(mSubStateCrusadeShop);
	}

	public void ToSubCrusadeTreasure()
	{
		ChangeState(mSubStateCrusadeTreasure);
	}

	public void ToChallengeStore()
	{
		ChangeState(mChallengeStore);
	}

	public void ToTeam()
	{
		ChangeState(mStateTeam);
	}

	public void ToNull()
	{
		ChangeState(null);
	}

	/// <summary>
	/// The six crusade sub-states are added with mUIRoot, and the store and team states with null.
	/// ToState runs last, once every state it may switch to exists.
	/// </summary>
	protected void AddStates()
	{
		mSubStateCrusadeSelDiffculty = AddChild<SubStateCrusadeSelDiffculty>(mUIRoot);
		mSubStateCrusadeMarch = AddChild<SubStateCrusadeMarch>(mUIRoot);
		mSubStateCrusadeEnemy = AddChild<SubStateCrusadeEnemy>(mUIRoot);
		mSubStateCrusadeAltars = AddChild<SubStateCrusadeAltars>(mUIRoot);
		mSubStateCrusadeShop = AddChild<SubStateCrusadeShop>(mUIRoot);
		mSubStateCrusadeTreasure = AddChild<SubStateCrusadeTreasure>(mUIRoot);

		mChallengeStore = AddChild<ChallengeStore>(null);
		mStateTeam = AddChild<StateTeam>(null);

		ToState ();
	}

	#endregion
}
