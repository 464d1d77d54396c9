/*
 * Drives the screen where the player fights one opponent in a guild battle: it shows both guilds'
 * morale, buffs and lineups, and sends refresh, attack, sweep and bomb requests to the server.
 * OnEnter builds the UI root, copies the own and opposing guild records from GameRuntimeData into
 * the blue and red fields, and then fills the panels and wires the buttons. OnUpdate redraws the
 * morale bar and the event feed every plusDelta seconds and redraws the bomb button and buff
 * timers every frame. Server callbacks redraw the opponent panel or open gain panels. The gain
 * panels lock every guarded button until they are closed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene state for one guild-battle opponent screen; the instance set in OnEnter is reachable
/// through share.
/// </summary>
public class StateUnionWarBattle : SceneState
{
	/// <summary>
	/// Progress bar of the morale slider, fetched again on each UpdateTopBarSlider call.
	/// </summary>
	private UIProgressBar CourageSlider;
	private Card2pb.LeadBoardUser mLeadborderPlayer = null;
	private ChatScroll chatscroll = null;
	protected static StateUnionWarBattle mShare = null;
	protected uiroot_union_war_battle ui;
	/// <summary>
	/// Own guild record (blue side); stays a fresh empty instance until DecideBlueOrRed replaces
	/// it, so UpdateTopBarSlider can read it before any data arrives.
	/// </summary>
	private Card2pb.UserSociatyBattleMySociaty bluesociaty = new Card2pb.UserSociatyBattleMySociaty();
	/// <summary>
	/// Opposing guild record (red side), replaced together with bluesociaty in DecideBlueOrRed.
	/// </summary>
	private Card2pb.UserSociatyBattleMySociaty redsociaty = new Card2pb.UserSociatyBattleMySociaty();
	/// <summary>
	/// The four opponent hero slots, filled in InitUI and indexed 0 to 3 by InitPlayer.
	/// </summary>
	private List<GameObject> EnemyIconObjlist = new List<GameObject>();
	/// <summary>
	/// The four own hero slots, filled in InitUI and indexed 0 to 3 by UpdateBlueUnionPanel.
	/// </summary>
	private List<GameObject> MyIconObjlist = new List<GameObject>();
	/// <summary>
	/// Set to false while a bomb result panel is open; every button handler except the bomb rule
	/// toggle returns early while it is false.
	/// </summary>
	private bool IsAllowClick = true;
	/// <summary>
	/// Seconds gathered since the last periodic refresh in OnUpdate; reset to 0 each time it passes
	/// plusDelta.
	/// </summary>
	float timedelay = 0f;
	public float plusDelta = 5f;
	private List<Card2pb.CardBaseInfo> EnemyCardList = new List<Card2pb.CardBaseInfo>();
	/// <summary>
	/// User id of the opponent on screen, set by InitPlayer and sent as enemy_id by ToBattle,
	/// Bombing and Sweeping.
	/// </summary>
	private int mplayerid = 0; 
	/// <summary>
	/// Its Seconds value starts from the server bomb_cd in InitUI and after a bomb result, and it
	/// decides how UpdateResetTime draws the bomb button.
	/// </summary>
	private CountdownTimer BombTimer = new CountdownTimer();
	/// <summary>
	/// Background sprite of the bomb button, swapped between its ready and cooldown images by
	/// UpdateResetTime.
	/// </summary>
	private UISprite spritename;
    

	/// <summary>
	/// Event feed rows spawned by UpdateBattleEventPanel, destroyed at the start of the next
	/// rebuild.
	/// </summary>
	private List<GameObject> eventitemlist = new List<GameObject>();
	private List<GameObject> myeventitemlist = new List<GameObject>();

	/// <summary>
	/// UnionwarEvent components of the current feed rows, cleared on each rebuild.
	/// </summary>
	private List<UnionwarEvent> unionwarlist = new List<UnionwarEvent>();
	private List<UnionwarEvent> unionwarmylist = new List<UnionwarEvent>();

	/// <summary>
	/// Order matters: CreateUI must set ui before Init writes the guild labels, and Init must set
	/// blue and red before InitUI draws the morale bar.
	/// </summary>
	public override void OnEnter()
	{
        mShare = this;
		CreateUI();
		Init ();
		InitUI ();
	}

	/// <summary>
	/// Drops the UI component reference; methods that read ui must not run after this.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave ();
		ui = null;
	}

	public static StateUnionWarBattle share
	{
		get
		{
			return mShare;
		}
	}

	/// <summary>
	/// Instantiates the named UI root through the base class and keeps its uiroot_union_war_battle
	/// component, which every other method uses.
	/// </summary>
	protected void CreateUI()
	{
        CreateUIRoot("uiroot_union_war_battle");
        ui = uiroot.GetComponent<uiroot_union_war_battle>();
    }
	/// <summary>
	/// Example with plusDelta 5: the slider and feed refresh on the first frame after the total
	/// passes 5 seconds, while the bomb button and buff timers update every frame.
	/// </summary>
	public override void OnUpdate()
	{
		if(current)
			current.OnUpdate();
		timedelay += Time.deltaTime;
		if (timedelay > plusDelta)
		{
			timedelay = 0;
			UpdateTopBarSlider();	
			UpdateBattleEventPanel();
		}
		UpdateResetTime();
		UpdateBuffTime();
	}

	/// <summary>
	/// Blue is always the player's own guild and red the opponent; nothing changes if the battle
	/// record or own guild is missing.
	/// </summary>
	private void DecideBlueOrRed()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle == null)
			return;
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty == null)
			return;

		bluesociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty;
		redsociaty = GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty;
		// Guild names are prefixed with S and the server area, e.g. area 12 gives "S12" followed
		// by the name.
		ui.label_red_union_name.text = string.Format("S{0}",redsociaty.area) + redsociaty.sociatyName;
		ui.label_blue_union_name.text =string.Format("S{0}",bluesociaty.area) + bluesociaty.sociatyName;
		ui.label_blue_encourage_score.text = MLString.TextMyCouragement;
		ui.label_red_encourage_score.text = MLString.TextECouragement;
		// Flags the parent state to come back to this panel; OnBtnBack clears it.
		StateUnionwar.share.isbacktobattlepanel = true;
		
	}
	/// <summary>
	/// True when any recorded event is a win by the current user over enemyid without a bomb; every
	/// event is scanned, with no early exit.
	/// </summary>
	private bool IsSweep(int enemyid)
	{
		bool issweeped = false;
		foreach(Card2pb.UserSociatyBattleEvent sociatyevent in GameRuntimeData.GameUserInfo.userSociatyBattle.events)
		{
			if (sociatyevent.from_uid == GameRuntimeData.userinfo.id && sociatyevent.is_win == 1 && sociatyevent.use_bomb == 0)
			{
				if (enemyid == sociatyevent.to_uid)
					issweeped = true;
			}
		}
		return issweeped;
	}
	/// <summary>
	/// Puts the fixed slots into the icon lists, hides them, asks for the current opponent without
	/// a paid refresh (RefreshPlayer(0)) and wires the buttons.
	/// </summary>
	private void InitUI()
	{
		UpdateTopBarSlider();
		EnemyIconObjlist.Clear();
		MyIconObjlist.Clear();
		StateUnionwar.share.ShowBattleBut();
		ui.pgo_anchor2_01.SetActive(true);
		ui.pgo_anchor2_02.SetActive(true);
		ui.pgo_anchor3_01.SetActive(true);
		ui.pgo_anchor3_02.SetActive(true);
		ui.pgo_anchor3_03.SetActive(true);
		// Starts the local bomb countdown from the server cooldown so the button shows the
		// remaining time right away.
		BombTimer.Seconds = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_cd;
		spritename = GenericHelper.FindChildWidgetByName<UISprite>(ui.button_attack2.gameObject,"Background");

		foreach (GameObject obj in EnemyIconObjlist)
		{
			if (obj != null) {
				GameObject.Destroy(obj);
			}
		}
		foreach (GameObject obj in MyIconObjlist)
		{
			if (obj != null) {
				GameObject.Destroy(obj);
			}
		}
		// The slot lists are rebuilt from the four fixed prefab children each time, so any count
		// other than four needs changes here and in the index checks.
		EnemyIconObjlist.Add(ui.pgo_enemy_item_0);
		EnemyIconObjlist.Add(ui.pgo_enemy_item_1);
		EnemyIconObjlist.Add(ui.pgo_enemy_item_2);
		EnemyIconObjlist.Add(ui.pgo_enemy_item_3);
		MyIconObjlist.Add(ui.pgo_hero_item_0);
		MyIconObjlist.Add(ui.pgo_hero_item_1);
		MyIconObjlist.Add(ui.pgo_hero_item_2);
		MyIconObjlist.Add(ui.pgo_hero_item_3);
		foreach (GameObject heroitem in EnemyIconObjlist)
		{
			heroitem.SetActive(false);
		}
		foreach (GameObject heroitem in MyIconObjlist)
		{
			heroitem.SetActive(false);
		}
		// need_refresh 0 asks only for the current opponent; the refresh button uses the default
		// 1.
		RefreshPlayer(0);
		UpdateBlueUnionPanel();
		UpdateBattleEventPanel();	
		ui.label_redbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
		ui.label_bluebuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
		//刷新对手点击事件
		GenericHelper.NGUIOnClickSound(ui.button_change.gameObject, OnBtnRefreshOpponent);
		//退出
		GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
		GenericHelper.NGUIOnClickSound(ui.button_attack.gameObject, OnBtnAttackOpponent);
		GenericHelper.NGUIOnClickSound(ui.button_sweep.gameObject, OnBtnSweepOpponent);
		GenericHelper.NGUIOnClickSound(ui.button_attack2.gameObject, OnBtnBombOpponent);
		GenericHelper.NGUIOnClickSound(ui.btn_intro.gameObject, OnBtnBombRule);
		
	}

	/// <summary>
	/// Finds the entry in the full opponent lineup whose user_id equals personal.current_player and
	/// draws it; if none matches, slots and mplayerid keep their old state.
	/// </summary>
	private void InitPlayer()
	{	
		foreach (Card2pb.SociatyBattleUserInfo playerinfo in GameRuntimeData.GameUserInfo.userSociatyBattleFullInfo.opponentSociaty.lineup.users)
		{
			if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.current_player == playerinfo.user_id)
			{
				int minpositionid = 0;
				foreach (GameObject go in EnemyIconObjlist)
				{
					go.SetActive(false);
				}
				// Cards fill slots in list order; cards past the fourth still advance the counter
				// but are not drawn.
				foreach (Card2pb.UserCard card in playerinfo.cards)
				{ 
					if (minpositionid < 4)
						UpdateHeroIcon(ConverttoCardBaseInfo(card), EnemyIconObjlist[minpositionid]);
					++minpositionid;
				}
				UpdatePlayerinfo(playerinfo);
				UpdateInfoPanel();
				mplayerid = playerinfo.user_id;	
				ui.label_enemy_bp.text = playerinfo.fight_point.ToString();
			}
		}
	}	
	/// <summary>
	/// Copies only id, color, level, position and upgrade, which is what UpdateHeroIcon and
	/// RewardInfo read here.
	/// </summary>
	private Card2pb.CardBaseInfo ConverttoCardBaseInfo(Card2pb.UserCard card)
	{
		Card2pb.CardBaseInfo cardbaseinfo = new Card2pb.CardBaseInfo();
		cardbaseinfo.card_id = card.card_id;
		cardbaseinfo.color = card.color;
		cardbaseinfo.level = card.level;
		cardbaseinfo.position = card.position;
		cardbaseinfo.upgrade = card.upgrade;
		return cardbaseinfo;
	}
	/// <summary>
	/// Redraws bomb count, refresh price, kill count, streak and own fight point from the personal
	/// battle record.
	/// </summary>
	private void UpdateInfoPanel()
	{	
		int bombing = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_count;
		ui.label_bomb_num.text = bombing.ToString();
		int price = GetRefreshPlayerPrice();
		// A price of 0 shows the free text instead of a number.
		ui.label_changeenemy_cost.text = price != 0 ? price.ToString() : MLString.freehero;
		ui.sprite_bomb.spriteName = "bomb";
		int myKill = 0;
		// Counts every winning event by the current user, bombs included, unlike IsSweep, which
		// skips bomb wins.
		foreach(Card2pb.UserSociatyBattleEvent sociatyevent in GameRuntimeData.GameUserInfo.userSociatyBattle.events)
		{
			if (sociatyevent.from_uid == GameRuntimeData.userinfo.id && sociatyevent.is_win == 1)
				++myKill;
		}
		ui.label_my_killnum.text = myKill.ToString();
		ui.label_my_killstraight.text = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.winning_streak.ToString();
		// With no bombs left the count label turns into the purchase price, and the icon changes
		// from "bomb" to "main_icon_zs".
		if (bombing == 0)
		{
			ui.label_bomb_num.text = GetBombPrice() != 0 ? GetBombPrice().ToString() : MLString.freehero;
			ui.sprite_bomb.spriteName = "main_icon_zs";
		}
		ui.label_my_bp.text = CaculateFightpoint().ToString();
	}
	/// <summary>
	/// Sums fight points over the battle lineup; servant positions add ServantFightPoint, others
	/// add FightPoint, and cards not found are skipped.
	/// </summary>
	private int CaculateFightpoint()
	{
		int count = 0;
		foreach (Card2pb.Lineup lineup in GameRuntimeData.userinfo.sociatybattleline)
		{
			UserCardData usercard = GameRuntimeData.FindUserCard(lineup.id);
			if (usercard != null)
			{
				if (GameRuntimeData.IsServant(lineup.position))
				{
					count += usercard.ServantFightPoint;
				}else
				{
					count += usercard.FightPoint;
				}
			}
		}
		return count;
	}
	/// <summary>
	/// Returns 0 while bombs remain; otherwise indexes buy_bomb_diamond by use_bomb_times minus
	/// bomb_count, clamped to the last entry.
	/// </summary>
	private int GetBombPrice()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_count > 0)
			return 0;
		int freetime = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.use_bomb_times - GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_count;
		freetime = (freetime <= 0) ? 0 : freetime;
		int count = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond.Count;
		// Example: list [10, 20, 50], use_bomb_times 2, bomb_count 0 gives index 2 and price 50;
		// use_bomb_times 7 clamps to index 2 as well. The list must hold at least one entry.
		int price = freetime <=(count - 1) ? GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond[freetime] : GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond[count - 1];
		return price;
	}
	/// <summary>
	/// Same clamped lookup as GetBombPrice: with refresh_player_money [0, 10, 20], 0 refreshes cost
	/// 0 (shown as free) and 5 refreshes cost 20.
	/// </summary>
	private int GetRefreshPlayerPrice()
	{
		int count = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.refresh_player_money.Count;
		int num = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.refresh_player_times;
		int price = num <= (count - 1) ? GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.refresh_player_money[num] : GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.refresh_player_money[count - 1];
		return price;
	}
	/// <summary>
	/// Hides the guild battle main panel while this screen is open; OnBtnBack and OnBtnClosePanel
	/// show it again.
	/// </summary>
	private void Init()
	{
		if (StateUnionBattleMain.share != null)
			StateUnionBattleMain.share.uiroot.SetActive(false);
		DecideBlueOrRed();
	}
	/// <summary>
	/// Only non-servant lineup entries take slots, in lineup order; servants appear as the small
	/// minion icon inside their owner's slot.
	/// </summary>
	private void UpdateBlueUnionPanel()
	{
		int index = 0;
		foreach (Card2pb.Lineup line in GameRuntimeData.userinfo.sociatybattleline)
		{
			UserCardData usercard = GameRuntimeData.FindUserCard(line.id);
			if (!GameRuntimeData.IsServant(line.position))
			{
				if (index < 4)
					UpdateHeroIcon(usercard,MyIconObjlist[index]);
				++index;
			}
		}
	}

	/// <summary>
	/// Writes the opponent's streak, morale and construct values taken from the refresh response.
	/// </summary>
	private void UpdateRedUnionPanel(int KillStraight,int courage, int construct)
	{
		ui.label_etitle.text = KillStraight.ToString();
		ui.label_efightpoint.text = courage.ToString();
		ui.label_enemy_construct.text = construct.ToString();
	}
	private void UpdateTopBarSlider()
	{
		CourageSlider = ui.pgo_score_slider.GetComponent<UIProgressBar>();
		// Blue share of total morale, e.g. blue 30 and red 10 give 30 / 40 = 0.75; when both are 0
		// the bar sits at the middle instead of dividing by zero.
		if (bluesociaty.morale == 0 && redsociaty.morale == 0)
			CourageSlider.value = 0.5f;
		else 
			CourageSlider.value = (float)bluesociaty.morale / ((float)bluesociaty.morale + (float)redsociaty.morale);
		ui.label_blue_number.text = bluesociaty.morale.ToString();
		ui.label_red_number.text = redsociaty.morale.ToString();
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.bigDragon.alive == 0)
		{

		}
		// Each buff in the list sets the icon's visibility in turn, so the last buff in the list
		// decides whether the icon shows.
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs != null && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count > 0)
		{
			foreach (Card2pb.UserSociatyBattleBuff buff in GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs)
			{
				if (IsBuffDisappear(buff))
				{
					ui.texture_blue_dragonbuff.gameObject.SetActive(true);
					ui.texture_blue_dragonbuff.mainTexture = ResManager.LoadTexture(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_icon);
					// Pressing the buff icon shows its tips panel and releasing hides it, through
					// Ontips.
					UIEventListener.Get(ui.texture_blue_dragonbuff.gameObject).onPress = Ontips;
				}else
				{
					ui.texture_blue_dragonbuff.gameObject.SetActive(false);
				}
			}
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs != null && GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count > 0)
		{
			foreach (Card2pb.UserSociatyBattleBuff buff in GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs)
			{
				if (IsBuffDisappear(buff))
				{
					ui.texture_red_dragonbuff.gameObject.SetActive(true);
					ui.texture_red_dragonbuff.mainTexture = ResManager.LoadTexture(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_icon);
					UIEventListener.Get(ui.texture_red_dragonbuff.gameObject).onPress = Ontips;
				}else
				{
					ui.texture_red_dragonbuff.gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// True while the buff is still running: with keep time 600 and start 1000 it returns true at
	/// now 1500 and false at now 1700, once now passes 1600.
	/// </summary>
	private bool IsBuffDisappear(Card2pb.UserSociatyBattleBuff buff)
	{
		bool isexit = true;
		int nowtime = GameRuntimeData.userinfo.now_server_time;
		if (nowtime > GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time + buff.startTime)
		{
			isexit = false;
		}
		return isexit;
	}
	/// <summary>
	/// Builds the remaining-time text for the dragon buff label of one side; with two buffs the
	/// second entry is used, and other counts leave the label as it is.
	/// </summary>
	private void UpdateBuffTime()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs != null && GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count > 0)
		{
			if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count == 1)
			{
				// Remaining seconds = keep time minus time since start, e.g. keep 600, start 1000,
				// now 1200 gives 400, shown as 00:06:40.
				int time =  GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time- ( GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[0].startTime);
				TimeSpan end = new TimeSpan (0, 0, ((GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[0].startTime))));
				// The timer is appended only after the start time and before expiry; otherwise the
				// label shows just the description.
				if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[0].startTime > 0 && time > 0)
				{
					ui.label_bluebuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc)+string.Format("{0:hh\\:mm\\:ss}", end);
				}else
				{
					ui.label_bluebuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
				}
			}else if (GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs.Count == 2)
			{
				int time =  GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time- ( GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[1].startTime);
				TimeSpan end = new TimeSpan (0, 0, ((GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[1].startTime))));
				if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.mySociaty.buffs[1].startTime > 0 && time > 0)
				{
					ui.label_bluebuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc)+string.Format("{0:hh\\:mm\\:ss}", end);
				}else
				{
					ui.label_bluebuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
				}
			}
		}else if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs != null && GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count > 0)
		{
			if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count == 1)
			{
				int time =  GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time- ( GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[0].startTime);
				TimeSpan end = new TimeSpan (0, 0, ((GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[0].startTime))));
				if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[0].startTime > 0 && time > 0)
				{
					ui.label_redbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc)+string.Format("{0:hh\\:mm\\:ss}", end);
				}else
				{
					ui.label_redbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
				}
			}else if (GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs.Count == 2)
			{
				int time =  GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time- ( GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[1].startTime);
				TimeSpan end = new TimeSpan (0, 0, ((GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_keep_time - (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[1].startTime))));
				if (GameRuntimeData.userinfo.now_server_time - GameRuntimeData.GameUserInfo.userSociatyBattle.opponentSociaty.buffs[1].startTime > 0 && time > 0)
				{
					ui.label_redbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc)+string.Format("{0:hh\\:mm\\:ss}", end);
				}else
				{
					ui.label_redbuff.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.big_dragon_buff_desc);
				}
			}
		}
	}
	/// <summary>
	/// Matches the pressed object by name to pick the blue or red tips panel, shown exactly while
	/// pressed.
	/// </summary>
	private void Ontips(GameObject go, bool ispressed)
	{
		if (go.name.Equals(ui.texture_blue_dragonbuff.gameObject.name))
		{
			ui.pgo_bluebuff_tips.gameObject.SetActive(ispressed);
		}else if (go.name.Equals(ui.texture_red_dragonbuff.gameObject.name))
		{
			ui.pgo_redbuff_tips.gameObject.SetActive(ispressed);
		}
	}
	#region 点击事件
	//刷新对手
	private void OnBtnRefreshOpponent(GameObject go)
	{
		if (IsAllowClick == false) return;
		RefreshPlayer();
	}
	//进攻
	private void OnBtnAttackOpponent(GameObject go)
	{
		if (IsAllowClick == false) return;
		Fighting();
	}
	//扫荡
	private void OnBtnSweepOpponent(GameObject go)
	{
		if (IsAllowClick == false) return;
		ToSweep();
	}
	private void OnBtnBombOpponent(GameObject go)
	{
		if (IsAllowClick == false) return;
		FightingwithBomb();	
	}
	private void OnBtnBombRule(GameObject go)
	{
		// Toggles the bomb rule tip; unlike the other handlers it is not blocked by IsAllowClick.
		ui.pgo_bomb_tip.SetActive(!ui.pgo_bomb_tip.activeSelf);
	}
	/// <summary>
	/// Leaves the opponent screen by resetting the main battle panel and showing its root again.
	/// </summary>
	private void OnBtnBack(GameObject go)
	{
		if (IsAllowClick == false) return;
		StateUnionwar.share.isbacktobattlepanel = false;
		if (StateUnionBattleMain.share != null)
		{
			StateUnionBattleMain.share.ToNull();
			StateUnionBattleMain.share.uiroot.SetActive(true);
		}
	}
	#endregion
	/// <summary>
	/// Draws an opponent card into a slot; if the slot is missing or the card id is not in the
	/// config, it returns and the slot keeps its old visibility.
	/// </summary>
	private void UpdateHeroIcon(Card2pb.CardBaseInfo usercard, GameObject heroitem)
	{
		if (heroitem == null)
			return;
		Card2pb.Card mcard = GameInfoDatabase.FindCard(usercard.card_id);
		if (mcard == null)
			return;
		heroitem.SetActive(true);
		GameObject heroiciongo = GenericHelper.FindChildByName(heroitem, "hero_icon");
		Icons icons = Icons.Get(heroiciongo); 
		if (icons != null)
		{
			RewardInfo info = new RewardInfo(usercard);
			icons.Init(info);
			icons.ShowLevel();
		}
		UISprite maskIcon = GenericHelper.FindChildWidgetByName<UISprite>(heroitem,"Sprite");
		if (maskIcon != null)
		{
			maskIcon.gameObject.SetActive(false);
		}
		// The minion child starts hidden and is shown only when an EnemyCardList entry sits at
		// this card's servant position.
		GameObject minionitem = GenericHelper.FindChildByName(heroitem, "minion", true);
		minionitem.gameObject.SetActive(false);
		GameObject miniconobj = GenericHelper.FindChildByName(heroitem, "min_icon");
		Icons  miniconplayer = Icons.Get(miniconobj);
		foreach (Card2pb.CardBaseInfo maincard in EnemyCardList)
		{
			if (GameRuntimeData.GetServantPosition(usercard.position)  == maincard.position)
			{
				if (miniconplayer != null)
				{
					RewardInfo info = new RewardInfo(maincard);
					miniconplayer.Init(info);
					miniconplayer.ShowLevel();
				}
				minionitem.gameObject.SetActive(true);
			}
		}
	}	
	/// <summary>
	/// Draws an own card into a slot, then looks up the own battle lineup for the card placed at
	/// this card's servant position to fill the minion icon.
	/// </summary>
	private void UpdateHeroIcon(UserCardData usercard, GameObject heroitem)
	{
		if (heroitem == null)
			return;
		heroitem.SetActive(true);
		GameObject heroiciongo = GenericHelper.FindChildByName(heroitem, "hero_icon");
		Icons icons = Icons.Get(heroiciongo); 
		if (icons != null)
		{
			RewardInfo info = new RewardInfo(usercard);
			icons.Init(info);
			icons.ShowLevel();
		}
		UISprite maskIcon = GenericHelper.FindChildWidgetByName<UISprite>(heroitem, "Sprite");
		if (maskIcon != null)
		{
			maskIcon.gameObject.SetActive(false);
		}
		GameObject minionitem = GenericHelper.FindChildByName(heroitem, "minion");
		minionitem.SetActive(false);
		GameObject miniconobj = GenericHelper.FindChildByName(heroitem, "min_icon");
		Icons  miniconplayer = Icons.Get(miniconobj);
		foreach (Card2pb.Lineup line in GameRuntimeData.userinfo.sociatybattleline)
		{
			if (GameRuntimeData.GetServantPosition(usercard.position)  == line.position)
			{
				UserCardData usercardserver = GameRuntimeData.FindUserCard(line.id);
				if (miniconplayer != null)
				{
					RewardInfo info = new RewardInfo(usercardserver);
					miniconplayer.Init(info);
					miniconplayer.ShowLevel();
				}
				minionitem.SetActive(true);
			}
		}
	}
	//刷新玩家
	private void RefreshPlayer(int needrefresh = 1)
	{
		int winingstreak = 0;
		int morale = 0;
		int construct = 0;
		Card2pb.SociatyBattleRefreshPlayerRequest req = new Card2pb.SociatyBattleRefreshPlayerRequest();
		req.need_refresh = needrefresh;
		global::WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.SociatyBattleRefreshPlayerRequest, Card2pb.SociatyBattleRefreshPlayerResponse>(WWWURL.RefreshUnionWarEnemy,
		                                                                                                                                            req, 
		                                                                                                                                            response =>
		                                                                                                                                            {
			// Error 1 is the success path; 2 opens the not-enough-gold dialog whose confirm opens
			// alchemy; 3 shows the match error tip.
			if (response.error == 1)
			{
				winingstreak = response.winning_streak;
				morale = response.morale;
				construct = response.construct;
				UpdateRedUnionPanel(winingstreak, morale, construct);
				EnemyCardList.Clear();
				InitPlayer();
				UpdateInfoPanel();
			}
			if (response.error == 2)
			{
				MessageBoxMgr.instance.PopDialog("", MLString.union_tree_goldless, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoArch(); }, delegate { });
			}
			if (response.error == 3)
			{
				MessageBoxMgr.instance.PopTip("", MLString.TextMatchErrorCode3, delegate { }, delegate { });
			}
		}, true, true, 100f);
	}
	/// <summary>
	/// Opens the alchemy widget on this state's root, offered when a paid refresh lacks gold.
	/// </summary>
	private void GotoArch()
	{
		WidgetStateAlchemy.Create(this, mUIRoot);
	}
	/// <summary>
	/// Shows own level and name, and the opponent's from a leaderboard entry; a null entry leaves
	/// the opponent labels untouched.
	/// </summary>
	private void UpdatePlayerinfo(Card2pb.LeadBoardUser user)
	{
		ui.label_ulevel.text =string.Format("LV{0}", GameRuntimeData.userinfo.level.ToString());
		ui.label_uname.text = GameRuntimeData.userinfo.nickname;
		if(user != null)
		{
			ui.label_elevel.text = string.Format("LV{0}", user.level.ToString());
			ui.label_ename.text = user.name;
		}
	}
	/// <summary>
	/// Same own and opponent labels as the leaderboard overload, and then places the action buttons
	/// depending on whether this opponent can be swept.
	/// </summary>
	private void UpdatePlayerinfo(Card2pb.SociatyBattleUserInfo user)
	{
		ui.label_ulevel.text = string.Format("LV{0}",GameRuntimeData.userinfo.level.ToString());
		ui.label_uname.text = GameRuntimeData.userinfo.nickname;
		if(user != null)
		{
			ui.label_elevel.text = string.Format("LV{0}",user.level.ToString());
			ui.label_ename.text = user.nickname;
		}
		ui.label_attackenemy.text = MLString.Text00205;
		ui.label_sweepenemy.text = MLString.TextSweep;
		ui.button_sweep.gameObject.SetActive(IsSweep(user.user_id));
		//位置调整
		if (IsSweep(user.user_id))
		{
			ui.button_sweep.transform.parent = ui.pgo_anchor3_01.transform;
			ui.button_attack.transform.parent = ui.pgo_anchor3_02.transform;
			ui.button_attack2.transform.parent = ui.pgo_anchor3_03.transform;
		}else
		{
			ui.button_attack.transform.parent = ui.pgo_anchor2_01.transform;
			ui.button_attack2.transform.parent = ui.pgo_anchor2_02.transform;
			
		}
		// Zeroing local positions after reparenting puts each button exactly on its anchor.
		ui.button_sweep.transform.localPosition = new Vector3(0,0,0);
		ui.button_attack.transform.localPosition = new  Vector3(0,0,0);
		ui.button_attack2.transform.localPosition = new Vector3(0,0,0);	
	}
	//进攻
	private void Fighting()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.Unionwarnotstart, delegate {}, delegate {});
			return;
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.UnionWarisfinish, delegate {}, delegate {});
			return;
		}
		if (StateUnionwar.share.leavetime < 1)
		{
			MessageBoxMgr.instance.PopDialog("", MLString.UnionwarCishubuzu, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoBuyTimes(); }, delegate { });
			return;
		}
		ToBattle();
	}
	//扫荡
	private void ToSweep()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.Unionwarnotstart, delegate {}, delegate {});
			return;
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.UnionWarisfinish, delegate {}, delegate {});
			return;
		}
		if (StateUnionwar.share.leavetime < 1)
		{
			MessageBoxMgr.instance.PopDialog("", MLString.UnionwarCishubuzu, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoBuyTimes();}, delegate { });
			return;
		}
		if (GameRuntimeData.userinfo.vip < GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.quick_battle_vip)
		{
			MessageBoxMgr.instance.PopDialog("", string.Format(MLString.TextVIPCanSweep,GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.quick_battle_vip), MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoRecharge(); }, delegate { });
			return;	
		}
		Sweeping();
	}

	/// <summary>
	/// Requests battle card properties for mplayerid and hands the response to OnAtk, while the
	/// loading screen covers the union war UI.
	/// </summary>
	private void ToBattle()
	{
		GameRuntimeData.currentFriend = 0;
		GameRuntimeData.currentStage = 9999; //进入战斗前设置到一个无效值
		Card2pb.BattleCardsPropertyRequest req = new Card2pb.BattleCardsPropertyRequest();
		req.enemy_id = mplayerid;
		// The opponent id is also kept in GameRuntimeData for use once the battle scene takes
		// over.
		GameRuntimeData.Unionwarenemyid = mplayerid;
		req.type = "sociaty_battle";
		global::WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty,
		                                                                                                                                 req,
		                                                                                                                                 OnAtk, true, true, 100f);
		SetLoadingUI();
	}
	//使用炸弹
	private void FightingwithBomb()
	{
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 0)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.Unionwarnotstart, delegate {}, delegate {});
			return;
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.UnionWarisfinish, delegate {}, delegate {});
			return;
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_cd > 0)
		{
			MessageBoxMgr.instance.PopTip("", MLString.TextBombInCD, delegate { }, delegate { });
			return;
		}
		if (BombTimer.Seconds > 0)
		{
			MessageBoxMgr.instance.PopTip("", MLString.TextBombInCD, delegate { }, delegate { });
			return;
		}
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_count <= 0)
		{
			MessageBoxMgr.instance.PopDialog("", GetBombPrice() != 0 ? string.Format(MLString.TextBombMoney, GetBombPrice()) : MLString.TextFreeBombing, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { OnDiamondBomb(); }, delegate { });
			return;	
		}
		Bombing();
	}
	/// <summary>
	/// Sends an immediate result with is_win 1 and use_bomb 1 to the fake-battle endpoint;
	/// OnBtnAfterBombingEnemy handles the reply.
	/// </summary>
	private void Bombing()
	{
		Card2pb.SociatyBattleRequest req = new Card2pb.SociatyBattleRequest();
		req.is_win  = 1;
		req.enemy_id = mplayerid;
		req.is_vs_user = 1;
		req.use_bomb = 1;
		global::WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.SociatyBattleRequest, Card2pb.SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle,
		                                                                                                                    req,
		                                                                                                                    response => { OnBtnAfterBombingEnemy(response); }, true, true, 100f);
	}

	/// <summary>
	/// Same request as Bombing with use_bomb 0; the callback passes construct and morale straight
	/// to the sweep gain panel.
	/// </summary>
	private void Sweeping()
	{
		Card2pb.SociatyBattleRequest req = new Card2pb.SociatyBattleRequest();
		req.is_win  = 1;
		req.enemy_id = mplayerid;
		req.is_vs_user = 1;
		req.use_bomb = 0; //0为扫荡
		global::WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.SociatyBattleRequest, Card2pb.SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle,
		                                                                                                                    req,delegate (Card2pb.SociatyBattleResponse response) {ShowSweepGainPanel(response.construct,response.morale);}
		                                                                                                                    , true, true, 100f);
	}

	private IEnumerator AfterBombingEnemy(Card2pb.SociatyBattleResponse response)
	{
		ShowGainPanel(response.construct,response.morale);
		BombTimer.Seconds = GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_cd;
		ui.pgo_fx_boom.SetActive(false);
		ui.pgo_fx_boom.SetActive(true);
		IsAllowClick = false;
		yield return new WaitForSeconds(2.5f);
		StateUnionBattleMain.share.ToNull();
		StateUnionBattleMain.share.uiroot.gameObject.SetActive(true);
		IsAllowClick = true;
	}

	/// <summary>
	/// On success shows the gain panel, replays the explosion effect by switching it off and on,
	/// and locks clicks until the panel is closed. Errors 2 and 3 are handled as in RefreshPlayer.
	/// </summary>
	private void OnBtnAfterBombingEnemy(Card2pb.SociatyBattleResponse response)
	{
		if (response.error == 1)
		{
			ShowGainPanel(response.construct,response.morale);
			ui.pgo_fx_boom.SetActive(false);
			ui.pgo_fx_boom.SetActive(true);
			IsAllowClick = false;
		}
		if (response.error == 2)
		{
			MessageBoxMgr.instance.PopDialog("", MLString.union_tree_goldless, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoArch(); }, delegate { });
		}
		if (response.error == 3)
		{
			MessageBoxMgr.instance.PopTip("", MLString.TextMatchErrorCode3, delegate { }, delegate { });
		}
	}
	private void OnBtnAfterSweep (Card2pb.SociatyBattleResponse response)
	{
		if (response.error == 1)
		{
			ShowGainPanel(response.construct,response.morale);
			ui.pgo_fx_boom.SetActive(false);
			ui.pgo_fx_boom.SetActive(true);
			IsAllowClick = false;
		}
		if (response.error == 2)
		{
			MessageBoxMgr.instance.PopDialog("", MLString.union_tree_goldless, MLString.Text_QuXiao, MLString.Text00053, delegate { }, delegate { GotoArch(); }, delegate { });
		}
		if (response.error == 3)
		{
			MessageBoxMgr.instance.PopTip("", MLString.TextMatchErrorCode3, delegate { }, delegate { });
		}
	}

	/// <summary>
	/// Close handler of every gain panel: unlocks clicks and returns to the guild battle main
	/// panel.
	/// </summary>
	private void OnBtnClosePanel(GameObject go)
	{
		IsAllowClick = true;
		StateUnionBattleMain.share.ToNull();
		StateUnionBattleMain.share.uiroot.gameObject.SetActive(true);
	}

	/// <summary>
	/// Buys a bomb: if gems are below GetBombPrice the recharge dialog opens instead; otherwise
	/// Bombing runs.
	/// </summary>
	private void OnDiamondBomb()
	{
		if (GameRuntimeData.userinfo.gem < GetBombPrice())
		{
			MessageBoxMgr.instance.PopDialog("", MLString.Text_ZuanShiBuZu, MLString.Text_QuXiao, MLString.qubuzuan, delegate { }, delegate { GotoRecharge(); }, delegate { });
		}else
		{
			Bombing();
		}
	}

	/// <summary>
	/// Opens the recharge widget on the shared 2D UI root.
	/// </summary>
	private void GotoRecharge()
	{
		WidgetStateRecharge.Create(share, StateManager.share.ngui_2d_root);
	}

	private IEnumerator GoBackToMainPanel()
	{
		yield return new WaitForSeconds(1);
		StateUnionwar.share.ToUnionBattleMain();
	}

	/// <summary>
	/// Hands the buy-attempts action to the parent union war state.
	/// </summary>
	private void GotoBuyTimes()
	{
		StateUnionwar.share.OnBtnBuyTimes(null);
	}
	//加载界面
	private void SetLoadingUI()
	{
		GenericHelper.SetVisibleNGUIObjs(StateUnionwar.share.gameObject, false);
		LoadingUI uiLoading = LoadingUI.Create(true);
		WWWCleaner.Get.AddErrorDestroyObject(uiLoading.gameObject);
		WWWCleaner.Get.AddErrorVisibleUIObject(StateUnionwar.share.gameObject);
	}

	/// <summary>
	/// Stores the converted response and battle type in BattleStatus and switches to the battle
	/// scene, unless the guild battle has ended meanwhile.
	/// </summary>
	private void OnAtk(Card2pb.BattleCardsPropertyResponse response)
	{
		if (response == null)
		{
			Debug.LogError ("can not parse BattleCardsPropertyRangeResponse");
			return;
		}
		
		response = BattleManager.share.JsonResponse(response);
		BattleStatus.InitDataForSync();
		BattleStatus.SyncData();
		BattleStatus.battleInfo = response;
		BattleStatus.battleType = BattleType.UnionWar;
		BattleStatus.isRealtime = false;//目前公会战不使用视频播放战斗，都使用即时战斗
		if (GameRuntimeData.GameUserInfo.userSociatyBattle.scene.battleState == 2)
		{
			MessageBoxMgr.instance.PopTip ("", MLString.UnionWarisfinish, delegate {}, delegate {});
			return;
		}
		StateManager.share.ToBattleManager();
	}

	/// <summary>
	/// True when an arena reward of type 14 has a dan equal to the current winning streak, e.g.
	/// dans 3, 5 and 10 with streak 5.
	/// </summary>
	private bool IsShowStraightRewardInBombingEnemy()
	{
		Card2pb.RewardArena[] list = GameInfoDatabase.FindArenaRewardsByType(14);
		foreach (Card2pb.RewardArena arena in list)
		{
			if (arena.dan == GameRuntimeData.GameUserInfo.userSociatyBattle.personal.winning_streak)
				return true;
		}
		return false;
	}

	/// <summary>
	/// Shows gain panel 02 with streak rewards when the streak matches a reward tier, otherwise
	/// gain panel 01; encourage goes to label_coin_number and mark to label_gain_coin.
	/// </summary>
	public void ShowGainPanel(int encourage,int mark)
	{
		//挂在关闭的点击事件
		GenericHelper.NGUIOnClickSound(ui.btn_close_gain01.gameObject, OnBtnClosePanel);
		GenericHelper.NGUIOnClickSound(ui.btn_close_gain02.gameObject, OnBtnClosePanel);
		if (IsShowStraightRewardInBombingEnemy() == true)
		{
			// Switching the panel off and on restarts it, even if it is already visible.
			ui.pgo_gain_02.SetActive(false);
			ui.pgo_gain_02.SetActive(true);
			UILabel label_coin_number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_02, "label_coin_number");
			UISprite sprite_token = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_gain_02, "Sprite_token");
			UILabel labelgaign_coin = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_02, "label_gain_coin");
			label_coin_number.text = encourage.ToString();
			labelgaign_coin.text = mark.ToString();
			List<Card2pb.RandRewardDetail> list_temp = new List<Card2pb.RandRewardDetail>();
			GameObject item01 = GenericHelper.FindChildByName(ui.pgo_gain_02, "icon_1");
			GameObject item02 = GenericHelper.FindChildByName(ui.pgo_gain_02, "icon_2");
			GameObject item03 = GenericHelper.FindChildByName(ui.pgo_gain_02, "icon_3");
			GameObject item04 = GenericHelper.FindChildByName(ui.pgo_gain_02, "icon_4");
			List<GameObject> gainitem = new List<GameObject>();
			gainitem.Add(item01);
			gainitem.Add(item02);
			gainitem.Add(item03);
			gainitem.Add(item04);
			item01.SetActive(false);
			item02.SetActive(false);
			item03.SetActive(false);
			item04.SetActive(false);
			Card2pb.RewardArena[] list = GameInfoDatabase.FindArenaRewardsByType(14);
			// If several tiers match, the last one's reward list is used.
			foreach (Card2pb.RewardArena arena in list)
			{
				if (arena.dan == GameRuntimeData.GameUserInfo.userSociatyBattle.personal.winning_streak)
					list_temp = GameInfoDatabase.FindReward(arena.reward_id);
			}
			int index = 0;
			// Rewards fill icon_1 to icon_4 in order, so a reward list must hold at most four
			// entries.
			foreach (Card2pb.RandRewardDetail obj in list_temp)
			{
				Icons iconreward = Icons.Get(gainitem[index]);
				iconreward.Init(obj);
				iconreward.TipText = obj.object_num.ToString();
				gainitem[index].SetActive(true);
				UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(gainitem[index],"account");
				if (label != null)
				{
					label.text = obj.object_num.ToString();
				}
				++index;
			}
		}else
		{
			ui.pgo_gain_01.SetActive(false);
			ui.pgo_gain_01.SetActive(true);
			UILabel label_coin_number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_01, "label_coin_number");
			UISprite sprite_token = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_gain_01, "Sprite_token");
			UILabel labelgaign_coin = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_01, "label_gain_coin");
			label_coin_number.text = encourage.ToString();
			labelgaign_coin.text = mark.ToString();
		}
	}
	/// <summary>
	/// Sweep variant of the gain panel, using panel 03 and its sweep-specific labels.
	/// </summary>
	private void ShowSweepGainPanel(int encourage,int mark)
	{
		GenericHelper.NGUIOnClickSound(ui.btn_close_gain03.gameObject, OnBtnClosePanel);
		ui.pgo_gain_03.SetActive(false);
		ui.pgo_gain_03.SetActive(true);
		UILabel label_coin_number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_03, "label_coin_number_sweep");
		UISprite sprite_token = GenericHelper.FindChildWidgetByName<UISprite>(ui.pgo_gain_03, "Sprite_token");
		UILabel labelgaign_coin = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_gain_03, "label_gain_coin_sweep");
		label_coin_number.text = encourage.ToString();
		labelgaign_coin.text = mark.ToString();
	}
	/// <summary>
	/// Runs every frame: at 1 second left it sends a cooldown update with time 0, at 0 it restores
	/// the ready look once the server cooldown is 0, and above 0 it shows the countdown.
	/// </summary>
	private void UpdateResetTime()
	{
		int clickTime = BombTimer.Seconds;
		Card2pb.SociatyBattleUpdateRequest request = new Card2pb.SociatyBattleUpdateRequest();
		request.time = 0;
		if (clickTime == 1)
		{
			WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.SociatyBattleUpdateRequest, Card2pb.PublicResponse>(WWWURL.SociatyBattleUpdate, request, response => {
			}, false, false, 100f);
		}
		if(clickTime == 0)
		{
			// If the local timer is at 0 but the server bomb_cd is still above 0, the button keeps
			// its cooldown look.
			if (GameRuntimeData.GameUserInfo.userSociatyBattle.personal.bomb_cd == 0)
			{
				spritename.spriteName = "new_all_zr_ann1";
				ui.label_bomb.text = MLString.TextBombName;
				ui.label_bomb_time.gameObject.SetActive(false);
				ui.sprite_bomb.gameObject.SetActive(true);
				ui.label_bomb_num.gameObject.SetActive(true);
				ui.label_bomb.transform.localPosition = new Vector3(-20,-6,0);
			}
		}else
		{
			ui.label_bomb.text = MLString.TextBombCD;
			ui.label_bomb_time.gameObject.SetActive(true);
			// Example: 95 seconds left shows 00:01:35.
			TimeSpan end = new TimeSpan (0, 0, clickTime);
			ui.label_bomb_time.text = string.Format("{0:hh\\:mm\\:ss}", end);
			spritename.spriteName = "new_all_zr_ann2";
			ui.sprite_bomb.gameObject.SetActive(false);
			ui.label_bomb_num.gameObject.SetActive(false);
			ui.label_bomb.transform.localPosition = new Vector3(0,0,0);
		}
	}
	/// <summary>
	/// Rebuilds the event feed from guild chat and the main panel's player events, newest first,
	/// with at most 30 rows.
	/// </summary>
	private void UpdateBattleEventPanel()
	{
		// event_item is a template: it stays hidden and is cloned for each row.
		GameObject goitem = GenericHelper.FindChildByName(ui.gameObject, "event_item", true);
		goitem.SetActive(false);
		GameObject goitemtable = GenericHelper.FindChildByName(ui.gameObject, "Table", true);
		if (goitemtable == null)
			return;
		foreach (GameObject go in eventitemlist)
		{
			if (go != null)
			{
				GameObject.Destroy(go);
			}
		}
		unionwarlist.Clear();
		List<Card2pb.ChatInfo> chatinfos = new List<Card2pb.ChatInfo>();
		chatinfos.AddRange( ChatPanelNew.Share.GetChatInfos ( ChatPanelNew.Channel.Union)); //公会
		List<UnionwareventStr> eventstrlist = new List<UnionwareventStr>();
		foreach (Card2pb.ChatInfo chatinfo in chatinfos)
		{
			// Each chat line becomes "nickname:content" stamped with the chat time so it sorts
			// with the player events.
			string content =string.Format("{0}:{1}",chatinfo.nickname,chatinfo.content);
			content= content.Replace("4e0467", "f0f0e6");
			content= content.Replace("8d4900", "00ff00");
			UnionwareventStr a = new UnionwareventStr(chatinfo.time,content);
			eventstrlist.Add(a);
		}
		eventstrlist.AddRange(StateUnionBattleMain.share.playereventlist);

		// list and eventstrlist are the same object, so the sort orders eventstrlist in place for
		// the loop below.
		List<UnionwareventStr> list = eventstrlist;
		list.Sort(delegate(UnionwareventStr x, UnionwareventStr y)
		          {
					return (y.mtime.CompareTo(x.mtime));
				  });
		int count = eventstrlist.Count;
		if( count > 30)
			count = 30;
		for (int index = 0; index < count; ++index)
		{
			// Each row is a child clone of the template; the table is told to lay itself out again
			// after each addition.
			GameObject item =  NGUITools.AddChild(goitemtable, goitem);
			item.SetActive(true);
			eventitemlist.Add(item);
			UnionwarEvent  unionwar = item.AddComponent<UnionwarEvent>();
			unionwarlist.Add(unionwar);
			unionwar.InitEventItemUI(eventstrlist[index]);
			goitemtable.GetComponent<UITable>().repositionNow = true;	
		}

	}
}
