/*
 * Runs the battle screen as a scene state. OnEnter publishes the static instance, builds the UI
 * root, wires buttons and panels for the current battle type in InitUI, and then sets up player
 * icons, time scale and intro coroutines in Init. Each frame, OnUpdate refreshes ping, the reborn
 * countdown, team notices, guide timers, random buffs and per-mode HP sliders. The status field
 * decides whether BattleManager receives input and logic updates. Winner detection moves the
 * screen to Finish and hands over to ToStateBattleFinish, which routes to the victory or failure
 * flow. Pausing goes through Time.timeScale together with m_is_show_pause, and every resume path
 * calls SetBattleTimeScale.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using GameProto;
using Card2pb;

public class StateBattleMain : SceneState
{

	/// <summary>
	/// Phases of the battle screen. OnUpdate feeds input plus BattleManager logic only in GamePlay,
	/// and logic without input in Finish and Dialog. Transport and BossCamera are driven by
	/// UpdateForDelayShowDialog. DoNothing, NotReady and None get no battle logic at all.
	/// </summary>
	public enum Status
	{
		NotReady,
		GamePlay,
		Transport,
		Dialog,
		Finish,
		DoNothing,
		BossCamera,
		None,
	}

	/// <summary>
	/// Status queued for ToNextStatus. None means ToNextStatus falls back to GamePlay.
	/// UpdateForDelayShowDialog sets it to BossCamera when it starts a zone dialog.
	/// </summary>
	private Status nextStatus = Status.None;

	/// <summary>
	/// Once this is true, UpdateBattleStatus stops asking BattleManager for a winner. It is set by
	/// winner detection, SetBattleFinish and OnNetworkLost, and reset to false in InitUI.
	/// </summary>
	private bool m_isBattleFinish = false;

	/// <summary>
	/// Starts at NotReady. ShowBattleStart, EndTransport or the delayed boss-dialog path move it to
	/// GamePlay.
	/// </summary>
	Status status = StateBattleMain.Status.NotReady;
	public Status get_status
	{
		get { return status; }
	}

	// 战斗界面根节点，放置所有战斗用的NGUI
	private GameObject mUIRoot3D;
	// NGUI 的camera
	private Camera mUICamera;
	// boss专有的ui panel
	BattleBossUI bossUI;


	/// <summary>
	/// Created only in fair 3v3 battles when the UseJoyStick config is on. OnLeave destroys it
	/// through FloatJoystick.share.
	/// </summary>
	FloatJoystick joystick;
	// 战斗界面脚本引用
	protected static StateBattleMain mShare;
	protected root_battle_new02 ui;

	/// <summary>
	/// Skill buttons under the players 1 to 3 panels. EnemyDamage and GetOneGuide look them up
	/// lazily by path under mUIRoot. OnLeave clears them so the next battle looks them up again.
	/// </summary>
	private GameObject skill1Btn1;
	private GameObject skill1Btn2;
	private GameObject skill1Btn3;

	/// <summary>
	/// Multi-kill banner and its portrait texture, found in InitUI. ShowMultikill toggles the
	/// banner.
	/// </summary>
	private UITexture LabelMultiKills;
	private UITexture MultiKillsTex;
	
	/// <summary>
	/// OnUpdate counts autotippanelshowtime down, and when it reaches zero hides this panel and
	/// drops the reference.
	/// </summary>
	private GameObject autotippanel;
	private float autotippanelshowtime = 0;

	//新手指导 提示按钮和文字显示
	public float GuideNoticeDelayTime = 0f;

	// 剧情本随机BUFF
	private float goldrushRandBuffTime = 0;

	/// <summary>
	/// Pending team notification. OnUpdate shows it and clears it only when its TeamNo equals
	/// BattleStatus.TeamNo. A notice for another team is left in place.
	/// </summary>
	public static GameProto.TeamBattleNotification mNotification;
	/// <summary>
	/// Created in Init against ClientManager.Address. In 3v3 modes OnUpdate prints its time once it
	/// is done and then nulls it, so the value is shown once per battle.
	/// </summary>
	private Ping ping;
	/// <summary>
	/// Seconds left on the reborn panel. Zero means hidden.
	/// </summary>
	private float rebornTimer;
	private Vector3 player1pos;
	private Vector3 player2pos;
	private Vector3 player3pos;
	private float dposx;
	private GameObject cameraObj;
	private GameObject skipbutton;
	private bool m_is_show_pause;
	private bool m_is_quit;
	private GameObject btn_manual;
	private GameObject btn_auto_skill;
	private GameObject btn_auto_fight;
	private GameObject btn_chat;
	private ChatScroll chatscroll;
	/// <summary>
	/// Seconds between real-time random buffs. UpdateRealTimeRandomBuff resets it to 20 after each
	/// spawn.
	/// </summary>
	private float RealtimeRandBuffTime = 20f;
	/// <summary>
	/// The three lists hold the fixed 3v3 icon slots and their highlight effects. Index i matches
	/// entry i of BattleManager's playerlist or enemylist.
	/// </summary>
	private List<GameObject> myteamList = new List<GameObject>();
	private List<GameObject> enemyteamList = new List<GameObject>();
	private List<GameObject> enemyFxList = new List<GameObject>();
	private float loading0delay = 1000f;
	private bool clearenergy = true;
	/// <summary>
	/// Time scale captured whenever a pause box or back-key pause is opened.
	/// </summary>
	private float m_last_gametime = 1f;

	/// <summary>
	/// Stops winner detection without changing status, so battle logic keeps running if status is
	/// still GamePlay.
	/// </summary>
	public void SetBattleFinish()
	{
		m_isBattleFinish = true;
	}

	// 接下来的状态
	public void ToNextStatus()
	{
		// With nothing queued this resumes GamePlay. For example, after a zone dialog started by
		// UpdateForDelayShowDialog, nextStatus is BossCamera, so status becomes BossCamera and the
		// next frame's UpdateForDelayShowDialog starts the battle. The queue is cleared so a later
		// call falls back to GamePlay.
		if (nextStatus == Status.None)
		{
			status = Status.GamePlay;
		}
		else
		{
			status = nextStatus;
			nextStatus = Status.None;
		}
	}

	// 拉宝箱时候的动画节点

	public UISprite treasureBox
	{
		get { return ui.sprite_treasurebox; }
	}
	protected void CreateUI()
	{
		// CreateUIRoot is the base class loader. ui is read from uiroot afterwards, so these two
		// lines must stay in this order.
		CreateUIRoot("root_battle_new02");
		ui = uiroot.GetComponent<root_battle_new02>();
	}

	public static StateBattleMain share
	{
		get { return mShare; }
	}

	/// <summary>
	/// Maps TimeScaleMode 0, 1, 2 and 3 to speeds 1.0, 1.4, 1.8 and 3.0. Any other mode, or any
	/// battle type outside TimeScaleChangeable, gives 1.0. Every resume path calls this instead of
	/// restoring a saved value.
	/// </summary>
	public void SetBattleTimeScale()
	{
		if (TimeScaleChangeable())
		{
			switch (BattleManager.TimeScaleMode)
			{
				case 0:
					Time.timeScale = 1.0f;
					break;
				case 1:
					Time.timeScale = 1.4f;
					break;
				case 2:
					Time.timeScale = 1.8f;
					break;
				case 3:
					Time.timeScale = 3.0f;
					break;
				default:
					Time.timeScale = 1.0f;
					break;
			}
		}
		else
		{
			Time.timeScale = 1.0f;
		}
	}
	//是否能调整战斗速度

	bool TimeScaleChangeable()
	{
		// Battle types that allow speed change. Every type not listed here, real-time PvP
		// included, runs at 1.0.
		switch (BattleStatus.battleType)
		{
			case BattleType.Crusade:
			case BattleType.Relay:
			case BattleType.ChuangGuan:
			case BattleType.yzslline:
			case BattleType.fsslline:
			case BattleType.nwslline:
			case BattleType.RewardMission:
			case BattleType.UnionBoss:
			case BattleType.UnionWar:
			case BattleType.ScoreRing:
			case BattleType.Mine1:
			case BattleType.Mine2:
			case BattleType.Mine3:
			case BattleType.WorldBoss:
			case BattleType.DreamBoss:
			case BattleType.Arena:
			case BattleType.NewUnionWar:
			case BattleType.Tower:
			case BattleType.LawChaosBattle:
				return true;
			default:
				return false;
		}
	}

	GameObject btn_timescale;
	/// <summary>
	/// Finds the "x1.0" child of btn_timescale and its label. The label shows X1 to X4 for modes 0
	/// to 3. A mode outside 0–3 leaves the button and label as they were. Needs btn_timescale from
	/// InitUI.
	/// </summary>
	void UpdateTimeScaleButton()
	{
		GameObject but = GenericHelper.FindChildByName(btn_timescale, "x1.0", true);
		UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(but, "Label_timescale1", true);
		if (TimeScaleChangeable())
		{
			switch (BattleManager.TimeScaleMode)
			{
				case 0:
					but.SetActive(true);
					label.text = "X1";
					break;
				case 1:
					but.SetActive(true);
					label.text = "X2";
					break;
				case 2:
					but.SetActive(true);
					label.text = "X3";
					break;
				case 3:
					but.SetActive(true);
					label.text = "X4";
					break;
			}
		}
		else
		{
			but.SetActive(false);
		}
	}

	void OnBtnTimeScale(GameObject go)
	{
		// Ignored while the game is frozen by a pause box, a guide or pauseGame.
		if (Time.timeScale == 0 || BattleManager.share.pauseGame) { return; }
		// The mode changes first, so the label refresh and the speed applied below both read the
		// new mode.
		BattleManager.UpdateTimeScaleMode2UserSetting(1);
		UpdateTimeScaleButton();
		SetBattleTimeScale();
	}
	/// <summary>
	/// Runs from OnEnter after InitUI, because it relies on buttons InitUI looked up (btn_timescale
	/// here, btn_auto_skill in Guide). Per battle type it binds player icons, places buff effects
	/// or picks the controlled player.
	/// </summary>
	public void Init()
	{
		ui.label_timescale1.text = MLString.BattleSpeed;
		ui.label_timescale2.text = MLString.BattleSpeed;
		ui.label_timescale3.text = MLString.BattleSpeed;
		ping = new Ping(ClientManager.Address);
		BattleManager.share.ShowAllPlayers(true);

		// PvP modes reach ShowBattleStart only after the countdown started by InitUI's
		// CounterDown.
		if (!BattleStatus.IsPVPMode())
		{
			StartCoroutine(ShowBattleStart());
		}
		BattleDebugger.Instance.Init();

		ResetBuffTime();

		UpdateTimeScaleButton();
		SetBattleTimeScale();

		// Relay: all five icons are hidden, then each relay player is bound to the icon matching
		// its position 1–5. A position outside that range leaves rp.icon unassigned here, and the
		// null check below then skips it.
		if (BattleStatus.battleType == BattleType.Relay)
		{
			GameObject p1 = GenericHelper.FindChildByName(mUIRoot, "player_icon_1", true);
			GameObject p2 = GenericHelper.FindChildByName(mUIRoot, "player_icon_2", true);
			GameObject p3 = GenericHelper.FindChildByName(mUIRoot, "player_icon_3", true);
			GameObject p4 = GenericHelper.FindChildByName(mUIRoot, "player_icon_4", true);
			GameObject p5 = GenericHelper.FindChildByName(mUIRoot, "player_icon_5", true);
			p1.SetActive(false);
			p2.SetActive(false);
			p3.SetActive(false);
			p4.SetActive(false);
			p5.SetActive(false);
			foreach (BattleManager.RelayPlayer rp in BattleManager.share.RelayPlayerList)
			{
				switch (rp.position)
				{
					case 1:
						rp.icon = p1;
						break;
					case 2:
						rp.icon = p2;
						break;
					case 3:
						rp.icon = p3;
						break;
					case 4:
						rp.icon = p4;
						break;
					case 5:
						rp.icon = p5;
						break;
				}
				if (rp.icon != null)
				{
					rp.icon.SetActive(true);
					// Clicking an icon queues a swap to that member through OnRelayIconClick; the
					// swap itself happens in OnUpdate.
					GenericHelper.NGUIOnClickSound(rp.icon, OnRelayIconClick, string.Empty);
					UISprite cd = GenericHelper.FindChildWidgetByName<UISprite>(rp.icon, "cd", false);
					cd.fillAmount = 0;

					GameObject hp = GenericHelper.FindChildByName(rp.icon, "slider_hp", true);
					rp.hpslider = hp.GetComponent<UISlider>();

					UserCardData ucd = GameRuntimeData.FindUserCard(rp.p.card.userCard_id);
					GameObject go_icon = GenericHelper.FindChildByName(rp.icon, "gadget_icon", true);
					Icons icon = Icons.Get(go_icon);
					if (icon != null)
					{
						RewardInfo icondata = new RewardInfo(ucd);
						icon.Init(icondata);
					}

					// Current share of max life, e.g. LIFE 3000 of max 5000 gives 0.6.
					rp.hpslider.value = (float)rp.p.runtimeData.LIFE / (float)rp.p.runtimeData.get_life_max();
					rp.fx = GenericHelper.FindChildByName(rp.icon, "fx_blood_up", true);
					rp.fx.SetActive(false);
					rp.fx_fight = GenericHelper.FindChildByName(rp.icon, "fx_fright", true);
					rp.fx_fight.SetActive(false);
					rp.dead = GenericHelper.FindChildByName(rp.icon, "dead", true);
					rp.dead.SetActive(false);
					// Only the controlled member shows the fight effect. The others are moved
					// 10000 units along x from the controller, out of the field, until they are
					// swapped in.
					if (rp.p.isControl)
					{
						rp.fx_fight.SetActive(true);
					}
					else
					{
						Vector3 pos = BattleManager.share.controllerPlayer.get_transform.position;
						rp.p.get_transform.position = new Vector3(pos.x + 10000, pos.y, pos.z);
					}
				}
			}
		}
		else if (BattleStatus.battleType == BattleType.LawChaosBattle)
		{
			GameObject p1 = GenericHelper.FindChildByName(mUIRoot, "player_icon_1", true);
			GameObject p2 = GenericHelper.FindChildByName(mUIRoot, "player_icon_2", true);
			GameObject p3 = GenericHelper.FindChildByName(mUIRoot, "player_icon_3", true);
			GameObject p4 = GenericHelper.FindChildByName(mUIRoot, "player_icon_4", true);
			GameObject p5 = GenericHelper.FindChildByName(mUIRoot, "player_icon_5", true);
			p1.SetActive(false);
			p2.SetActive(false);
			p3.SetActive(false);
			p4.SetActive(false);
			p5.SetActive(false);

			GameObject[] icons = new GameObject[] { p1, p2, p3, p4, p5 };

			int index = 0;
			foreach (BattleManager.LawChaosPlayer cp in BattleManager.share.LawChaosPlayerList)
			{
				if (cp == null)
				{
					continue;
				}
				if (GameRuntimeData.IsServant(cp.Property.position))
				{
					continue;
				}
				GameObject icon = icons[index];
				icon.SetActive(true);
				UISprite cd = GenericHelper.FindChildWidgetByName<UISprite>(icon, "cd", false);
				cd.fillAmount = 0;

				GameObject hp = GenericHelper.FindChildByName(icon, "slider_hp", true);
				cp.hp = hp.GetComponent<UISlider>();

				GameObject go_icon = GenericHelper.FindChildByName(icon, "gadget_icon", true);
				Icons ic = Icons.Get(go_icon);
				if (ic != null)
				{
					RewardInfo icondata = new RewardInfo(cp.Property);
					ic.Init(icondata);
				}

				GameObject fx = GenericHelper.FindChildByName(icon, "fx_blood_up", true);
				fx.SetActive(false);
				GameObject fx_fight = GenericHelper.FindChildByName(icon, "fx_fright", true);
				fx_fight.SetActive(false);
				GameObject dead = GenericHelper.FindChildByName(icon, "dead", true);
				dead.SetActive(false);
				// The dead mask is stored on the player, but the HP slider bound just above is the
				// one OnUpdate refreshes each frame.
				cp.dead = dead;

				index++;
			}
		}
		else if (BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength || BattleStatus.battleType == BattleType.ScoreRing)
		{
			// 随机BUFF位置点
			string buffPosName = "EnemySpawn26";
			EnemySpawn spawn = LevelManager.share.FindEnemySpawnByName(BattleDataHelper.Instance.zoneID, buffPosName);
			if (spawn != null)
			{
				Vector3 spawnPos = spawn.getTransform.position;
				
				GameObject goBuffEffect = ResManager.LoadNGUIRes("common/fx_get_buff");
				GameObject go = NGUITools.AddChild(LevelRoot.share.gameObject, goBuffEffect);
				go.transform.position = new Vector3(spawnPos.x, spawnPos.y, spawnPos.z);
			}

			// 3v3: objects left in the three lists by an earlier Init call are destroyed and the
			// lists cleared. Then the three fixed UI slots are added again.
			if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
			{
				List<BattlePlayer> enemyteam = BattleManager.share.enemylist;
				List<BattlePlayer> myteam = BattleManager.share.playerlist;
				if (myteamList.Count > 0)
				{
					foreach (GameObject item in myteamList)
					{
						if (item != null)
						{
							Destroy(item.gameObject);
						}
					}
					myteamList.Clear();
				}
				if (enemyteamList.Count > 0)
				{
					foreach (GameObject item in enemyteamList)
					{
						if (item != null)
						{
							Destroy(item.gameObject);
						}
					}
					enemyteamList.Clear();
				}
				if (enemyFxList.Count > 0)
				{
					foreach (GameObject item in enemyFxList)
					{
						if (item != null)
						{
							Destroy(item.gameObject);
						}
					}
					enemyFxList.Clear();
				}
				myteamList.Add(ui.pgo_myteam_icon1);
				myteamList.Add(ui.pgo_myteam_icon2);
				myteamList.Add(ui.pgo_myteam_icon3);

				enemyteamList.Add(ui.pgo_enemyteam_icon1);
				enemyteamList.Add(ui.pgo_enemyteam_icon2);
				enemyteamList.Add(ui.pgo_enemyteam_icon3);

				enemyFxList.Add(ui.fx_pvp_jihuo1.gameObject);
				enemyFxList.Add(ui.fx_pvp_jihuo2.gameObject);
				enemyFxList.Add(ui.fx_pvp_jihuo3.gameObject);

				// Slot i shows team member i. Members beyond the three slots are skipped by the
				// index check.
				if (myteam != null && myteam.Count > 0)
				{
					for (int i = 0; i < myteam.Count; i++)
					{
						// The loop variable i is shared by every iteration. Copying it into index
						// gives each click closure below its own slot number.
						int index = i;
						if (index < myteamList.Count)
						{
							GameObject icon = GenericHelper.FindChildByName(myteamList[index], "gadget_icon", true);
							GameObject rim = GenericHelper.FindChildByName(icon, "sprite_rim_normal", true);
							GameObject star = GenericHelper.FindChildByName(icon, "sprite_star_normal", true);
							Icons ic = Icons.Get(icon);
							if (ic != null)
							{
								// A member without a player card keeps its slot hidden.
								if (myteam[index].card != null && myteam[index].card.playerCard != null)
								{
									RewardInfo icondata = new RewardInfo(myteam[index].card.playerCard);
									ic.Init(icondata);
									// Rim sprite named from the card color, e.g. color 4 gives
									// "bg_4".
									rim.GetComponent<UISprite>().spriteName = "bg_" + myteam[index].card.color;
									myteamList[index].gameObject.SetActive(true);
									star.SetActive(false);
									// Clicking an own-team icon sends notice "1" with the member's
									// card id and user name. The name falls back to "??" when
									// TeamSyncDataHandler has no such member.
									GenericHelper.NGUIOnClickSound(myteamList[index], (go) => { GameProto.Member mb = TeamSyncDataHandler.getMember(myteam[index].card.user_id); string userName = "??"; if (mb != null) { userName = mb.UserName; } OnBtnClickHead("1", GameRuntimeData.userinfo.nickname, myteam[index].card.playerCard.id, userName, BattleStatus.RoomID); }, string.Empty);
								}
								else
								{
									myteamList[index].gameObject.SetActive(false);
								}
							}

							GameObject fx = GenericHelper.FindChildByName(myteamList[index], "fx_blood_up", true);
							fx.gameObject.SetActive(false);
							GameObject fx_fight = GenericHelper.FindChildByName(myteamList[index], "fx_fright", true);
							fx_fight.gameObject.SetActive(false);

							UISprite cd = GenericHelper.FindChildWidgetByName<UISprite>(myteamList[index], "cd", true);
							cd.fillAmount = 0;
						}
					}
				}
				else
				{
					// An empty own team hides the team panel; the enemy branch below may show it
					// again.
					ui.pgo_team_player.gameObject.SetActive(false);
				}

				if (enemyteam != null && enemyteam.Count > 0)
				{
					for (int i = 0; i < enemyteam.Count; i++)
					{
						int index = i;
						if (index < enemyteamList.Count)
						{
							GameObject icon = GenericHelper.FindChildByName(enemyteamList[index], "gadget_icon", true);
							GameObject rim = GenericHelper.FindChildByName(icon, "sprite_rim_normal", true);
							GameObject star = GenericHelper.FindChildByName(icon, "sprite_star_normal", true);
							Icons ic = Icons.Get(icon);
							if (ic != null)
							{
								if (enemyteam[index].card != null && enemyteam[index].card.playerCard != null)
								{
									RewardInfo icondata = new RewardInfo(enemyteam[index].card.playerCard);
									ic.Init(icondata);
									rim.GetComponent<UISprite>().spriteName = "bg_" + enemyteam[index].card.color;
									enemyteamList[index].gameObject.SetActive(true);
									star.SetActive(false);
									// Clicking an enemy icon lights only that slot's effect
									// through ClickIconFx, then sends notice "2".
									GenericHelper.NGUIOnClickSound(enemyteamList[index], (go) => {
										GameProto.Member mb = TeamSyncDataHandler.getMember(enemyteam[index].card.user_id);
										string userName = "??";
										if (mb != null)
										{
											userName = mb.UserName;
										}
										ClickIconFx(index);
										OnBtnClickHead("2", GameRuntimeData.userinfo.nickname, enemyteam[index].card.playerCard.id, userName, BattleStatus.RoomID); }, string.Empty);
								}
								else
								{
									enemyteamList[index].gameObject.SetActive(false);
								}
							}

							GameObject fx = GenericHelper.FindChildByName(enemyteamList[index], "fx_blood_up", true);
							fx.gameObject.SetActive(false);
							GameObject fx_fight = GenericHelper.FindChildByName(enemyteamList[index], "fx_fright", true);
							fx_fight.gameObject.SetActive(false);

							UISprite cd = GenericHelper.FindChildWidgetByName<UISprite>(enemyteamList[index], "cd", true);
							cd.fillAmount = 0;
						}
					}
					// The enemy branch runs last, so whether the enemy team has members decides
					// the panel's final visibility.
					ui.pgo_team_player.gameObject.SetActive(true);
				}
				else
				{
					ui.pgo_team_player.gameObject.SetActive(false);
				}
			}
		}
		else if (BattleStatus.battleType == BattleType.Arena)
		{
			// Arena: the player with the smallest attack_range becomes the controlled one. Because
			// the comparison is strict, the first of several tied players wins.
			BattlePlayer first = null;
			float minAttackRange = float.MaxValue;
			foreach (BattlePlayer p in BattleManager.share.playerlist)
			{
				if (null != p && p.runtimeData != null)
				{
					if (minAttackRange > p.runtimeData.attack_range)
					{
						minAttackRange = p.runtimeData.attack_range;
						first = p;
					}
				}
			}
			BattleManager.share.ChangePlayer(first.runtimeData.position, false);
		}

		// 自动战斗
		{
			GameObject toggle_auto = GenericHelper.FindChildByName(mUIRoot, "toggle_auto", true);
			// 加个锁
			{
				GameObject goLock = GenericHelper.FindChildByName(toggle_auto, "lock", true);
				if (goLock != null)
				{
					goLock.SetActive(false);
				}

				// In 3v3 the lock is shown and manual control is forced. OnBtnNoAuto returns early
				// if the time scale is 0 or the game is paused. With the joystick config on, the
				// auto toggle is hidden entirely.
				if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
				{
					if (goLock != null)
					{
						goLock.SetActive(true);
					}
					OnBtnNoAuto(null);

					if (Config.Get().UseJoyStick == true)
					{
						toggle_auto.SetActive(false);
					}
				}

				// Runs for every battle type: clears the reborn timer and hides its panel.
				InitRebornCD();
			}
		}

		Guide();
	}
	// 战斗中的引导

	void Guide()
	{
		// The auto-skill guide step starts by coroutine name, so it can also be stopped by that
		// name.
		if (GuideManager.Share.CheckGuide(GuideType.Guide_4thchuangguan_autoSkill))
		{
			StartCoroutine("DelayAutoSkill");
		}
	}

	/// <summary>
	/// WaitForSeconds runs on scaled time, so at speed 3.0 these 2 seconds pass in about 0.67 real
	/// seconds. If the guide starts, the button's collider is disabled while the guide animation
	/// plays.
	/// </summary>
	IEnumerator DelayAutoSkill()
	{
		yield return new WaitForSeconds(2f);
		if (GuideManager.Share.InitData(btn_auto_skill.transform, GuideType.Guide_4thchuangguan_autoSkill))
		{
			BoxCollider bc = btn_auto_skill.GetComponent<BoxCollider>();
			bc.enabled = false;
			StartCoroutine("WaitGuideAnimator");
		}
	}

	/// <summary>
	/// Re-enables the button 1.2 scaled seconds later and freezes the game. Time stays at 0 until
	/// something calls SetBattleTimeScale, for example DestroyPlayerGuide.
	/// </summary>
	IEnumerator WaitGuideAnimator()
	{
		yield return new WaitForSeconds(1.2f);
		BoxCollider bc = btn_auto_skill.GetComponent<BoxCollider>();
		bc.enabled = true;
		Time.timeScale = 0;
	}
	/// <summary>
	/// If the loaded script defines "judge", the judge effect plays and the script takes over.
	/// Otherwise the screen goes straight to victory.
	/// </summary>
	public void ShowJudgeAnim()
	{

		if (ScriptManager.share.HasMethod("judge"))
		{
			StartCoroutine(_ShowJudgeAnim());
		}
		else
		{
			StateBattleManager.share.ToBattleVictory();
		}
		
	}

	IEnumerator _ShowJudgeAnim()
	{
		// Without a DialogManager, the effect and its 1.5 second wait are skipped and "judge" is
		// called at once.
		if (DialogManager.share != null)
		{
			StartCoroutine(DialogManager.share.judge_effect());
			yield return new WaitForSeconds(1.5f);
		}
		// The judge script runs with dialog skipping turned off.
		DialogManager.is_skipping = false;
		DialogManager.enable_skip = false;
		ScriptManager.share.CallMethod("judge");
	}

	public void AfterJudgement()
	{
		// Teardown runs in a coroutine after the end of the current frame, not inside the caller.
		StartCoroutine(_AfterJudgement());
	}

	IEnumerator _AfterJudgement()
	{
		yield return new WaitForEndOfFrame();
		ScriptManager.share.Stop();
		ScriptManager.share.CloseFile();
		DialogManager.share.DestroyDialog(false);


		// Builds the script name from a language folder, the stage number padded to five digits,
		// and a suffix from IsLaw. For example "en", stage 1101 and IsLaw true give "en/01101l".
		// Any language not listed uses the "ja" folder.
		string luaFileName = null;


		if (BattleStatus.curLanguage == "en")
		{
			luaFileName = "en/" + GameRuntimeData.currentStage.ToString("D5");
		}
		else if (BattleStatus.curLanguage == "sc")
		{
			luaFileName = "sc/" + GameRuntimeData.currentStage.ToString("D5");
		}
		else if (BattleStatus.curLanguage == "ge")
		{
			luaFileName = "ge/" + GameRuntimeData.currentStage.ToString("D5");
		}
		else if (BattleStatus.curLanguage == "fr")
		{
			luaFileName = "fr/" + GameRuntimeData.currentStage.ToString("D5");
		}
		else
		{
			luaFileName = "ja/" + GameRuntimeData.currentStage.ToString("D5");
		}

		if (GameRuntimeData.GameUserInfo.userInfo.IsLaw())
		{
			luaFileName = luaFileName + "l";
		}
		else
		{
			luaFileName = luaFileName + "c";
		}
		ScriptManager.share.LoadFile(luaFileName);	

		// If the newly loaded script defines "after_judge", it runs with skipping allowed.
		// Otherwise the battle goes to victory.
		if (ScriptManager.share.HasMethod("after_judge"))
		{
			DialogManager.is_skipping = false;
			DialogManager.enable_skip = true;
			ScriptManager.share.CallMethod("after_judge");
		}
		else
		{
			StateBattleManager.share.ToBattleVictory();
		}
	}

	private void InitRebornCD()
	{
		rebornTimer = 0;
		ui.pgo_reborn.SetActive(false);
	}

	/// <summary>
	/// Starts a 10 second reborn countdown and shows its panel.
	/// </summary>
	public void ShowRebornCD()
	{
		rebornTimer = 10.0f;
		ui.pgo_reborn.SetActive(true);
	}
	public float GetRebornCD()
	{
		return rebornTimer;
	}

	/// <summary>
	/// Runs every OnUpdate even while the panel is hidden, so at zero it keeps clamping and hiding.
	/// The label rounds with "0", so 9.6 shows "10" and 0.4 shows "0". Scaled deltaTime means a
	/// faster battle speed shortens the real wait.
	/// </summary>
	void UpdateRebornCD()
	{
		rebornTimer -= Time.deltaTime;
		if (rebornTimer <= 0)
		{
			rebornTimer = 0;
			HideRebornCD();
		}
		else
		{
			ui.label_reborncd.text = rebornTimer.ToString("0");
		}
	}
	public void HideRebornCD()
	{
		InitRebornCD();
	}

	/// <summary>
	/// Maps the clicked icon name to relay position 1–5; any other name does nothing. The chosen
	/// card id is stored on the controller and used by OnUpdate once the controller dies.
	/// </summary>
	void OnRelayIconClick(GameObject go)
	{
		int index = 0;
		if (go.name == "player_icon_1")
		{
			index = 1;
		}
		else if (go.name == "player_icon_2")
		{
			index = 2;
		}
		else if (go.name == "player_icon_3")
		{
			index = 3;
		}
		else if (go.name == "player_icon_4")
		{
			index = 4;
		}
		else if (go.name == "player_icon_5")
		{
			index = 5;
		}
		if (index == 0)
		{
			return;
		}
		foreach (BattleManager.RelayPlayer rp in BattleManager.share.RelayPlayerList)
		{
			if (rp.position == index)
			{
				BattleManager.share.controllerPlayer.RelayChange2Cardid = rp.p.card.card_id;
				break;
			}
		}
	}

	/// <summary>
	/// Packs a team notice and sends it. The Message codes "1" to "4" are read back by
	/// ShowTeamNitoce. teamno receives the room id at every call site in this class.
	/// </summary>
	void OnBtnClickHead(string content,string sendname,int targetcardid,string targetname,int teamno)
	{
		GameProto.TeamBattleNotification info = new GameProto.TeamBattleNotification();
		info.Message = content;
		info.SenderName = sendname;
		info.TargetCardID = targetcardid;
		info.TargetUserName = targetname;
		info.TeamNo = teamno;
		TeamBattleNotificationHandler.Notify(info);
	}

	/// <summary>
	/// Leaving the screen always restores time scale 1, because pause boxes and guides may have
	/// left it at 0. It also destroys the boss UI and joystick and clears the static panel
	/// references and ui, so no later call reaches this screen's widgets.
	/// </summary>
	public override void OnLeave()
	{
		base.OnLeave();

		if (WarningBoxPause.pause != null)
		{
			WarningBoxPause.pause.DestroyMe();
		}

		Time.timeScale = 1.0f;

		if (bossUI)
		{
			bossUI.DestroyMe();
		}

		bossUI = null;
		skill1Btn1 = null;
		skill1Btn2 = null;
		skill1Btn3 = null;
		skipbutton = null;
		if (joystick)
		{
			FloatJoystick.share.DestroyMe();
			joystick = null;
		}
		BattleUIMain.share = null;
		SkillPanel.share = null;
		ui = null;
	}

	void FixedUpdate()
	{
	}

	/// <summary>
	/// Turns on the effect at index and turns off all others. An index past the list turns all of
	/// them off.
	/// </summary>
	void ClickIconFx(int index)
	{
		for (int i = 0; i < enemyFxList.Count; i++)
		{
			if (index == i)
			{
				enemyFxList[i].SetActive(true);
			}
			else
			{
				enemyFxList[i].SetActive(false);
			}
		}
	}
	/// <summary>
	/// Shows a notice for 1 second. Codes "1", "3" and "4" use the second label; code "2" uses the
	/// first label and also shows the target's icon. Any other code shows the bubble with whatever
	/// text the labels already hold. Afterwards every enemy highlight is cleared.
	/// </summary>
	IEnumerator ShowTeamNitoce(GameProto.TeamBattleNotification info)
	{
		string content = string.Empty;
		switch (info.Message)
		{
			case "1":
				content = string.Format(MLString.RealTime_ClickMessage3, GameRuntimeData.userinfo.nickname);
				ui.label_message2.text = content;
				ui.label_message1.gameObject.SetActive(false);
				ui.label_message2.gameObject.SetActive(true);
				break;
			case "2":
				content = string.Format(MLString.RealTime_ClickMessage1, info.SenderName, info.TargetUserName);
				ui.label_message1.text = content;
				ui.label_message1.gameObject.SetActive(true);
				ui.label_message2.gameObject.SetActive(false);

				// 显示头像
				{
					List<BattlePlayer> enemyteam = BattleManager.share.enemylist;
					GameObject rim = GenericHelper.FindChildByName(ui.pgo_click_icon.gameObject, "sprite_rim_normal", true);
					GameObject star = GenericHelper.FindChildByName(ui.pgo_click_icon.gameObject, "sprite_star_normal", true);
					Icons ic = Icons.Get(ui.pgo_click_icon.gameObject);
					if (ic != null)
					{
						// The card comes from TargetCardID. An unknown card leaves the icon as it
						// was.
						Card card = GameInfoDatabase.FindCard(info.TargetCardID);
						if (card != null)
						{
							RewardInfo icondata = new RewardInfo(card);
							ic.Init(icondata);
						}

						BattlePlayer clickPlayer = null;

						foreach (BattlePlayer item in enemyteam)
						{
							GameProto.Member mb = TeamSyncDataHandler.getMember(item.card.user_id);
							// getMember can return null for an unknown user, and such an entry is
							// skipped. clickPlayer stays null when nothing matched.
							if (mb != null && mb.UserName == info.TargetUserName && item.card.card_id == info.TargetCardID)
							{
								clickPlayer = item;
								break;
							}
						}

						if (clickPlayer != null)
						{
							// Rim and star sprites come from the matched player, e.g. upgrade 3
							// gives "star3".
							rim.GetComponent<UISprite>().spriteName = "bg_" + clickPlayer.runtimeData.color;
							star.GetComponent<UISprite>().spriteName = "star" + clickPlayer.runtimeData.upgrade;
						}
					}
				}
				break;
			case "3":
				content = string.Format(MLString.RealTime_ClickMessage3, info.SenderName);
				ui.label_message2.text = content;
				ui.label_message1.gameObject.SetActive(false);
				ui.label_message2.gameObject.SetActive(true);
				break;
			case "4":
				content = string.Format(MLString.RealTime_ClickMessage2, info.SenderName);
				ui.label_message2.text = content;
				ui.label_message1.gameObject.SetActive(false);
				ui.label_message2.gameObject.SetActive(true);
				break;
		}

		ui.sprite_sendmessage.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		ui.sprite_sendmessage.gameObject.SetActive(false);

		for (int i = 0; i < enemyFxList.Count; i++)
		{
			enemyFxList[i].SetActive(false);
		}
	}

	bool isDelayDrag = false;
	/// <summary>
	/// Per-frame driver. The quit check, ping, reborn countdown and team notices always run first.
	/// The delayed boss dialog can cut the frame short. After that come guides, status-gated battle
	/// logic, the camera, random buffs and per-mode HP bars.
	/// </summary>
	public override void OnUpdate()
	{
		// After OnQuitBattle nothing more is updated.
		if (m_is_quit)
		{
			return;
		}
		// ping

		if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			// The ping label shows only in 3v3 modes; other modes blank it every frame.
			if (ping != null && ping.isDone)
			{
				Debug.Log("ping time = " + ping.time);
				ui.label_ping.text = string.Format(MLString.RealTimePingValue, ping.time);
				ping = null;
			}
		}
		else
		{
			ui.label_ping.text = string.Empty;
		}

		// reborn倒计时

		UpdateRebornCD();
		if (mNotification != null && mNotification.TeamNo == BattleStatus.TeamNo)
		{
			StartCoroutine(ShowTeamNitoce(mNotification));
			mNotification = null;
		}

		// 检查boss 自立镜头，播放boss动作
		if (delayshowdialog)
		{
			UpdateForDelayShowDialog();
			return;
		}

		GuideType guideType = GuideManager.Share.GetCurrentGuide();
		// update ui
		UpdateUI();

		if (uiroot != null)
		{
			if (GameRuntimeData.currentStage == 1101 && btn_auto_fight != null && BattleManager.autoBattle)
			{
			}

			// The first-move notice guide starts only when the game is not paused and the start
			// banner object no longer exists. On start it gives the notice 3 seconds.
			if (BattleStatus.battleType == BattleType.RealTime1v1 && GuideManager.Share.IsGroupFinish(GuideType.Guide_Real_Firstmove_notice) == false)
			{
				// 战斗开始的积分主屏检测开始是否完成
				GameObject score = GameObject.Find("uistatus_zdks(Clone)");

				if (BattleManager.share.pauseGame == false &&
					score == null &&
					GuideManager.Share.InitData(mUIRoot.transform, GuideType.Guide_Real_Firstmove_notice))
				{
					GuideNoticeDelayTime = 3.0f;
				}
			}

			if (BattleStatus.battleType == BattleType.Relay && GuideManager.Share.IsGroupFinish(GuideType.Guide_relay_changecard_notice) == false )
			{
				// 战斗开始的积分主屏检测开始是否完成
				GameObject score = GameObject.Find("uistatus_zdks(Clone)");

				if (BattleManager.share.pauseGame == false &&
					score == null &&
					GuideManager.Share.InitData(uiroot.transform, GuideType.Guide_relay_changecard_notice))
				{
					GuideNoticeDelayTime = 3.0f;
				}
			}
		}



		//只有没有拖动的状态时才能这样做
		if (guideType == GuideType.Guide_slaveskill_notice ||
			guideType == GuideType.Guide_relay_changecard_notice ||
			guideType == GuideType.Guide_Real_Firstmove_notice)
		{
			// Counts down the notice started above. When it reaches zero, the current guide is
			// finished.
			if (GuideNoticeDelayTime > 0)
			{
				GuideNoticeDelayTime -= Time.deltaTime;
				if (GuideNoticeDelayTime <= 0)
				{
					isDelayDrag = false;
					GuideManager.Share.FinishCurrentGuide();
				}
			}
		}

		// Only GamePlay runs UpdateBattleStatus and input. Finish and Dialog keep battle logic
		// animating without input or winner checks.
		if (status == Status.GamePlay)
		{
			UpdateBattleStatus();
			// update all logic
			BattleManager.share.UpdateInput();
			BattleManager.share.OnUpdate();
		}
		else if (status == Status.Finish ||
			status == Status.Dialog)
		{
			BattleManager.share.OnUpdate();
		}
	
		// update camera
		BattleCamera.share.OnUpdate();
		// 检测帮助
		UpdateHint();

		UpdateRandomBuff();


		// Hides the auto tip panel once its timer runs out.
		if (autotippanelshowtime > 0)
		{
			autotippanelshowtime -= Time.deltaTime;
			if (autotippanelshowtime <= 0)
			{
				autotippanelshowtime = 0;
				if (autotippanel != null)
				{
					autotippanel.SetActive(false);
					autotippanel = null;
				}
			}
		}

		//暗黑逐鹿战
		if (BattleStatus.battleType == BattleType.LawChaosBattle)
		{
			foreach (BattleManager.LawChaosPlayer cp in BattleManager.share.LawChaosPlayerList)
			{
				int max = cp.p.runtimeData.get_life_max();
				if (cp.p.runtimeData.LIFE < max)
				{
					if (cp.p.runtimeData.LIFE > max)
					{
						cp.p.runtimeData.SetLife(max);
					}
				}
				// The LawChaos HP bars follow each player's life every frame.
				cp.hp.value = (float)cp.p.runtimeData.LIFE / (float)cp.p.runtimeData.get_life_max();
			}
		}
		//接力赛
		else if (BattleStatus.battleType == BattleType.Relay)
		{
			foreach (BattleManager.RelayPlayer rp in BattleManager.share.RelayPlayerList)
			{
				if (rp.state == BattleManager.RelayPlayerState.idel)
				{
					// Idle (benched, living) relay members regain 1% of max life every second. For example, with
					// max 5000 and LIFE 4980 the new value 5030 is clamped to 5000 and the
					// blood-up effect is turned off.
					rp.RecoverTime -= Time.deltaTime;
					if (rp.RecoverTime < 0)
					{
						rp.RecoverTime = 1.0f;
						int max = rp.p.runtimeData.get_life_max();
						if (rp.p.runtimeData.LIFE < max)
						{
							rp.p.runtimeData.SetLife((int)((float)rp.p.runtimeData.LIFE + (float)max * 0.01f));
							if (rp.p.runtimeData.LIFE > max)
							{
								rp.p.runtimeData.SetLife(max);
								rp.fx.SetActive(false);
							}
						}
					}
				}
				// Every relay member's HP bar follows its life each frame, whatever its state.
				rp.hpslider.value = (float)rp.p.runtimeData.LIFE / (float)rp.p.runtimeData.get_life_max();
			}

			// The queued swap happens only once the controlled member is dead. It is then reset to
			// -1 so it does not fire again.
			if (BattleManager.share.controllerPlayer.IsLive() == false && BattleManager.share.controllerPlayer.RelayChange2Cardid > 0)
			{
				BattleManager.share.ChangeRelayPlayer(BattleManager.share.controllerPlayer.RelayChange2Cardid);
				BattleManager.share.controllerPlayer.RelayChange2Cardid = -1;
			}
		}
		else if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			List<BattlePlayer> enemyteam = BattleManager.share.enemylist;
			List<BattlePlayer> myteam = BattleManager.share.playerlist;
			BattlePlayer ownTeam = BattleManager.share.ownTeamPlayer;
			BattlePlayer enemyTeam = BattleManager.share.enemyTeamPlayer;

			// The two team HP bars divide live life by the card's max life and skip a side whose
			// player, data or card is missing.
			if (ownTeam != null && ownTeam.runtimeData != null && ownTeam.card != null)
			{
				UISlider hp = ui.pgo_own_hp.GetComponent<UISlider>();
				hp.value = (float)ownTeam.runtimeData.LIFE / (float)ownTeam.card.get_life_max();
			}

			if (enemyTeam != null && enemyTeam.runtimeData != null && enemyTeam.card != null)
			{
				UISlider hp = ui.pgo_ennemy_hp.GetComponent<UISlider>();
				hp.value = (float)enemyTeam.runtimeData.LIFE / (float)enemyTeam.card.get_life_max();
			}
			// Per-slot HP bars and death masks. A dead member shows the whole seconds left on its
			// go-home timer, truncated, so 4.8 shows "4".
			if (myteamList.Count > 0)
			{
				if (myteam != null && myteam.Count > 0)
				{
					//显示头像
					for (int i = 0; i < myteam.Count; i++)
					{
						int index = i;
						if (index < myteamList.Count)
						{
							if (myteam[index].card != null && myteam[index].card.playerCard != null)
							{
								GameObject hp = GenericHelper.FindChildByName(myteamList[index], "slider_hp", true);
								GameObject dead = GenericHelper.FindChildByName(myteamList[index], "dead_mask", true);
								UILabel countDown = GenericHelper.FindChildWidgetByName<UILabel>(dead, "countdown", true);
								UISlider hpSlider = hp.GetComponent<UISlider>();
								hpSlider.value = (float)myteam[index].runtimeData.LIFE / (float)myteam[index].card.get_life_max();
								if (myteam[index].runtimeData.LIFE <= 0)
								{
									countDown.text = ((int)myteam[index].mStateGoHome.timer).ToString();
									dead.SetActive(true);
								}
								else
								{
									dead.SetActive(false);
								}
							}
						}
					}
				}
			}

			if (enemyteamList.Count > 0)
			{
				if (enemyteam != null && enemyteam.Count > 0)
				{
					//显示头像
					for (int i = 0; i < enemyteam.Count; i++)
					{
						int index = i;
						if (index < enemyteamList.Count)
						{
							if (enemyteam[index].card != null && enemyteam[index].card.playerCard != null)
							{
								GameObject hp = GenericHelper.FindChildByName(enemyteamList[index], "slider_hp", true);
								GameObject dead = GenericHelper.FindChildByName(enemyteamList[index], "dead_mask", true);
								UILabel countDown = GenericHelper.FindChildWidgetByName<UILabel>(dead, "countdown", true);
								UISlider hpSlider = hp.GetComponent<UISlider>();
								hpSlider.value = (float)enemyteam[index].runtimeData.LIFE / (float)enemyteam[index].card.get_life_max();
								if (enemyteam[index].runtimeData.LIFE <= 0)
								{
									countDown.text = ((int)enemyteam[index].mStateGoHome.timer).ToString();
									dead.SetActive(true);
								}
								else
								{
									dead.SetActive(false);
								}
							}
						}
					}
				}
			}
		}
	
	}

	/// <summary>
	/// Does nothing if the current stage has no StoryStage. Relay stages use their own buff rule
	/// and skip the real-time one.
	/// </summary>
	private void UpdateRandomBuff()
	{
		// 取得关卡信息
		StoryStage ss = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
		if (ss == null)
		{
			return;
		}

		// 点灯赛副随机BUFF处理
		if (UpdateRelayRandomBuff(ss)) return;

		// 实时对战
		UpdateRealTimeRandomBuff();
	}

	/// <summary>
	/// Real-time buffs spawn only on team 1 and, in 3v3, only for its captain. The timer is reset
	/// to 20 only after a spawn point was found, so a missing storyProperty, empty list or missing
	/// spawn point makes it retry every frame.
	/// </summary>
	private void UpdateRealTimeRandomBuff()
	{
		bool isLitModeBattle = (BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength);

		if (isLitModeBattle == false)
		{
			return;
		}

		// 小模式判定，不是队伍1不生成BUFF了
		if (BattleStatus.TeamNo != 1)
		{
			return;
		}

		// 判定是不是队长
		if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			if (TeamSyncDataHandler.IsCaptain(GameRuntimeData.userinfo.id) == false)
			{
				return;
			}
		}

		RealtimeRandBuffTime -= Time.deltaTime;
		if (RealtimeRandBuffTime <= 0)
		{
			if (BattleStatus.battleInfo.storyProperty == null)
			{
				return;
			}
			List<EnemyProperty> eps = BattleStatus.battleInfo.storyProperty.randomBuffEnemyProperty;
			if (eps == null || eps.Count == 0)
			{
				return;
			}

			// 随机生成一个feature
			int randCount = UnityEngine.Random.Range(0, eps.Count);

			// 随机buff生成点
			string buffPosName = "EnemySpawn26";

			EnemySpawn spawn = LevelManager.share.FindEnemySpawnByName(BattleDataHelper.Instance.zoneID, buffPosName);
			if (spawn == null) { return; }
			Vector3 spawnPos = spawn.getTransform.position;

			// Real-time battles create the buff through BattleNetView; otherwise it is created
			// locally.
			if (BattleStatus.isRealtime)
			{
				BattleNetView.CreateRandomBuff(randCount, spawnPos);
			}
			else
			{
				CreateRandomBuff(randCount, spawnPos);
			}

			RealtimeRandBuffTime = 20f;
		}
	}
	/// <summary>
	/// Relay stages are battle_type 2 with is_challenge Relay. It returns true for every relay
	/// stage, even when nothing spawns, so the real-time rule is skipped. The early returns inside
	/// leave the timer at or below zero, so those cases retry next frame.
	/// </summary>
	private bool UpdateRelayRandomBuff(StoryStage storyStage)
	{
		bool relayMode = ((storyStage.battle_type == 2) && (storyStage.is_challenge == (int)ChallengeType.Relay));
		if (relayMode == false) return false;

		goldrushRandBuffTime -= Time.deltaTime;
		if (goldrushRandBuffTime <= 0)
		{
			if (BattleStatus.battleInfo.storyProperty == null)
			{
				return true;
			}
			List<EnemyProperty> eps = BattleStatus.battleInfo.storyProperty.randomBuffEnemyProperty;
			if (eps == null || eps.Count == 0)
			{
				return true;
			}

			// 随机生成一个feature
			int randCount = UnityEngine.Random.Range(0, eps.Count);

			// 随机生成buff的位置
			BattlePlayer p = BattleManager.share.controllerPlayer;
			if (p == null)
			{
				return true;
			}
			Vector3 spawnPos = Vector3.zero;
			GridArea area = GridManager.Get.GetArea(BattleDataHelper.Instance.zoneID);

			// Looks for a free block within 6 of the controlled player in the current zone's grid.
			// If none is found, no buff appears.
			if (PathFinder.FindFreeBlock(p.gameObject.transform.position, 6, area.map, out spawnPos)) 
			{
				
				CreateRandomBuff(randCount, spawnPos);
			}
			// Set after any attempt that reached this point, found or not, so relay stages get at
			// most one buff per timer reset.
			goldrushRandBuffTime = float.MaxValue; //生成一次后，不会继续生成
		}
		return true;
	}

	// 随机BUFF的灯灭掉重新生成

	public void CreateRandomBuff(int buffNo, Vector3 pos)
	{
		// 删除敌人中的
		for (int i = 0; i < BattleManager.share.enemylist.Count; ++i)
		{
			BattlePlayer p = BattleManager.share.enemylist[i];
			if (null == p)
			{
				continue;
			}
			else
			{
				{
					if (p.card.get_ai_type() == EnemyAIType.ConsumerCoin)
					{
						p.ToStateDeath();
					}
				}
			}
		}

		if (BattleStatus.battleInfo == null || BattleStatus.battleInfo.storyProperty == null)
		{
			return;
		}
		List<EnemyProperty> eps = BattleStatus.battleInfo.storyProperty.randomBuffEnemyProperty;
		if (eps == null)
		{
			return;
		}
		string pos2 = pos.ToString();

		if (eps.Count > buffNo)
		{
			EnemyProperty ep = eps[buffNo];
			BattleManager.share.ICreateTmpEnemy(0, ep, 0, pos2);
		}
	}

	public void ResetBuffTime()
	{
		// Random.Range with ints excludes 15, so the timer is a whole number of seconds from 8 to
		// 14.
		goldrushRandBuffTime = UnityEngine.Random.Range(8, 15) * 1f;
	}

	void UpdateHint()
	{
	}

	/// <summary>
	/// When focus comes back, the speed is restored only in transitional states. In GamePlay the
	/// scale stays at 0 until the pause box is answered; a refused box leaves no freeze.
	/// </summary>
	void OnApplicationPause(bool pause)
	{
		// Focus changes before the screen or camera exist are ignored.
		if (share == null || BattleCamera.share == null)
		{
			return;
		}
		if (pause == false)
		{
			// 回来
			if ((share.status != Status.GamePlay) &&
				(share.status != Status.Finish) &&
				(!(BattleCamera.share.currentState is CameraStateMain)))
			{
				// 转场状态
				SetBattleTimeScale();
				m_is_show_pause = false;
			}
		}
		else
		{
			// On focus loss the current scale is saved and, in GamePlay, set to 0. The pause box
			// itself appears only when OnButBattlePause's own checks pass; when it does not, the
			// speed is restored at once, so the battle is not left frozen.
			if (BattleManager.share.pauseGame)
			{
				return;
			}
			if (m_is_show_pause)
			{
				return;
			}
			{
				// 根据当前状态暂停
				{
					// 保存游戏时间
					m_last_gametime = Time.timeScale;
					// Outside GamePlay the scale is not changed here, and OnButBattlePause then
					// returns without a box.
					if (share.status == Status.GamePlay)
					{
						m_is_show_pause = true;

						Time.timeScale = 0f;
					}
					OnButBattlePause(null);
					if (m_is_show_pause && WarningBoxPause.pause == null)
					{
						SetBattleTimeScale();
						m_is_show_pause = false;
					}
				}
			}
		}
	}

	/// <summary>
	/// DoNothing stops all BattleManager updates in OnUpdate, and the UI widgets are disabled.
	/// Winner detection is also switched off.
	/// </summary>
	public void OnNetworkLost()
	{
		m_isBattleFinish = true;
		status = Status.DoNothing;
		GenericHelper.SetEnableNGUIObjs(mUIRoot, false);
	}

	/// <summary>
	/// Called only from OnUpdate in GamePlay. The arena-played flag is cleared on every check. A
	/// Self win runs the star conditions and sets the robot-arena win flag; any other result clears
	/// it. Any result other than NoResult ends the battle.
	/// </summary>
	void UpdateBattleStatus()
	{
		if (m_isBattleFinish == false)
		{
			BattleManager.Winner winner = BattleManager.share.WhoIsWin();
			GameRuntimeData.IsArenaMatchPlayed = false;
			if (winner == BattleManager.Winner.Self)
			{
				BattleManager.share.starConditionHelper.Check(BattleManager.share);
				BattleManager.share.starConditionHelper.Finish();

				GameRuntimeData.IsMatchingRobotArenaWin = true;
			}
			else
			{
				GameRuntimeData.IsMatchingRobotArenaWin = false;
			}
			if (winner != BattleManager.Winner.NoResult)
			{
				m_isBattleFinish = true;
				status = Status.Finish;
				if (Config.Get().Battle_Debug) BattleStatistic.Get.OutputHit();
					// Started by name with the winner as its argument, after status is Finish, so
					// BattleManager keeps updating without input or further winner checks.
					StartCoroutine("ToStateBattleFinish", winner);
			}
		}
	}

	/// <summary>
	/// Clears scene-level battle objects and player paths, sends the verification, stops camera
	/// shows and fades, then waits 0.5 scaled seconds before choosing the victory or failure route.
	/// </summary>
	IEnumerator ToStateBattleFinish(BattleManager.Winner winner)
	{
		//移除战斗中场景级的对象。
		BattleManager.share.OnBattleFinish();

		for(int i = 0; i < BattleManager.share.playerlist.Count; i++)
		{
			BattlePlayer p = BattleManager.share.playerlist[i];
			if(p != null)
			{
				p.ClearPath();
				p.CheckEverything();
			}
		}

		System.GC.Collect();
		BattleCheck2.Instance.SendVerify(BattleStatus.battleType.ToString());
		BattleCamera.share.StopShowCamera();
		CameraFade.Get.Stop();

		float tm = 0.5f;
		if (winner == BattleManager.Winner.Enemy)
		{
			tm = 0.5f;
		}
		yield return new WaitForSeconds(tm);

		// 战胜利
		if (winner == BattleManager.Winner.Self)
		{
			StoryStage storyStage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);

			// In UnionBoss and ScoreRing, a Self result with no live players goes straight to
			// ToBattleVictory. That path, like the relay path below, skips BattleCheck's
			// BattleEnd.
			if (BattleStatus.battleType == BattleType.UnionBoss || BattleStatus.battleType == BattleType.ScoreRing)
			{
				if (BattleManager.share.get_livePlayers == 0)
				{
					// boss模式之战斗失败
					StateBattleManager.share.ToBattleVictory();
					yield break;
				}
			}
			if (storyStage != null && storyStage.battle_type == 2 && storyStage.is_challenge == (int)ChallengeType.Relay)
			{
				// 黄金歼灭战胜利，特殊处理
				StateBattleManager.share.ToBattleVictory();
				yield break;
			}

			// 显示chara dialog
			bool success = CallWinDialog();
			yield return new WaitForSeconds(0.5f);
			if (BattleManager.share.get_livePlayers == 0)
			{
				// boss模式之战斗失败
				StateBattleManager.share.ToBattleVictory();
			}
			else
			{
				// 停止一切。
				Standby(success);
				mUIRoot.SetActive(false);
			}
		}
		else // 战斗失败
		{
			// Any result other than Self takes this branch. For NewUnionWar it also clears the win
			// flag.
			if (BattleStatus.battleType == BattleType.NewUnionWar)
			{
				BattleStatus.IsNewUnionWarWin = false;
			}
			StateBattleManager.share.ToBattleFail();
		}

		BattleCheck.Share().BattleEnd();
	}

	// 让所介人物站住不动。
	public void Standby(bool bShowDialog)
	{
		// 将己方所有人站成一行，胜利动作
		int pos = 1;
		foreach (BattlePlayer p in BattleManager.share.playerlist)
		{
			if (null == p)
			{
				continue;
			}
			p.StopMovement();

			if (p.asfiner != null)
			{
				p.asfiner.ClearPath();
			}
			if (p.isFriend == false && p is BattleNPC)
			{
				p.runtimeData.position = pos;
				pos++;
			}
		}
		foreach (BattlePlayer p in BattleManager.share.playerlist)
		{
			if (null == p)
			{
				continue;
			}
			if (p is BattleNPC)
			{
				p.ToStateShowTime(!bShowDialog);
			}
		}
		// 停止敌人人物动作
		foreach (BattlePlayer p in BattleManager.share.enemylist)
		{
			if (null != p)
			{
				p.ToStateVictory();
			}
		}
	}

	/// <summary>
	/// The win script runs only in ChuangGuan battles. The DebugDialog config forces it on or off;
	/// otherwise it runs only while the stage is not yet passed. If "win" is called, the UI is
	/// hidden. A throwing script is logged and counts as not called, so the caller proceeds without
	/// a dialog.
	/// </summary>
	private bool CallWinDialog()
	{
		// 显示胜利后得对话框
		bool called = false;
		// 判定onlyclear
		StageInfo si = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		bool isDialogShowCheckOnlyClear = false;
		if (BattleStatus.battleType == BattleType.ChuangGuan)
		{
			if (Config.Get().DebugDialog == DebugDialogType.AlwaysShow)
			{
				isDialogShowCheckOnlyClear = true;
			}
			else if (Config.Get().DebugDialog == DebugDialogType.AlwaysHide)
			{
				isDialogShowCheckOnlyClear = false;
			}
			else
			{
				isDialogShowCheckOnlyClear = !si.IsPass;
			}
		}

		if (isDialogShowCheckOnlyClear)
		{
			if (ScriptManager.share.IsLoaded())
			{
				try
				{
					DialogManager.is_skipping = false;
					DialogManager.enable_skip = true;
					called = ScriptManager.share.CallMethod("win");
					if (called)
					{
						mUIRoot.SetActive(false);
					}
				}
				catch (Exception ex)
				{
					called = false;
					Debug.LogError(ex);
				}
			}
		}
		return called;
	}

	// 转场
	public void BeginTransport()
	{
		status = Status.Transport;
		OnNextZone();
		if (null != mUIRoot)
		{
			mUIRoot.SetActive(false);
		}
		SoundPlayer2D.share.Stop();

		SoundPlayer2D.share.PlayEffect("battle_areamove");
	}

	// 转场结束
	public void EndTransport()
	{
		if (null != mUIRoot)
		{
			mUIRoot.SetActive(true);
		}
		if (BattleStatus.ToShowBoss != null)
		{
			delayshowdialog = true;
			return;
		}
		// 判定是否有对话框，有的话。
		bool created = false;
		if (HasZoneDialog())
		{
			CallZoneDialog();
			created = true;
		}

		if (!created)
		{
			// 游戏开始
			status = Status.GamePlay;
		}
	}

	/// <summary>
	/// The method name is "zone_" plus the zone id padded to two digits, e.g. zone 3 calls
	/// "zone_03". Exceptions are logged and swallowed.
	/// </summary>
	private void CallZoneDialog()
	{
		try
		{
			int zone = BattleDataHelper.Instance.zoneID;
			string m = string.Format("{0}_{1:D2}", "zone", zone);
			DialogManager.is_skipping = false;
			DialogManager.enable_skip = true;
			ScriptManager.share.CallMethod(m);
		}
		catch (Exception ex)
		{
			Logger.Out(this.GetType(), LogLevel.ERROR, ex.ToString());
		}
	}

	/// <summary>
	/// Uses the same ChuangGuan and DebugDialog rule as CallWinDialog. It is true only when a
	/// script is loaded and defines that zone's method.
	/// </summary>
	private bool HasZoneDialog()
	{
		int zone = BattleDataHelper.Instance.zoneID;
		StageInfo si = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);

		bool isDialogShowCheckOnlyClear = false;
		if (BattleStatus.battleType == BattleType.ChuangGuan)
		{
			if (Config.Get().DebugDialog == DebugDialogType.AlwaysShow)
			{
				isDialogShowCheckOnlyClear = true;
			}
			else if (Config.Get().DebugDialog == DebugDialogType.AlwaysHide)
			{
				isDialogShowCheckOnlyClear = false;
			}
			else
			{
				isDialogShowCheckOnlyClear = !si.IsPass;
			}
		}

		bool created = false;
		if (isDialogShowCheckOnlyClear)
		{
			if (ScriptManager.share.IsLoaded())
			{
				string m = string.Format("{0}_{1:D2}", "zone", zone);
				return ScriptManager.share.HasMethod(m);
			}
		}
		return false;
	}

	// 初始化，按照战斗类型改变界面与局部资料。
	public void InitUI()
	{
		m_isBattleFinish = false;
		m_last_gametime = 1.0f;
		m_is_show_pause = false;
		m_is_quit = false;
		BattleStatus.crosstime = 0;
		ui.pgo_gu_wu.SetActive(false);
		if (BattleStatus.isRealtime)
		{
			BattleStatus.crosstime = BattleStatus.pvpTime;
		}
		else if (BattleStatus.battleType == BattleType.ChuangGuan || BattleStatus.battleType == BattleType.trap)
		{
			StageInfo si = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
			if (si != null && si.StoryStage != null)
			{
				BattleStatus.crosstime = si.StoryStage.storytime;
			}
		}
		if (Mathf.Approximately((float)BattleStatus.crosstime, 0))
		{
			BattleStatus.crosstime = GameInfoDatabase.gameinfoConfig.baseConfig.warriors_time;
		}
		BattleCamera.share.ToStateFormation();

		LabelMultiKills = GenericHelper.FindChildWidgetByName<UITexture>(ui.gameObject, "multiKillLabel", true);
		MultiKillsTex = GenericHelper.FindChildWidgetByName<UITexture>(LabelMultiKills.gameObject, "Texture", true);

		// 人物状态界面
		BattleUIMain.Attach(mUIRoot);
		// 英雄技能
		SkillPanel.Attach(mUIRoot);
		ServantSkillPanel.Attach(mUIRoot);

		// 使用英雄技能说明
		ui.mltext_use_skill_guide.gameObject.SetActive(false);

		// 技能手形提示
		ui.sprite_skill_hand.gameObject.SetActive(false);

		btn_manual = GenericHelper.FindChildByName(mUIRoot, "btn_manual", true);
		btn_auto_skill = GenericHelper.FindChildByName(mUIRoot, "btn_auto_skill", true);
		btn_auto_fight = GenericHelper.FindChildByName(mUIRoot, "btn_auto_fight", true);
		btn_timescale = GenericHelper.FindChildByName(mUIRoot, "btn_timescale", true);
		btn_chat = GenericHelper.FindChildByName(mUIRoot, "btn_chat", true);
		btn_chat.SetActive(false);
		ui.pgo_team_player.gameObject.SetActive(false);
		// Tapping the own or enemy team HP bar sends notice "3" or "4" with card id 0 and no
		// target name.
		GenericHelper.NGUIOnClickSound(ui.pgo_own_hp.gameObject, o => OnBtnClickHead("3", GameRuntimeData.userinfo.nickname, 0, string.Empty, BattleStatus.RoomID), string.Empty);
		GenericHelper.NGUIOnClickSound(ui.pgo_ennemy_hp.gameObject, o => OnBtnClickHead("4", GameRuntimeData.userinfo.nickname, 0, string.Empty, BattleStatus.RoomID), string.Empty);

		// Outside Arena, the auto buttons start hidden but wired. The cut-in button appears from
		// level 20, and the auto-skill button once stage 1122 is passed. 3v3 moves the auto toggle
		// to y -200 and shows chat.
		if (BattleStatus.battleType != BattleType.Arena)
		{
			btn_auto_fight.SetActive(false);
			GenericHelper.NGUIOnClickSound(btn_auto_fight, OnBtnAutoAtk, string.Empty);
			btn_auto_skill.SetActive(false);
			GenericHelper.NGUIOnClickSound(btn_auto_skill, OnBtnAutoSkill, string.Empty);

			ui.btn_cutin.gameObject.SetActive(false);
			GenericHelper.NGUIOnClickSound(ui.btn_cutin.gameObject, OnBtnCutin, string.Empty);
			if (GameRuntimeData.userinfo.level >= 20)
			{
				ui.btn_cutin.gameObject.SetActive(true);
			}

			// 检查自动技能开关
			StageInfo l_si_1122 = GameRuntimeData.StoryInfo.GetStageInfo(1122);
			if (l_si_1122 != null && l_si_1122.IsPass)
			{
				btn_auto_skill.SetActive(true);
			}

			if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
			{
				GameObject toggle_auto = GenericHelper.FindChildByName(mUIRoot, "toggle_auto", true);
				toggle_auto.transform.localPosition = new Vector3(toggle_auto.transform.localPosition.x, -200, toggle_auto.transform.localPosition.z);
				btn_chat.SetActive(true);
				GenericHelper.NGUIOnClickSound(btn_chat, OnBtnChat, string.Empty);
			}

			UpdateAutoMask();
			UpdateBtnCutin();
		}
		else
		{
			btn_manual.SetActive(false);
			btn_auto_skill.SetActive(false);
			btn_auto_fight.SetActive(false);
			ui.btn_cutin.gameObject.SetActive(false);
			GameObject toggle_auto = GenericHelper.FindChildByName(mUIRoot, "toggle_auto", true);
			toggle_auto.SetActive(false);
		}

		// Only battle types that allow speed change get a click handler on the speed button.
		if (TimeScaleChangeable())
		{
			GenericHelper.NGUIOnClickSound(btn_timescale, OnBtnTimeScale, string.Empty);
		}


		GenericHelper.NGUIOnClickSound(ui.but_playstop.gameObject, OnButBattlePause, string.Empty);

		ui.label_treasurebox.text = "0";
		ui.label_moneybox.text = "0";

		// PvP modes hide the treasure and money counters.
		if (BattleStatus.IsPVPMode())
		{
			// 竞技战斗判定
			ui.sprite_treasurebox.gameObject.SetActive(false);
			ui.label_treasurebox.gameObject.SetActive(false);
			ui.sprite_moneybox.gameObject.SetActive(false);
			ui.label_moneybox.gameObject.SetActive(false);
		}

		// 其他界面
		// boss ui
		GameObject uiBoss = GenericHelper.FindChildByName(mUIRoot, "bosspanel");
		bossUI = BattleBossUI.Attach(uiBoss);

		if (BattleStatus.battleType == BattleType.UnionBoss)
		{
			if (StateUnionBoss.InspireRate > 0)
			{
				ui.pgo_gu_wu.SetActive(true);
				ui.label_encourage.text = MLString.encourage;
				ui.label_rate.text = string.Format(MLString.encourageRate, StateUnionBoss.InspireRate * 100);
			}
		}
		// PvP starts the countdown, which in turn starts ShowBattleStart.
		if (BattleStatus.IsPVPMode())
		{
			StartCoroutine("CounterDown");
		}
		GameObject enemy_list = GenericHelper.FindChildByName(mUIRoot, "enemy_list");
		enemy_list.SetActive(false);
		UpdateUI();
		// Real-time modes hide the pause button. The stage 1105 check below can only hide it,
		// never show it, so it stays hidden.
		if (BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			ui.but_playstop.gameObject.SetActive(false);
		}

		bool isFair3v3Battle = (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength);
		// The joystick appears only in fair 3v3 with the UseJoyStick config, and its presses go to
		// BattleManager.OnJoystick.
		if (Config.Get().UseJoyStick)
		{
			if (isFair3v3Battle)
			{
				BattleManager.share.JoyStickOn = true;
				joystick = FloatJoystick.Create();
				joystick.Show(true);
				joystick.AddCallback(new FloatJoystick.OnPress(BattleManager.share.OnJoystick));
			}
		}
		if (BattleStatus.battleType == BattleType.Relay)
		{
			GameObject p2 = GenericHelper.FindChildByName(mUIRoot, "player2", true);
			GameObject p3 = GenericHelper.FindChildByName(mUIRoot, "player3", true);
			GameObject p4 = GenericHelper.FindChildByName(mUIRoot, "player4", true);
			GameObject p5 = GenericHelper.FindChildByName(mUIRoot, "player5", true);
			p2.SetActive(false);
			p3.SetActive(false);
			p4.SetActive(false);
		}
		// Arena hides all five player panels.
		if (BattleStatus.battleType == BattleType.Arena)
		{
			GameObject p1 = GenericHelper.FindChildByName(mUIRoot, "player1", true);
			GameObject p2 = GenericHelper.FindChildByName(mUIRoot, "player2", true);
			GameObject p3 = GenericHelper.FindChildByName(mUIRoot, "player3", true);
			GameObject p4 = GenericHelper.FindChildByName(mUIRoot, "player4", true);
			GameObject p5 = GenericHelper.FindChildByName(mUIRoot, "player5", true);
			p1.SetActive(false);
			p2.SetActive(false);
			p3.SetActive(false);
			p4.SetActive(false);
			p5.SetActive(false);
		}

		// 查看下关卡1105是否通过，通过则关闭暂停按钮.断网时需要暂停按钮
		bool show_pasue_button = false;
		StageInfo l_si_1105 = GameRuntimeData.StoryInfo.GetStageInfo(1105);
		if (l_si_1105 != null && l_si_1105.IsPass)
		{
			show_pasue_button = true;
		}

		if (!show_pasue_button)
		{
			ui.but_playstop.gameObject.SetActive(false);
		}
	}

	public void SetUseSkillTextShow(bool bShow)
	{
		if (null != ui && null != ui.mltext_use_skill_guide)
		{
			ui.mltext_use_skill_guide.gameObject.SetActive(bShow);
		}
	}

	public void SetSkillOutRangeShow(bool bShow)
	{
		if (null != ui && null != ui.mltext_skill_out_range)
		{
			ui.mltext_skill_out_range.gameObject.SetActive(bShow);
		}
	}

	// 潜在引导

	public GameObject GetSkillHand()
	{
		if (null != ui && null != ui.sprite_skill_hand)
		{
			return ui.sprite_skill_hand.gameObject;
		}
		return null;
	}

	/// <summary>
	/// Fight-auto mode: auto on, auto-skill off, stored as user setting 1. Ignored while frozen or
	/// paused.
	/// </summary>
	void OnBtnAutoAtk(GameObject go)
	{
		if (Time.timeScale == 0 || BattleManager.share.pauseGame) { return; }

		BattleManager.autoBattle = true;
		BattleManager.autoBattle2 = false;
		UpdateAutoMask();
		BattleManager.SetAutoType2UserSetting(1);
	}

	/// <summary>
	/// Toggles between auto with skills (setting 2) and auto without them (setting 1). In 3v3 it
	/// only shows a tip.
	/// </summary>
	void OnBtnAutoSkill(GameObject go)
	{
		if (Time.timeScale == 0 || BattleManager.share.pauseGame) { return; }

		// 实时战斗中不能点这个
		if (BattleStatus.battleType == BattleType.RealTime3v3 || BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{

			MessageBoxMgr.instance.PopTip(string.Empty, MLString.RealTimeTeamSkillLimit);
			return;
		}

		if (BattleManager.autoBattle2 == false)
		{
			BattleManager.autoBattle = true;
			BattleManager.autoBattle2 = true;

			UpdateAutoMask();
			BattleManager.SetAutoType2UserSetting(2);
		}
		else
		{
			BattleManager.autoBattle = true;
			BattleManager.autoBattle2 = false;
			UpdateAutoMask();
			BattleManager.SetAutoType2UserSetting(1);
		}
	}

	/// <summary>
	/// Toggles cut-ins and stores 1 for on or 2 for off, then refreshes the button's particle.
	/// </summary>
	void OnBtnCutin(GameObject go)
	{
		BattleManager.showcutin = !BattleManager.showcutin;
		if (BattleManager.showcutin)
		{
			BattleManager.SetShowcutin2UserSetting(1);
		}
		else
		{
			BattleManager.SetShowcutin2UserSetting(2);
		}
		UpdateBtnCutin();
	}

	void UpdateBtnCutin()
	{
		GameObject mask = GenericHelper.FindChildByName(ui.btn_cutin.gameObject, "particle", true);
		if (BattleManager.showcutin)
		{
			mask.SetActive(true);
		}
		else
		{
			mask.SetActive(false);
		}
	}

	/// <summary>
	/// Manual mode (setting 0) also clears the controlled player's current path, so it stops moving
	/// on its own.
	/// </summary>
	void OnBtnNoAuto(GameObject go)
	{
		if (Time.timeScale == 0 || BattleManager.share.pauseGame) { return; }

		BattleManager.autoBattle = false;
		BattleManager.autoBattle2 = false;
		UpdateAutoMask();
		BattleManager.SetAutoType2UserSetting(0);

		// 主动移动停止
		if (null != BattleManager.share && null != BattleManager.share.controllerPlayer && null != BattleManager.share.controllerPlayer.asfiner)
		{
			BattleManager.share.controllerPlayer.asfiner.ClearPath();
		}
	}

	/// <summary>
	/// Both masks start on. Auto with skills outside 3v3 lights the skill particle; plain auto
	/// turns the particle off; manual only hides the manual mask. In 3v3 with both auto flags set,
	/// the second branch applies.
	/// </summary>
	void UpdateAutoMask()
	{
		GameObject mask_manual = GenericHelper.FindChildByName(btn_manual, "mask", true);
		GameObject mask_fight = GenericHelper.FindChildByName(btn_auto_fight, "mask", true);
		GameObject fx_skill = GenericHelper.FindChildByName(btn_auto_skill, "particle", true);

		mask_manual.SetActive(true);
		mask_fight.SetActive(true);

		if (BattleManager.autoBattle && BattleManager.autoBattle2 && BattleStatus.battleType != BattleType.RealTime3v3 && BattleStatus.battleType != BattleType.RealTime3v3_Strength)
		{
			fx_skill.SetActive(true);
		}
		else if (BattleManager.autoBattle)
		{
			fx_skill.SetActive(false);
		}
		else
		{
			mask_manual.SetActive(false);
		}
	}
	//战斗中点击聊天
	void OnBtnChat(GameObject go)
	{
		ChatPanelNew.Share.Show(ChatPanelNew.Channel.World);
	}

	/// <summary>
	/// UnionBoss only. super_card and super_card_plus are read as parallel lists by index. Each
	/// player with a matching card id and a tag gets a multiplier sprite 0.4 above its tag for plus
	/// values 2, 3 or 5. Any other value shows nothing.
	/// </summary>
	public void ShowUnionBossSuperCardFx()
	{
		if (BattleStatus.battleType != BattleType.UnionBoss)
			return;

		UserSociatyBossSetting setting = GameRuntimeData.GameUserInfo.userSociatyBoss.boss;
		int count = setting.super_card.Count;
		for (int i = 0; i < count; i++)
		{
			foreach (BattlePlayer player in BattleManager.share.playerlist)
			{
				if (null == player.stTag)
					continue;

				if (player.runtimeData.card_id == setting.super_card[i])
				{
					if (setting.super_card_plus[i] <= 0)
						continue;
					Vector3 pos = player.stTag.position;
					pos.y += 0.4f;
					int super_plus = setting.super_card_plus[i];
					string sprite_spell_name = string.Empty;
					if (super_plus == 2)
						sprite_spell_name = "uistatus_2times";
					else if (super_plus == 3)
						sprite_spell_name = "uistatus_3times";
					else if (super_plus == 5)
						sprite_spell_name = "uistatus_5times";

					if (!string.IsNullOrEmpty(sprite_spell_name))
						SpriteNumberObject.CreateForSprite(BattleManager.share.uiLifeBarPanel, sprite_spell_name, pos, BattleCamera.share.get_transform.eulerAngles, 3.0f);
				}
			}
		}
	}

	/// <summary>
	/// Runs the PvP start camera, waits 3 scaled seconds, then attaches a 3-count countdown whose
	/// callback starts ShowBattleStart.
	/// </summary>
	IEnumerator CounterDown()
	{
		BattleCamera.share.ToStatePVPStart();
		yield return new WaitForSeconds(3.0f);

		GameObject panel_center = GenericHelper.FindChildByName(mUIRoot, "panel_center");
		UICounterdown.Attach(panel_center, 3, () =>
		{
			StartCoroutine(ShowBattleStart());
		});
	}

	/// <summary>
	/// Shows the start banner. After 1.5 seconds it starts the battle, applies permanent and
	/// passive skill effects, and picks a boss for the intro camera. For real-time 3v3 it then
	/// offers the first guide.
	/// </summary>
	IEnumerator ShowBattleStart()
	{
		if (!BattleStatus.IsPVPMode())
		{
			BattleCamera.share.ToStateMain();
		}

		GameObject bing = GenericHelper.CreateUIEffects(mUIRoot, "acenter", "uistatus_zdks", 3);

		// 此处只显示双人竞技场赛季星级
		{
			GameObject goUIStatus = GameObject.Find("uistatus_zdks(Clone)");
			if (null != goUIStatus)
			{
				Transform tfmDanEffect = goUIStatus.transform.Find("DanEffect");
				if (null != tfmDanEffect)
				{
					tfmDanEffect.gameObject.SetActive(false);
					int dan = GameRuntimeData.userinfo.pvp_dan;
					// The dan line appears only for dan above 1 with a matching pvpScore entry.
					// The skill description is parsed as a fraction, so "0.05" shows "5%";
					// unparsable text shows "0%".
					if (dan > 1)
					{
						Transform tfmDanTexture = tfmDanEffect.Find("texture_dan");
						UITexture texDan = (null != tfmDanTexture) ? tfmDanTexture.GetComponent<UITexture>() : null;
						Transform tfmDanName = tfmDanEffect.transform.Find("label_dan");
						UILabel lbDan = (null != tfmDanName) ? tfmDanName.GetComponent<UILabel>() : null;
						if (null != texDan && null != lbDan)
						{
							foreach (Card2pb.PvpScore danData in GameInfoDatabase.info.pvpScore)
							{
								if (danData.level != dan)
									continue;
								texDan.mainTexture = ResManager.LoadTexture(danData.icon);
								string danName = danData.desc();
								string danEffect = string.Empty;
								SkillDataInfo skillData = SkillConfigInfo.Share().GetSkillDataInfo(danData.add_skill);
								if (null != skillData)
								{
									float percentageValue = 0;
									float.TryParse(skillData.desc.Trim(), out percentageValue);
									danEffect = MLString.mlQuanShuxing + (percentageValue * 100) + "%";
								}
								lbDan.text = string.Format(MLString.scoreringtitle2, danName, danEffect);
								tfmDanEffect.gameObject.SetActive(true);
								break;
							}
						}
					}
				}
				Transform tfmWorldBossDamage = goUIStatus.transform.Find("WorldBossDamage");
				if (null != tfmWorldBossDamage)
				{
					tfmWorldBossDamage.gameObject.SetActive(false);
				}
				if (BattleStatus.battleType == BattleType.WorldBoss && null != tfmWorldBossDamage)
				{
					Transform tfmDanName = tfmWorldBossDamage.Find("label_DamageAdd");
					if (null != tfmDanName)
					{
						UILabel lbDan = tfmDanName.GetComponent<UILabel>();
						if (null != lbDan)
						{
							lbDan.text = string.Format(MLString.TextWorldBossDamageRate, BattleStatus.WorldBossAttackType);
							tfmWorldBossDamage.gameObject.SetActive(true);
						}
					}
				}
			}
		}

		yield return new WaitForSeconds(1.5f);
		// From here OnUpdate runs input and winner checks.
		BattleManager.share.battleStart = true;
		status = Status.GamePlay;

		//解锁pve模式主角的被动技能风火如荼效果
		if (BattleManager.share.BattleSkillMgr != null)
		{
			BattleManager.share.BattleSkillMgr.InitAllPlayerPermanentBuff();
			BattleManager.share.BattleSkillMgr.InitAllPlayerPassiveTrigger();
			BattleManager.share.BattleSkillMgr.PlayAllPlayerPassive2FXEffect();
		}

		// 检查是否有开场动作
		// 根据战斗开始动作放置BOSS立绘
		StageInfo stageInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		// battle_type 4 stages pick the boss named by the stage's openshow entry. The part after
		// its first nine characters must equal a boss enemy's model name with "_boss" removed. The
		// show runs only if that prefab loads.
		if (stageInfo != null && stageInfo.StoryStage.battle_type == 4)
		{
			string bossShow = string.Empty;
			StoryStage score = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
			if (score != null)
			{
				string show_path = "openshow_boss/" + score.openshow;
				GameObject show = ResManager.LoadNGUIRes(show_path);
				if (show != null)
				{
					bossShow = score.openshow.Substring(9);
				}
			}
			if (bossShow != string.Empty)
			{
				// 检查是谁
				for (int i = 0; i < BattleManager.share.enemylist.Count; ++i)
				{
					if (BattleManager.share.enemylist[i].runtimeData.is_boss == 2)
					{
						Enemy enemy = BattleManager.share.enemylist[i].card.enemyCard;
						if (null != enemy)
						{
							string name = enemy.model;
							name = name.Replace("_boss", string.Empty);
							
							if (bossShow == name)
							{
								BattleCamera.share.ToStateShowBoss(BattleManager.share.enemylist[i]);
								BattleStatus.ToShowBoss = BattleManager.share.enemylist[i];
								break;
							}
						}
					}
				}
			}
		}
		else if (BattleStatus.battleType != BattleType.WorldBoss && BattleStatus.battleType != BattleType.DreamBoss)
		{
			// 检查是否有boss，魔族世界boss不显示boss动画
			BattlePlayer boss = BattleManager.share.enemylist.Find(x => x.runtimeData.isBoss);
			if (boss)
			{
				BattleCamera.share.ToStateShowBoss(boss);
				BattleStatus.ToShowBoss = boss;
			}
		}

		yield return new WaitForSeconds(1.0f);
		//Guide引导
		if (BattleStatus.battleType == BattleType.RealTime3v3)
		{
			// 判定guide
			if (GuideManager.Share.InitData(ui.btn_guide.transform, GuideType.Guide_Fair3v3Battle_Go))
			{
				ui.btn_guide.gameObject.SetActive(true);
				GenericHelper.NGUIOnClickSound(ui.btn_guide.gameObject, OnGuide, string.Empty);
			}
		}
	}

	/// <summary>
	/// Tries the three 3v3 guide steps in order and stops at the first that starts. When none
	/// starts, the guide button is hidden.
	/// </summary>
	void OnGuide(GameObject go)
	{
		if (GuideManager.Share.InitData(ui.btn_guide.transform, GuideType.Guide_Fair3v3Battle_AttackEnemy))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_guide.transform, GuideType.Guide_Fair3v3Battle_KillEnemy))
		{
			return;
		}
		if (GuideManager.Share.InitData(ui.btn_guide.transform, GuideType.Guide_Fair3v3Battle_AttackTower))
		{
			return;
		}
		ui.btn_guide.gameObject.SetActive(false);
	}

	/// <summary>
	/// Positions 0–2 select the skill buttons of player panels 1–3; any other value returns. Only
	/// position 1 can start the use-skill guide. That needs the first fight guide ended, a live
	/// enemy within 7 units, no pause and a ready skill, and it then freezes time.
	/// </summary>
	public void EnemyDamage(int pos)
	{
		if (null == skill1Btn1)
		{
			skill1Btn1 = mUIRoot.transform.Find("abright/player1/skill_button_1").gameObject;
		}

		if (null == skill1Btn2)
		{
			skill1Btn2 = mUIRoot.transform.Find("abright/player2/skill_button_1").gameObject;
		}

		if (null == skill1Btn3)
		{
			skill1Btn3 = mUIRoot.transform.Find("abright/player3/skill_button_1").gameObject;
		}

		GameObject go;
		if (pos == 0)
		{
			go = skill1Btn1;
		}
		else if (pos == 1)
		{
			go = skill1Btn2;
		}
		else if (pos == 2)
		{
			go = skill1Btn3;
		}
		else
		{
			return;
		}

		GameObject iconGo = GenericHelper.FindChildByName(go, "icon", false);
		if (iconGo == null) return;

		ButSkill butSkill = ButSkill.Get(go);
		if (null == butSkill || butSkill.skill == null) return;

		if (!butSkill.skill.IsOK())
		{ // 技能没有准备好
			return;
		}

		if (pos == 1)
		{
			BattlePlayer p = BattleManager.share.GetEnemyInTargetRange(7.0f);
			bool show_guide = GuideManager.Share.IsGuideEnd(GuideType.Guide_1stChuangGuan_Fight);
			if (show_guide && BattleManager.share.get_liveEnemies > 0 && !BattleManager.share.pauseGame && p != null)
			{
				if (GuideManager.Share.InitData(go.transform, GuideType.Guide_useskill))
				{
					GuideManager.Share.InsertGuideGroup(GuideType.GuideData_HeroSkillRelease_Data);

					GameObject yellowFx = GenericHelper.FindChildByName(go, "fx_skill_kuang1", true);
					if (yellowFx != null)
					{
						yellowFx.gameObject.SetActive(false);
					}
					GameObject xuanzhuanFx = GenericHelper.FindChildByName(go, "fx_skill_kuang2", true);
					if (xuanzhuanFx != null)
					{
						xuanzhuanFx.gameObject.SetActive(false);
					}
					Time.timeScale = 0;
					GuideManager.Share.DisableDialogAnim();
				}
			}
		}
	}

	public void PlayDamage()
	{
	}

	// 战斗中指导结束
	void DestroyPlayerGuide()
	{
		// Restores battle speed before finishing the guide, undoing the freeze that guide steps
		// set.
		SetBattleTimeScale();
		GuideManager.Share.FinishCurrentGuide();
	}

	// 刷状态
	void UpdateUI()
	{
		// boss ui
		if (bossUI)
		{
			bossUI.OnUpdate();
		}
	}

	// 波的变化
	public void ShowWaveChange(int number)
	{
		GameObject panel_center = GenericHelper.FindChildByName(mUIRoot, "panel_center");
		GameObject wave = ResManager.LoadNGUIRes("uistatus_wave");
		GameObject show = NGUITools.AddChild(panel_center, wave);
		UILabel lb = GenericHelper.FindChildWidgetByName<UILabel>(show, "Label_number");
		lb.text = number.ToString();
		UnityEngine.Object.Destroy(show, 3.0f);
	}

	// 进入下一个zone
	public void OnNextZone()
	{
		if (bossUI)
		{
			bossUI.Init();
		}
	}

	/// <summary>
	/// A pause box opens only in GamePlay with the main camera, no skill show playing and
	/// SkillPanel allowing pause. While a guide is running, the game is resumed through Btn1Sel
	/// instead.
	/// </summary>
	void OnButBattlePause(GameObject go)
	{
		if (share.status != Status.GamePlay)
		{
			return;
		}
		if (!(BattleCamera.share.currentState is CameraStateMain))
		{
			return;
		}
		//技能播放过程中不能释放暂停
		if (BattleManager.share != null && BattleManager.share.IsPlayingSkillShowTimeEffect())
		{
			return;
		}
		if (SkillPanel.share != null && !SkillPanel.share.IsEnabledPause)
		{
			return;
		}

		GuideType nextType = GuideManager.Share.GetCurrentGuide();
		if (!GuideManager.Share.IsGuideEnd(nextType))
		{
			Btn1Sel(null);
			return;
		}
		else
		{
			WarningBoxData da = new WarningBoxData();
			da.Button1String = MLString.Text00042;
			da.Button2String = MLString.Text00043;

			m_is_show_pause = true;
			m_last_gametime = Time.timeScale;

			// The box calls boxAppeareSel when it appears (freezing time), Btn1Sel to resume, and
			// OnQuitBattle to leave.
			WarningBoxPause.Create(da, boxAppeareSel, Btn1Sel, OnQuitBattle);

			ChangeBattleSprite(1);
		}
	}

	/// <summary>
	/// Index 1 shows the stop sprite; any other value shows the play sprite.
	/// </summary>
	void ChangeBattleSprite(int index)
	{
		if (mUIRoot == null)
		{
			return;
		}
		GameObject go1 = GenericHelper.FindChildByName(mUIRoot, "StopSprite", false);
		GameObject go2 = GenericHelper.FindChildByName(mUIRoot, "PlaySprite", false);

		if (go1 == null || go2 == null)
		{
			return;
		}
		if (index == 1)
		{
			UISprite s1 = go1.GetComponent<UISprite>();
			UISprite s2 = go2.GetComponent<UISprite>();

			if (s1 != null)
			{
				s1.enabled = true;
			}
			if (s2 != null)
			{
				s2.enabled = false;
			}
		}
		else
		{
			UISprite s1 = go1.GetComponent<UISprite>();
			UISprite s2 = go2.GetComponent<UISprite>();

			if (s1 != null)
			{
				s1.enabled = false;
			}
			if (s2 != null)
			{
				s2.enabled = true;
			}
		}
	}

	void boxAppeareSel(string markStr)
	{
		Time.timeScale = 0;
	}

	/// <summary>
	/// Resume path shared by the pause box, guides and back key. It restores speed from the current
	/// mode and clears the pause flag.
	/// </summary>
	void Btn1Sel(string markStr)
	{
		SetBattleTimeScale();
		m_is_show_pause = false;
		ChangeBattleSprite(2);
	}

	/// <summary>
	/// Restores speed before leaving so the next scene is not frozen. pauseGame and m_is_quit then
	/// stop further battle updates on this screen.
	/// </summary>
	void OnQuitBattle(string markStr)
	{
		SetBattleTimeScale();
		m_is_show_pause = false;
		ChangeBattleSprite(2);

		if (mUIRoot != null)
		{
			mUIRoot.SetActive(false);

		}
		StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
		BattleManager.share.pauseGame = true;
		m_is_quit = true;
	}

	// 刷新获得宝箱和金钱
	public void AddTreasure(int n)
	{
		if (ui == null) { return; }
		BattleManager.share.rewardCount += n;

		ui.label_treasurebox.text = BattleManager.share.rewardCount.ToString();
		if (ui.sprite_treasurebox != null)
		{
			iTween.PunchScale(ui.sprite_treasurebox.gameObject, new Vector3(3.0f, 3.0f, 3.0f), 0.3f);
		}
		if (ui.label_treasurebox != null)
		{
			iTween.PunchScale(ui.label_treasurebox.gameObject, new Vector3(3.0f, 3.0f, 3.0f), 0.3f);
		}
	}

	public void AddMoney(int n)
	{
		if (ui == null) { return; }
		BattleManager.share.moneyCount += n;
		ui.label_moneybox.text = BattleManager.share.moneyCount.ToString();
		if (ui.sprite_moneybox != null)
		{
			iTween.PunchScale(ui.sprite_moneybox.gameObject, new Vector3(3.0f, 3.0f, 3.0f), 0.3f);
		}

		if (ui.label_moneybox != null)
		{
			iTween.PunchScale(ui.label_moneybox.gameObject, new Vector3(3.0f, 3.0f, 3.0f), 0.3f);
		}
	}

	// 获得杀死的经验
	public void AddRage(int pos, int rage)
	{
		BattlePlayer p = BattleManager.share.GetPlayer(pos);
		if (null != p)
		{
			p.AddEnergy(rage, false);
		}
	}

	/// <summary>
	/// PvP battles use story scene 9999 for music; other battles use the current stage id. A
	/// missing scene plays nothing.
	/// </summary>
	public void PlayCombatMusic()
	{
		if (BattleStatus.IsPVPMode())
		{
			PlayStorySceneMusic(9999);
		}
		else
		{
			PlayStorySceneMusic(GameRuntimeData.currentStage);
		}
	}

	public void PlayStorySceneMusic(int id)
	{
		StoryScene ss = GameInfoDatabase.FindStoryScene(id);
		if (ss != null)
		{
			MusicPlayer2D.share.Loop(ss.music);
		}
	}

	public void PlayMusic(string music)
	{
		MusicPlayer2D.share.Loop(music);
	}

	/// <summary>
	/// A null player is ignored. The banner texture is loaded by name, the portrait comes from the
	/// card image, and the rim from the card color. ShowMultikill hides the banner 1.5 seconds
	/// later.
	/// </summary>
	public void SetMultiKillNotice(BattlePlayer player, string killednumber, string Audioname = "")
	{
		if (player != null)
		{
			StartCoroutine(ShowMultikill());
			LabelMultiKills.mainTexture = ResManager.LoadTexture(killednumber);
			MultiKillsTex.mainTexture = ResManager.LoadTexture(player.card.image);

			UISprite rim = GenericHelper.FindChildWidgetByName<UISprite>(LabelMultiKills.gameObject, "rim", true);
			int color = player.card.color;
			rim.spriteName = "bg_" + color;
		}
	}

	IEnumerator ShowMultikill()
	{
		LabelMultiKills.gameObject.SetActive(true);
		yield return new WaitForSeconds(1.5f);
		if (LabelMultiKills != null)
		{
			LabelMultiKills.gameObject.SetActive(false);
		}
	}
	/// <summary>
	/// With the pause button visible, back opens the pause box, or chooses its first button if the
	/// box is already up. Without it, back pauses only in GamePlay with the main camera, and both
	/// of the base dialog's answers resume the speed.
	/// </summary>
	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		if (ui.but_playstop.gameObject.activeSelf)
		{
			if (m_is_show_pause == false)
				OnButBattlePause(null);
			else
			{
				WarningBoxPause.pause.Sel1(null);
			}
		}
		else 
		{ 
			if (share.status != Status.GamePlay)
			{
				return;
			}
			if (!(BattleCamera.share.currentState is CameraStateMain))
			{
				return;
			}

			m_last_gametime = Time.timeScale;

			m_is_show_pause = true;

			Time.timeScale = 0;

			base.OnBackKey(() =>
			{
				Btn1Sel(null);
			},() =>
			{
				SetBattleTimeScale();
				m_is_show_pause = false;
			});
		}
	}

	// 脚印引导功能
	public void ShowhandGuide(Vector3 vec)
	{
		ui.sprite_guide_hand.gameObject.SetActive(true);
		ui.sprite_guide_hand.transform.position = vec;
	}

	public void HideHandGuide()
	{
		ui.sprite_guide_hand.gameObject.SetActive(false);
	}

	#region 杂项

	// 小robot积分诱惑对话关用的对话框
	bool delayshowdialog = false;
	/// <summary>
	/// Drives the frames between EndTransport with a pending boss and the start of play. In
	/// Transport, logic keeps updating until the boss show is over. A zone dialog then moves to
	/// Dialog with BossCamera queued; without one, play starts. Dialog waits; BossCamera starts
	/// play; any other status drops the flag.
	/// </summary>
	void UpdateForDelayShowDialog()
	{
		switch (status)
		{
			case StateBattleMain.Status.Transport:
				{
					BattleManager.share.OnUpdate();

					bool transFinish = false;
					// 小robot关特殊处理，关到缩放动作为止
					// 转场
					// 检测lua是存在
					// 判断BOSS或者boss区域 
					if (BattleStatus.ToShowBoss == false)
					{
						if (BattleManager.share.ShowBossGo == null || BattleManager.share.ShowBossGo.activeSelf == false)
						{
							if (HasZoneDialog())
							{
								CallZoneDialog();
								status = Status.Dialog;
								nextStatus = Status.BossCamera;
							}
							else
							{
								transFinish = true;
							}
						}
						else
						{
							transFinish = true;
						}
					}
					else
					{
						transFinish = true;
					}

					if (transFinish)
					{
						StartBattleForDelayShowDialog();
					}
				}
				break;
			case StateBattleMain.Status.Dialog:
				{
				}
				break;
			case StateBattleMain.Status.BossCamera:
				{
					StartBattleForDelayShowDialog();
				}
				break;
			default:
				{
					delayshowdialog = false;
				}
				break;
		}
	}

	/// <summary>
	/// Resumes play. A reserved opening show is executed and logic ticks once; otherwise only the
	/// camera ticks. Clearing the flag returns OnUpdate to its normal path.
	/// </summary>
	private void StartBattleForDelayShowDialog()
	{
		// 游戏开始
		status = StateBattleMain.Status.GamePlay;
		if (BattleManager.share.HasReservedOpenShow())
		{
			BattleManager.share.ExecuteReservedOpenShow();
			BattleManager.share.OnUpdate();
		}
		else
		{
			BattleCamera.share.OnUpdate();
		}
		delayshowdialog = false;
	}

	/// <summary>
	/// Lazily finds the player 1 skill button, like EnemyDamage.
	/// </summary>
	public UnityEngine.Transform GetOneGuide()
	{
		if (null == skill1Btn1)
		{
			skill1Btn1 = mUIRoot.transform.Find("abright/player1/skill_button_1").gameObject;
		}
		return skill1Btn1.transform;
	}
	#endregion
	/// <summary>
	/// The order matters. share must be set before anything can read it, CreateUI must set ui
	/// before InitUI, and Init relies on buttons InitUI looked up.
	/// </summary>
	public override void OnEnter()
	{
		mShare = this;
		CreateUI();
		InitUI();
		Init();
	}
}
