/*
 * Shows the defeat screen after a lost battle and reports the loss to the server. OnEnter plays
 * the defeat sound, calls ProcessPVPVictory and halves Time.timeScale. ProcessPVPVictory picks a
 * request by BattleStatus.battleType and starts the CreateUI coroutine, either right away or from
 * the response callback once the reply has been stored in BattleStatus or mSociatyBattleResponse.
 * CreateUI waits, restores time scale, instantiates the battle_fail prefab and calls
 * InitBattleFailScene. That method turns on the panel for the battle type, fills it from the
 * stored replies and wires the continue and fight-again buttons. Those buttons lead to OnButNext,
 * which leaves the battle by type, and OnBtnFightAgain, which replays the stage through GotoBattle
 * and RequestBattle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Scene state entered when the player loses. Its fields hold the instantiated UI and the server
/// replies between the request callbacks and InitBattleFailScene.
/// </summary>
public class StateBattleFail : SceneState
{
    /// <summary>
    /// Arena rank read from userinfo just before the arena settlement request is sent.
    /// </summary>
    int prevArenaRank;
    int prevArenaScore;
    /// <summary>
    /// Loading overlay created in GotoBattle and registered with WWWCleaner so it is destroyed if
    /// the battle request fails.
    /// </summary>
    protected LoadingUI mLoadingUI;
    /// <summary>
    /// Static flag set to true in OnButNext before ToBattleAnalyzing for Arena, RealTime1v1,
    /// Friend, mine and rob-star battles; this class never sets it back to false.
    /// </summary>
    public static bool isFail;
    /// <summary>
    /// Union war result. UnionWar stores the reply whole; NewUnionWar copies only construct and
    /// morale into a new instance. InitBattleFailScene reads it only in the UnionWar branch and
    /// only when error is 1.
    /// </summary>
    Card2pb.SociatyBattleResponse mSociatyBattleResponse;
    /// <summary>
    /// Guard that makes OnButNext run its routing once; it is set after a route has been started,
    /// so later taps are ignored.
    /// </summary>
    bool m_isclickNext;
    /// <summary>
    /// Component on the instantiated prefab, assigned in CreateUI. InitBattleFailScene and
    /// OnBtnFightAgain dereference it, so both need CreateUI to have run first.
    /// </summary>
    battle_fail ui;
    /// <summary>
    /// Realtime panel component, set only in the realtime branch of InitBattleFailScene;
    /// WaitNextChange checks it for null before use.
    /// </summary>
    realtimefail ui_real;
    /// <summary>
    /// Lineup of the current battle type, filled by GetLine. A type that matches no branch in
    /// GetLine leaves whatever value the field already had.
    /// </summary>
    List<Card2pb.Lineup> linelist;

    /// <summary>
    /// Stops whatever SoundPlayer2D is playing before the defeat effect, so the two do not overlap.
    /// Then it starts the loss report and the camera transition.
    /// </summary>
    public override void OnEnter()
    {
		SoundPlayer2D.share.Stop();
		SoundPlayer2D.share.PlayEffect("fail");

        ProcessPVPVictory();
        if (null != BattleCamera.share)
        {
            BattleCamera.share.ToStateVictory(null);
        }
        // Half-speed time scale while the defeat effect plays. WaitForSeconds uses scaled time, so
        // the 1.5 s wait in CreateUI lasts about 3 real seconds before CreateUI sets timeScale
        // back to 1.
        Time.timeScale = 0.5f;
    }

    /// <summary>
    /// Keeps the camera and battle manager ticking while this state is active, so the battlefield
    /// keeps animating behind the defeat effect.
    /// </summary>
    public override void OnUpdate()
    {
        if (null != BattleCamera.share)
        {
            BattleCamera.share.OnUpdate();
        }
        if (null != BattleManager.share)
        {
            BattleManager.share.OnUpdate();
        }
    }

    /// <summary>
    /// Sends one loss report per battle type. Mine battles and the default branch start CreateUI
    /// before sending. UnionWar, NewUnionWar, realtime, Crusade, ScoreRing, WorldBoss and
    /// UnionRobStar start it only inside the response callback, so their screens appear only after
    /// a reply arrives.
    /// </summary>
    protected void ProcessPVPVictory()
    {
        Logger.Out(GetType(), LogLevel.DEBUG, "ProcessPVPVictory", null);
        switch (BattleStatus.battleType)
        {
            // sociaty
            case BattleType.UnionWar:
                {
                    // UnionWar shows its effect here because the UnionWar branch of CreateUI adds
                    // none.
                    GenericHelper.CreateUIEffects("uistatus_zdsb",3);
                    Card2pb.SociatyBattleRequest request = new Card2pb.SociatyBattleRequest();
                    // is_win 0 reports the loss; enemy_id comes from the union war enemy stored in
                    // GameRuntimeData.
                    request.is_win = 0;
                    request.enemy_id = GameRuntimeData.Unionwarenemyid;
                    request.is_vs_user = 1;

                    GameRuntimeData.isshowenemylist = true;

                    // The callback stores the reply so InitBattleFailScene can show morale and
                    // construct. It then starts the UI and sets NewUnionWarHelper.IsRetreat.
                    WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.SociatyBattleRequest, Card2pb.SociatyBattleResponse>(WWWURL.SociatyBattleFakeBattle, request, (response) =>
                        {
                            mSociatyBattleResponse = response;
                            StartCoroutine(CreateUI());
							NewUnionWarHelper.IsRetreat = true;
                        });
                }
                break;
            case BattleType.NewUnionWar:
                {
                    // NewUnionWar falls into the last branch of CreateUI, which adds the
                    // "uistatus_lose" effect too, so this battle type shows two effects.
                    GenericHelper.CreateUIEffects("uistatus_zdsb", 3);
                    Card2pb.newBattleRequest request = new Card2pb.newBattleRequest();
                    request.is_win = 0;
                    request.is_vs_user = 1;
                    request.enemy_id = GameRuntimeData.Unionwarenemyid;
                    // Stamps the request with the server time cached in userinfo.
                    request.time = GameRuntimeData.userinfo.now_server_time;


                    GameRuntimeData.isshowenemylist = true;

                    // Copies every hero card from NewUnionWarBattleDataHelper.Heroes into the
                    // request's player list.
                    foreach (Card2pb.ChallengeCard card in NewUnionWarBattleDataHelper.Heroes)
                    {
                        request.player.Add(card);
                    }

                    WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.newBattleRequest, Card2pb.newBattleResponse>(WWWURL.newBattle, request, (response) =>
                        {
                            // Creates the SociatyBattleResponse holder on first use and copies
                            // only construct and morale from the new-battle reply.
                            if (mSociatyBattleResponse == null)
                            {
                                mSociatyBattleResponse = new Card2pb.SociatyBattleResponse();
                            }
                            mSociatyBattleResponse.construct = response.construct;
                            mSociatyBattleResponse.morale = response.morale;
                            StartCoroutine(CreateUI());
                        }, false);
                }
                break;
            // realtimepvp
            case BattleType.RealTime1v1:
            case BattleType.RealTime3v3:
            case BattleType.RealTime3v3_Strength:
                {
					// Only request here with no body. The chestNumResponse type selects the
					// RealTimePVPRequestCallback overload that stores the reply in
					// BattleStatus.RealTimeResponse.
					WWWRequestHelper.SendRequest2<Card2pb.chestNumResponse>(WWWURL.chestNum, RealTimePVPRequestCallback);
                }
                break;
            // crusade
            case BattleType.Crusade:
                {
                    // create request
                    Card2pb.ChallengeResultRequest request = new Card2pb.ChallengeResultRequest();
                    // Sends back the crusade enemy list with type 0 and the difficulty index as
                    // rank; CrusadeCallback ignores the reply and only starts the UI.
                    request.cards = CrusadeDataHelper.CrusadeEnemies;
                    string cardsJson = LitJson.JsonMapper.ToJson(request.cards);
                    request.type = 0;
                    request.rank = BattleStatus.CrusadeDifficultyIndex;
                    
                    // request
                    WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.ChallengeResultRequest, Card2pb.PublicResponse>(WWWURL.challengeResult, request, CrusadeCallback);
                }
                break;
            // arena score
            case BattleType.ScoreRing:
                {
                    // create request
                    Card2pb.ScorePvpBattleRequest request = new Card2pb.ScorePvpBattleRequest();
                    // Enemy id and area come from BattleStatus.ScoreRingEnemy, which OnButNext
                    // later clears.
                    request.enemyid = BattleStatus.ScoreRingEnemy.id;
                    request.area = BattleStatus.ScoreRingEnemy.area;
                    request.battle_type = BattleStatus.ScoreRingAttackType;
                    request.victory = 2;

                    // request
                    WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.ScorePvpBattleRequest, Card2pb.ScorePvpBattleResponse>(WWWURL.scorePvpBattle, request, ScoreRingCallback, "1");
                }
                break;
			case BattleType.WorldBoss:
                {
                    // create request
                    Card2pb.WorldBossBattleRequest request = new Card2pb.WorldBossBattleRequest();
                    // Reports the damage dealt and the id of the boss's owner, which OnButNext
                    // compares with the player's id to decide on the share dialog.
                    request.attack = StateWorldBossMainPanel.BossDamage;
                    request.player_id = StateWorldBossMainPanel.WorldBossInfoCurrentBoss.user_id;
                    request.type = BattleStatus.WorldBossAttackType;

                    // request
                    WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.WorldBossBattleRequest, Card2pb.WorldBossBattleResponse>(WWWURL.WorldBossBattle, request, WorldBossCallback, "1");
                }
			    break;   
            case BattleType.Mine1:
            case BattleType.Mine2:
            case BattleType.Mine3:
                {
                    // Mine battles build the UI first and send the occupy request with a null
                    // callback, so the mine screen never waits on the server.
                    StartCoroutine(CreateUI());

                    Card2pb.OccupyMineRequest request = new Card2pb.OccupyMineRequest();
                    request.id = MineInfoPanel.mineId;
                    request.enemy_id = MineInfoPanel.enemyId;
                    request.line_id = MineInfoPanel.lineId;
                    request.victory = 0;

                    WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.OccupyMineRequest, Card2pb.OccupyMineResponse>(WWWURL.occupyMine, request, null, false);
                }
                break;
            case BattleType.UnionRobStar:
                {
                    // create request
                    Card2pb.RobPvpBattleRequest request = new Card2pb.RobPvpBattleRequest();
                    // The rob-star enemy id is cast to int for the request field.
                    request.player_id = (int)GameRuntimeData.RobStarEnemyId;
                    request.victory = 0;

                    // request
                    WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.RobPvpBattleRequest, Card2pb.RobPvpBattleResponse>(
						WWWURL.game_url + "SociatyRobStar/robPvpBattle", request, RobStarCallback, "1");
                }
                break;
            default:
                {
                    // All remaining types start the UI at once; their settlement requests have
                    // empty callbacks, so replies are not used.
                    StartCoroutine(CreateUI());

                    if (BattleStatus.battleType == BattleType.Arena)
                    {
                        Card2pb.PvpRequest request = new Card2pb.PvpRequest();
                        request.player_id = GameRuntimeData.currentPVP;
                        request.victory = false;
                        request.area = GameRuntimeData.peakarenaarea;
                        // Records the arena rank before settlement changes it.
                        prevArenaRank = GameRuntimeData.userinfo.arena_rank;
                        // IsTopArena chooses the peak-arena settlement URL and reply type instead
                        // of the normal arena one.
                        if (!GameRuntimeData.IsTopArena)
                        {
                            WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.PvpRequest, Card2pb.PublicResponse>(WWWURL.pvpSettlement, request, (r) => { }, "0");
                        }
                        else
                        {
                            WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.PvpRequest, Card2pb.WorshipForPeakArenaResponse>(WWWURL.peakArenaSettlement, request, (r) => { }, "0");
                        }

                    }
                    else if (BattleStatus.battleType == BattleType.RewardMission)
                    {
                        // create request
                        Card2pb.StoryCleanRequest request = new Card2pb.StoryCleanRequest();
                        // Reward missions report the loss through the bounty-task endpoint with
                        // count 0 and the reward mission id.
                        request.count = 0;
                        request.story_id = GameRuntimeData.currentMissionRewardId;

                        // request
                        WWWRequest www = WWWRequestHelper.SendRequest2<Card2pb.StoryCleanRequest, Card2pb.StoryCleanResponse>(WWWURL.crossBountyTask, request, (response) => { }, false);
                    }
                    else
                    {
                        // DreamBoss remembers the stage it was fighting in
                        // BossDreamCurrentStoryStageid before the loss report is sent.
                        if (BattleStatus.battleType == BattleType.DreamBoss)
                        {
                            GameRuntimeData.BossDreamCurrentStoryStageid = GameRuntimeData.currentStage;
                        }
                        // create request
                        Card2pb.CrossStoryLoseRequest request = new Card2pb.CrossStoryLoseRequest();
                        request.story_id = GameRuntimeData.currentStage;

                        // request
                        WWWRequest www = WWWRequestHelper.SendSecurityRequest<Card2pb.CrossStoryLoseRequest, Card2pb.PublicResponse>(WWWURL.crossLose, request, (r) => { }, "0");
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Overload for a peak-arena reply; it only starts the UI.
    /// </summary>
    private void RealTimePVPRequestCallback(Card2pb.WorshipForPeakArenaResponse r)
    {
        StartCoroutine(CreateUI());
    }
	
	/// <summary>
	/// Overload bound by the realtime chestNum request; the stored reply drives the score change
	/// and rewards in InitBattleFailScene.
	/// </summary>
	void RealTimePVPRequestCallback(Card2pb.chestNumResponse r)
	{
		BattleStatus.RealTimeResponse = r;
		StartCoroutine(CreateUI());
	}
	
    /// <summary>
    /// The crusade reply is not read; it only signals that the UI can be built.
    /// </summary>
    private void CrusadeCallback(Card2pb.PublicResponse r)
    {
        StartCoroutine(CreateUI());
    }

    /// <summary>
    /// Stores the rob-star reply before CreateUI, because the UnionRobStar branch reads addStarNum
    /// and reward from BattleStatus.RobPvpBattleResponse.
    /// </summary>
    private void RobStarCallback(Card2pb.RobPvpBattleResponse r)
    {
        BattleStatus.RobPvpBattleResponse = r;
        StartCoroutine(CreateUI());
    }

    /// <summary>
    /// Stores the score-ring reply so InitBattleFailScene can read add_score for the score change
    /// and tier check.
    /// </summary>
    private void ScoreRingCallback(Card2pb.ScorePvpBattleResponse r)
    {
        BattleStatus.scorePvpResponse = r;
        StartCoroutine(CreateUI());
    }

    /// <summary>
    /// Stores the world boss reply so InitBattleFailScene can work out the score before the hit.
    /// </summary>
    private void WorldBossCallback(Card2pb.WorldBossBattleResponse r)
    {
        BattleStatus.worldBossResponse = r;
        StartCoroutine(CreateUI());
    }

    /// <summary>
    /// Continue-button handler. It routes by battle type: analysis screens for PVP-like types,
    /// realtime analysis for 3v3, and QuitBattle with a target scene for the rest.
    /// </summary>
    public void OnButNext(GameObject go)
    {
        if (m_isclickNext) return;

        if (BattleStatus.battleType == BattleType.Arena || BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.Friend || BattleStatus.battleType == BattleType.Mine1 || BattleStatus.battleType == BattleType.Mine2 || BattleStatus.battleType == BattleType.Mine3 || BattleStatus.battleType == BattleType.UnionRobStar)
        {
            // RealTime3v3 types go to realtime analysis without setting isFail; only this group
            // sets it.
            isFail = true;
            StateBattleManager.share.ToBattleAnalyzing();
        }
        else if (BattleStatus.battleType == BattleType.RealTime3v3 ||
               BattleStatus.battleType == BattleType.RealTime3v3_Strength)
        {
            StateBattleManager.share.ToRealTimeAnalyzing();
        }
        else if (BattleStatus.battleType == BattleType.ScoreRing)
        {
            // Clears the score-ring opponent before leaving, so the next score-ring battle needs a
            // new one.
            BattleStatus.ScoreRingEnemy = null;
            StateBattleManager.share.ToBattleAnalyzing();
        }
        else if (BattleStatus.battleType == BattleType.Crusade)
        {
            if (null != StateCrusade.share)
            {
                // Restores the crusade screen's difficulty by casting the stored index to
                // StateCrusade.DifficultyType, when that screen exists.
                StateCrusade.share.SetDifficultyType((StateCrusade.DifficultyType)BattleStatus.CrusadeDifficultyIndex);
            }
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
        }
        else if (BattleStatus.battleType == BattleType.WorldBoss)
        {
            // When the current boss belongs to the player and is_share is 0, a dialog opens.
            // Cancel leads to cancelworldBoss and confirm to ShareToFriend, and both of them quit
            // the battle.
            if (StateWorldBossMainPanel.WorldBossInfoCurrentBoss.user_id == GameRuntimeData.userinfo.id && StateWorldBossMainPanel.WorldBossInfoCurrentBoss.is_share == 0)
            {
                MessageBoxMgr.instance.PopDialog(string.Empty, MLString.TextHeroVeryLiHI, MLString.Text_QuXiao, MLString.Text_QueDing, cancelworldBoss, ShareToFriend);
            }
            else
            {
                StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
            }
        }
        else if (BattleStatus.battleType == BattleType.RewardMission)
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.RewardMission);
        }
        else
        {
            StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
        }
		// Set after every branch, including the dialog branch, so taps during the dialog do
		// nothing.
		m_isclickNext = true;
    }

    /// <summary>
    /// Cancel path of the world boss share dialog; it quits without sending the share request.
    /// </summary>
    private void cancelworldBoss()
    {
        StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene);
    }

    #region ==UI==
    /// <summary>
    /// Coroutine that plays the defeat effect, waits, then builds the screen. It is started once
    /// per battle from ProcessPVPVictory or one of its callbacks.
    /// </summary>
    IEnumerator CreateUI()
    {
		// PVP-like types, union boss, mine and rob-star battles use "uistatus_zdsb". UnionWar gets
		// none here because ProcessPVPVictory already created it. Every other type gets
		// "uistatus_lose".
		if ( BattleStatus.battleType == BattleType.Arena || BattleStatus.battleType == BattleType.RealTime1v1 || BattleStatus.battleType == BattleType.RealTime3v3
       	|| BattleStatus.battleType == BattleType.RealTime3v3_Strength
       	|| BattleStatus.battleType == BattleType.ScoreRing || BattleStatus.battleType == BattleType.UnionBoss
       	|| BattleStatus.battleType == BattleType.Mine1 || BattleStatus.battleType == BattleType.Mine2
		|| BattleStatus.battleType == BattleType.Mine3 || BattleStatus.battleType == BattleType.UnionRobStar )
		{
			GenericHelper.CreateUIEffects("uistatus_zdsb",3);
		}
		else if (BattleStatus.battleType == BattleType.UnionWar)
		{
			// nothing
		}
		else
		{
			GenericHelper.CreateUIEffects("uistatus_lose",3);
		}

        // Scaled-time wait; at the 0.5 time scale set in OnEnter it lasts about 3 real seconds.
        yield return new WaitForSeconds(1.5f);

		Time.timeScale = 1;

        // Marks the player's battle state finished only after the delay, so the battle keeps
        // animating during the effect.
        BattleManager.share.SetPlayerStateFinish();

        GameObject prefab = ResManager.LoadNGUIRes("battle_fail");
        // mUIRoot is the instantiated prefab under the 2D NGUI root; GotoBattle later registers it
        // with WWWCleaner.
        mUIRoot = NGUITools.AddChild(StateManager.share.ngui_2d_root, prefab);
        ui = mUIRoot.GetComponent<battle_fail>();

        // Must run after ui is assigned, because every branch of InitBattleFailScene dereferences
        // it.
        InitBattleFailScene(mUIRoot);

    }

    private int GetScoreLevel(int score)
    {
        int level = 0;

        return level;
    }

	/// <summary>
	/// Shows one of five panels (main, matchwinfail, unionwarfail, robstarfail, realtimefail) by
	/// battle type. Realtime with no reply and rob-star with no rewards hide all five. A trailing
	/// switch sets the fight-again mask, and the continue and fight-again handlers are registered
	/// last.
	/// </summary>
	private void InitBattleFailScene(GameObject go)
	{
		// Hides the equip button and both lock sprites first; the backUnlock check in the main
		// panel branch is the only place that shows the locks again.
		this.ui.btn_equip.gameObject.SetActive(false);
		this.ui.sprite_lock_hero.gameObject.SetActive(false);
		this.ui.sprite_lock_drawcard.gameObject.SetActive(false);

		if (BattleStatus.battleType == BattleType.UnionWar)
		{
			ui.pgo_main_panel.SetActive (false);
            ui.widget_matchwinfail_1.SetActive(false);
			ui.widget_unionwarfail_1.SetActive(true);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive(false);

			var unionWarWidget = ui.widget_unionwarfail_1.GetComponent<unionwarfail>();

            // Labels are filled only when the reply exists and error is 1; otherwise they keep
            // their prefab text.
            if (mSociatyBattleResponse != null && mSociatyBattleResponse.error == 1)
            {
                unionWarWidget.label_title_1.text = MLString.HuoDeShiQi;
                unionWarWidget.label_1a.text = mSociatyBattleResponse.morale.ToString();
                unionWarWidget.label_title_2.text = MLString.HuoDeGongHuiGongXian;
                unionWarWidget.label_2a.text = mSociatyBattleResponse.construct.ToString();
            }

            // Masks fight-again for union war; the trailing switch masks it again for this type.
            ui.sprite_mask_fightagain.gameObject.SetActive(true);
		}
		else if (BattleStatus.battleType == BattleType.RealTime1v1 ||
            BattleStatus.battleType == BattleType.RealTime3v3 ||
            BattleStatus.battleType == BattleType.RealTime3v3_Strength)
		{
			ui.pgo_main_panel.SetActive (false);
            ui.widget_matchwinfail_1.SetActive(false);
			ui.widget_unionwarfail_1.SetActive(false);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive (true);
			ui_real = ui.widget_realtimefail_1.GetComponent<realtimefail>();

			// The score labels, rank popup and drop area stay hidden unless a realtime reply
			// exists.
			var dropitem = ui_real.pgo_dropitem;
            ui_real.label_real_change.gameObject.SetActive(false);
			ui_real.label_real_score.gameObject.SetActive(false);
			ui_real.pgo_degree_change.gameObject.SetActive(false);
			dropitem.SetActive(false);
			
			// Five fixed reward slots named item0 to item4; every slot is hidden before any reward
			// is placed.
			var item0 = GenericHelper.FindChildByName(dropitem, "item0", true);
			var item1 = GenericHelper.FindChildByName(dropitem, "item1", true);
			var item2 = GenericHelper.FindChildByName(dropitem, "item2", true);
			var item3 = GenericHelper.FindChildByName(dropitem, "item3", true);
			var item4 = GenericHelper.FindChildByName(dropitem, "item4", true);

			item0.SetActive (false);
			item1.SetActive (false);
			item2.SetActive (false);
			item3.SetActive (false);
			item4.SetActive (false);
			
			if (BattleStatus.RealTimeResponse != null)
			{
			// NGUI color markup paints only the arrow red, and the number is shown as an absolute
			// value. For example, add_score -25 gives "[FF0000]↓[-] 25", which displays as a red
			// arrow and 25.
			ui_real.label_real_change.text = string.Format("[FF0000]↓[-] {0}",Mathf.Abs(BattleStatus.RealTimeResponse.add_score));
			ui_real.label_real_score.text = string.Format(MLString.RealTime_OverScore, GameRuntimeData.userinfo.pvp_integral);
			ui_real.label_real_score.gameObject.SetActive(true);
			ui_real.label_real_change.gameObject.SetActive(true);
			// Opens the degree-change popup under the top panel with the signed add_score.
			StateRealDegreeChange.Create(StateMainMenu.share,StateManager.share.ngui_top_panel).InitUI(BattleStatus.RealTimeResponse.add_score);
			}
			
		    item0 = GenericHelper.FindChildByName(dropitem, "item0", true);
			item1 = GenericHelper.FindChildByName(dropitem, "item1", true);
			item2 = GenericHelper.FindChildByName(dropitem, "item2", true);
			item3 = GenericHelper.FindChildByName(dropitem, "item3", true);
			item4 = GenericHelper.FindChildByName(dropitem, "item4", true);
			
			item0.SetActive (false);
			item1.SetActive (false);
			item2.SetActive (false);
			item3.SetActive (false);
			item4.SetActive (false);
	
			// A missing reply gives a null list, so no rewards are placed.
			List<RewardInfo> rewardList = BattleStatus.RealTimeResponse != null ? RewardInfo.Convert(BattleStatus.RealTimeResponse.victory_reward) : null;
		
			if (BattleStatus.RealTimeResponse != null)
			{
				if (rewardList != null && rewardList.Count > 0  )
				{
					for (int i = 0; i < rewardList.Count; i++)
					{
						GameObject itemgo = null;
						// Only the first five rewards get a slot; from index 5 on they are skipped
						// by continue.
						if (i > 4)
						{
							continue;
						}
						switch (i)
						{
							case 0:
								itemgo = item0;
								break;
							case 1:
								itemgo = item1;
								break;
							case 2:
								itemgo = item2;
								break;
							case 3:
								itemgo = item3;
								break;
							case 4:
								itemgo = item4;
								break;

						}
						// Each slot shows the rim sprite on its own UISprite if it has one. It
						// then shows a texture or a sprite, depending on ImageIsTexture, and the
						// amount label only for positive counts.
						itemgo.SetActive(true);

						RewardInfo info = rewardList[i];

						UISprite CardNameKuang = itemgo.GetComponent<UISprite>();
						if (null != CardNameKuang)
						{
							CardNameKuang.spriteName = info.RimName;
						}

						if (info.ImageIsTexture)
						{
							UITexture CardImage = GenericHelper.FindChildWidgetByName<UITexture>(itemgo, "Texture_image");
							CardImage.gameObject.SetActive(true);
							CardImage.mainTexture = ResManager.LoadTexture(info.ImageName);
						}
						else
						{
							UISprite CardImage = GenericHelper.FindChildWidgetByName<UISprite>(itemgo, "sprite_image");
							CardImage.gameObject.SetActive(true);
							CardImage.spriteName = info.ImageName;
						}

						if (info.ObjectNum > 0)
						{
							UILabel NumText = GenericHelper.FindChildWidgetByName<UILabel>(itemgo, "amount");
							NumText.gameObject.SetActive(true);
							NumText.text = info.ObjectNum.ToString();
						}
					}
					// The drop area is shown only when at least one reward was placed.
					dropitem.SetActive(true);
				}
			}
			else
			{
				// With no realtime reply all five panels are hidden, so only the buttons set up
				// below remain.
				ui.pgo_main_panel.SetActive(false);
				ui.widget_unionwarfail_1.SetActive(false);
				ui.widget_matchwinfail_1.SetActive(false);
				ui.widget_robstarfail_1.SetActive(false);
				ui.widget_realtimefail_1.SetActive(false);
			}

		}
        else if (BattleStatus.battleType == BattleType.ScoreRing)
        {
			// Score-ring loss uses the matchwinfail panel. label_1a shows the day score and
			// label_1b the change from this battle.
			this.ui.pgo_main_panel.SetActive(false);
            ui.widget_matchwinfail_1.SetActive(true);
			ui.widget_unionwarfail_1.SetActive(false);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive(false);

			matchwinfail matchWidget = ui.widget_matchwinfail_1.GetComponent<matchwinfail>();

			matchWidget.label_title_1.text = MLString.Score;

			int dayScore = GameRuntimeData.GameUserInfo.userInfo.scorepvp_day_integral;

			matchWidget.label_1a.text = dayScore.ToString();
			if (BattleStatus.scorePvpResponse.add_score > 0)
			{
				// "↑" goes before positive changes. A negative change keeps its minus sign after
				// "↓", so add_score -12 shows "↓-12".
				matchWidget.label_1b.text = "↑" + BattleStatus.scorePvpResponse.add_score.ToString();
				// Only for the fenvevia third party: a score-level rise triggers a share event.
				if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
				{
					int curLevel = GetScoreLevel(GameRuntimeData.userinfo.pvp_integral);
					int preLevel = GetScoreLevel(StateArenaMatching.pre_pvp_integral);
					if (curLevel > preLevel)
					{
						SocialNetworkHelper.FB_EventShare(3, null, string.Empty);
					}
				}
			}
			else if (BattleStatus.scorePvpResponse.add_score < 0)
			{
				matchWidget.label_1b.text = "↓" + BattleStatus.scorePvpResponse.add_score.ToString();
			}
			else
			{
				matchWidget.label_1b.text = BattleStatus.scorePvpResponse.add_score.ToString();
			}

			GameObject dropitem = matchWidget.pgo_dropitem;

			UILabel needtimes = matchWidget.label_needtimes;

			UILabel curtimes = matchWidget.label_curtimes;

			Card2pb.RewardPvpScoreArena[] rewardRangeList;

			// Reward tiers come from table type 3 for group 1 and type 4 for group 2; any other
			// group gets an empty array, so no tier matches.
			if (GameRuntimeData.userinfo.scorepvp_group == 1)
			{
				rewardRangeList = GameInfoDatabase.FindRewardPvpScoresByType(3);
			}
			else if (GameRuntimeData.userinfo.scorepvp_group == 2)
			{
				rewardRangeList = GameInfoDatabase.FindRewardPvpScoresByType(4);
			}
			else { rewardRangeList = new Card2pb.RewardPvpScoreArena[0]; }

			bool rewardShown = false;
			for (int i = 0; i < rewardRangeList.Length; i++)
			{
				Card2pb.RewardPvpScoreArena range = rewardRangeList[i];
				// A tier counts when the week score before the battle (week score minus add_score)
				// was below dan and the current week score reaches it. Example: dan 1000, week
				// 1010 and add 20 give 990 < 1000 ≤ 1010, so tier 1000 is shown. When add_score is
				// 0 or less, the earlier score is at least the current one, so no tier can match.
				if (GameRuntimeData.userinfo.scorepvp_week_integral - BattleStatus.scorePvpResponse.add_score < range.dan &&
					GameRuntimeData.userinfo.scorepvp_week_integral >= range.dan)
				{
					curtimes.gameObject.SetActive(true);

					dropitem.SetActive(true);

					needtimes.gameObject.SetActive(false);

					curtimes.text = string.Format(MLString.scoreringcurtime, range.dan);

					// Rewards of the crossed tier fill at most five slots, in the same way as the
					// realtime branch.
					List<Card2pb.RandRewardDetail> rewardlist = GameInfoDatabase.FindReward(range.reward_id);

					GameObject item0 = GenericHelper.FindChildByName(dropitem, "item0");
					GameObject item1 = GenericHelper.FindChildByName(dropitem, "item1");
					GameObject item2 = GenericHelper.FindChildByName(dropitem, "item2");
					GameObject item3 = GenericHelper.FindChildByName(dropitem, "item3");
					GameObject item4 = GenericHelper.FindChildByName(dropitem, "item4");

					item0.SetActive (false);
					item1.SetActive (false);
					item2.SetActive (false);
					item3.SetActive (false);
					item4.SetActive (false);

					for (int j = 0; j < rewardlist.Count; j++)
					{
						GameObject itemgo = null;
						if (j > 4)
						{
							continue;
						}
						switch (j)
						{
							case 0:
								itemgo = item0;
								break;
							case 1:
								itemgo = item1;
								break;
							case 2:
								itemgo = item2;
								break;
							case 3:
								itemgo = item3;
								break;
							case 4:
								itemgo = item4;
								break;
						}

						itemgo.SetActive(true);

						RewardInfo info = new RewardInfo(rewardlist[j]);

						UISprite CardNameKuang = itemgo.GetComponent<UISprite>();
						if (null != CardNameKuang)
						{
							CardNameKuang.spriteName = info.RimName;
						}

						if (info.ImageIsTexture)
						{
							UITexture CardImage = GenericHelper.FindChildWidgetByName<UITexture>(itemgo, "Texture_image");
							CardImage.gameObject.SetActive(true);
							CardImage.mainTexture = ResManager.LoadTexture(info.ImageName);
						}
						else
						{
							UISprite CardImage = GenericHelper.FindChildWidgetByName<UISprite>(itemgo, "sprite_image");
							CardImage.gameObject.SetActive(true);
							CardImage.spriteName = info.ImageName;
							// Unlike the other branches, the score-ring sprite image is resized to
							// its pixel-perfect size.
							CardImage.MakePixelPerfect();
						}

						if (info.ObjectNum > 0)
						{
							UILabel NumText = GenericHelper.FindChildWidgetByName<UILabel>(itemgo, "amount");
							NumText.gameObject.SetActive(true);
							NumText.text = info.ObjectNum.ToString();
						}
					}

					// Stops at the first crossed tier in table order.
					rewardShown = true;
					break;
				}
			}

			// With no crossed tier, needScore is the gap to the first entry in table order whose
			// dan is at or above the week score. Example: tiers 500 and 1000 with week 730 give
			// 270. -1 means no tier is left, and the finish text is shown.
			if (!rewardShown)
			{
				int needScore = -1;
				for (int i = 0; i < rewardRangeList.Length; i++)
				{
					Card2pb.RewardPvpScoreArena range = rewardRangeList[i];
					if (range.dan >= GameRuntimeData.userinfo.scorepvp_week_integral)
					{
						needScore = range.dan - GameRuntimeData.userinfo.scorepvp_week_integral;
						break;
					}
				}

				if (needScore < 0)
				{
					curtimes.gameObject.SetActive(false);
					dropitem.SetActive(false);
					needtimes.gameObject.SetActive(true);
					needtimes.text = MLString.scoreringfinishtime;
				}
				else
				{
					curtimes.gameObject.SetActive(false);
					dropitem.SetActive(false);
					needtimes.gameObject.SetActive(true);
					needtimes.text = string.Format(MLString.scoreringneedtime, needScore);
				}
			}
        }

		else if (BattleStatus.battleType == BattleType.WorldBoss)
        {

			
		    // World boss loss reuses the matchwinfail panel. The arrows follow the same rule as
		    // score-ring, so a negative add_score keeps its minus sign.
		    ui.pgo_main_panel.SetActive(false);
            ui.widget_matchwinfail_1.SetActive(true);
			ui.widget_unionwarfail_1.SetActive(false);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive(false);
			
			matchwinfail matchWidget = ui.widget_matchwinfail_1.GetComponent<matchwinfail>();	
			
			matchWidget.label_title_1.text = MLString.Score;
			
			int score = GameRuntimeData.GameUserInfo.userInfo.worldboss_score;
			
			matchWidget.label_1a.text = score.ToString();
			if (BattleStatus.worldBossResponse.add_score > 0 ) 
			{
				matchWidget.label_1b.text = "↑"+ BattleStatus.worldBossResponse.add_score.ToString();
			}
			else if (BattleStatus.worldBossResponse.add_score < 0 )
			{
				matchWidget.label_1b.text = "↓"+ BattleStatus.worldBossResponse.add_score.ToString();
			}
			else
			{
				matchWidget.label_1b.text = BattleStatus.worldBossResponse.add_score.ToString();
			}
			
			GameObject dropitem = matchWidget.pgo_dropitem;
			
			UILabel needtimes = matchWidget.label_needtimes;
			
			UILabel curtimes = matchWidget.label_curtimes;
			
			needtimes.gameObject.SetActive(false);
			
			curtimes.gameObject.SetActive(false);
			
            needtimes.gameObject.SetActive(false);
			
			GameObject item0 = GenericHelper.FindChildByName(dropitem, "item0");
			GameObject item1 = GenericHelper.FindChildByName(dropitem, "item1");
			GameObject item2 = GenericHelper.FindChildByName(dropitem, "item2");
			GameObject item3 = GenericHelper.FindChildByName(dropitem, "item3");
			GameObject item4 = GenericHelper.FindChildByName(dropitem, "item4");
			

			item0.SetActive (false);
			item1.SetActive (false);
			item2.SetActive (false);
			item3.SetActive (false);
			item4.SetActive (false);
						
			Card2pb.RewardPvpScoreArena[] rewardrnagelist;
			
			// The same reward tables are used, chosen by worldboss_group: 1 gives type 3, 2 gives
			// type 4, anything else gives none.
			if ( GameRuntimeData.userinfo.worldboss_group == 1 )
			{
				rewardrnagelist = GameInfoDatabase.FindRewardPvpScoresByType(3);			
			}
			else if ( GameRuntimeData.userinfo.worldboss_group == 2 )
			{
				rewardrnagelist = GameInfoDatabase.FindRewardPvpScoresByType(4);
			}
			else{rewardrnagelist = new Card2pb.RewardPvpScoreArena[0];}
			
			// Takes the first tier whose dan is above the score before the hit. Example: tiers
			// 100, 300 and 600 with score 280 after adding 30 give a pre-hit score of 250, so the
			// 300 tier is chosen. Because 280 < 300 and it is not the last tier, it shows the 300
			// rewards with 20 points remaining.
			for ( int i = 0; i < rewardrnagelist.Length; i++ )
			{
				//世界boss积分奖励需求变更 需要展示当前档次的奖励
				//现在的解决方案是 如果受击之前的积分在当前档次以下 即认为未开启过当前档次宝箱
				//反正无法判断是否拿过奖励 如果没有开启过猜测客户端也不知道这个奖励的内容 如果开启过 不知道是否拿过
				if ( GameRuntimeData.userinfo.worldboss_score - BattleStatus.worldBossResponse.add_score < rewardrnagelist[i].dan)
				{
					List<Card2pb.RandRewardDetail> rewardlist = new List<Card2pb.RandRewardDetail>();
					
					//如果分数 大于等于当前档次 则奖励为当前档次
					if ( GameRuntimeData.userinfo.worldboss_score >= rewardrnagelist[i].dan)
					{
						rewardlist = GameInfoDatabase.FindReward(rewardrnagelist[i].reward_id);
						curtimes.text = string.Format(MLString.scoreringcurtime, rewardrnagelist[i].dan);
					}
					//如果分数未达到当前档次 除非是最后一档
					else
					{
						if ( i < rewardrnagelist.Length - 1 )
						{
							rewardlist = GameInfoDatabase.FindReward(rewardrnagelist[i].reward_id); 
							curtimes.text = string.Format( MLString.TextZaiHuoDe, (rewardrnagelist[i].dan - GameRuntimeData.userinfo.worldboss_score) );
						}
						else
						{
							// When the chosen tier is the last one and not yet reached, the text
							// is empty and rewardlist stays empty, so all slots stay hidden even
							// though the drop area is shown.
							curtimes.text = string.Empty;
						}
					}

					// Runs only for a chosen tier. When no tier is above the pre-hit score, both
					// labels stay hidden and the drop area is not changed.
					curtimes.gameObject.SetActive(true);

					dropitem.SetActive(true);
				
					needtimes.gameObject.SetActive(false);
					
					item0 = GenericHelper.FindChildByName(dropitem, "item0", true);
					item1 = GenericHelper.FindChildByName(dropitem, "item1", true);
					item2 = GenericHelper.FindChildByName(dropitem, "item2", true);
					item3 = GenericHelper.FindChildByName(dropitem, "item3", true);
					item4 = GenericHelper.FindChildByName(dropitem, "item4", true);
					

					item0.SetActive (false);
					item1.SetActive (false);
					item2.SetActive (false);
					item3.SetActive (false);
					item4.SetActive (false);
					
					
					
					for (int j = 0; j < rewardlist.Count; j++)
					{
						GameObject itemgo = null;
						if (j > 4)
						{
							continue;
						}
						switch (j)
						{
							case 0:
								itemgo = item0;
								break;
							case 1:
								itemgo = item1;
								break;
							case 2:
								itemgo = item2;
								break;
							case 3:
								itemgo = item3;
								break;
							case 4:
								itemgo = item4;
								break;
						}
						
						itemgo.SetActive(true);
						
						RewardInfo info = new RewardInfo(rewardlist[j]);
						
						UISprite CardNameKuang = itemgo.GetComponent<UISprite>();
						if (null != CardNameKuang)
						{
							CardNameKuang.spriteName = info.RimName;
						}
						
						if (info.ImageIsTexture)
						{
							UITexture CardImage = GenericHelper.FindChildWidgetByName<UITexture>(itemgo, "Texture_image");
							CardImage.gameObject.SetActive(true);
							CardImage.mainTexture = ResManager.LoadTexture(info.ImageName);
						}
						else
						{
							UISprite CardImage = GenericHelper.FindChildWidgetByName<UISprite>(itemgo, "sprite_image");
							CardImage.gameObject.SetActive(true);
							CardImage.spriteName = info.ImageName;
						}
						
						if (info.ObjectNum > 0)
						{
							UILabel NumText = GenericHelper.FindChildWidgetByName<UILabel>(itemgo, "amount");
							NumText.gameObject.SetActive(true);
							NumText.text = info.ObjectNum.ToString();
						}
					}
				
					// Only the first qualifying tier is shown.
					break;
				}
			}			
        }		
		else if (BattleStatus.battleType == BattleType.Mine1 || BattleStatus.battleType == BattleType.Mine2 ||
		        BattleStatus.battleType == BattleType.Mine3)
		{
			// Mine losses hide all five panels; only the buttons and the mask from the trailing
			// switch apply.
			this.ui.pgo_main_panel.SetActive(false);
			ui.widget_unionwarfail_1.SetActive(false);
            ui.widget_matchwinfail_1.SetActive(false);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive(false);
		}
        else if (BattleStatus.battleType == BattleType.UnionRobStar)
        {
            // Rob-star loss shows the robstarfail panel; it reads
            // BattleStatus.RobPvpBattleResponse, which RobStarCallback stores before CreateUI
            // starts.
            ui.pgo_main_panel.SetActive(false);
            ui.widget_matchwinfail_1.SetActive(false);
            ui.widget_unionwarfail_1.SetActive(false);
            ui.widget_robstarfail_1.SetActive(true);
            ui.widget_realtimefail_1.SetActive(false);

            var articleWidget = ui.widget_robstarfail_1.GetComponent<robstarfail>();

            var dropItem = articleWidget.pgo_dropitem;

            articleWidget.label_curtimes.gameObject.SetActive(false);

            var item0 = GenericHelper.FindChildByName(dropItem, "item0");
            var item1 = GenericHelper.FindChildByName(dropItem, "item1");
            var item2 = GenericHelper.FindChildByName(dropItem, "item2");
            var item3 = GenericHelper.FindChildByName(dropItem, "item3");
            var item4 = GenericHelper.FindChildByName(dropItem, "item4");

            item0.SetActive(false);
            item1.SetActive(false);
            item2.SetActive(false);
            item3.SetActive(false);
            item4.SetActive(false);


            // The star count label is shown only when addStarNum is positive.
            if (BattleStatus.RobPvpBattleResponse.addStarNum > 0)
            {
                articleWidget.label_curtimes.text = string.Format(MLString.TextRobStarRewardNum, BattleStatus.RobPvpBattleResponse.addStarNum);
                articleWidget.label_curtimes.gameObject.SetActive(true);
            }
            dropItem.SetActive(true);

            item0 = GenericHelper.FindChildByName(dropItem, "item0", true);
            item1 = GenericHelper.FindChildByName(dropItem, "item1", true);
            item2 = GenericHelper.FindChildByName(dropItem, "item2", true);
            item3 = GenericHelper.FindChildByName(dropItem, "item3", true);
            item4 = GenericHelper.FindChildByName(dropItem, "item4", true);

            item0.SetActive(false);
            item1.SetActive(false);
            item2.SetActive(false);
            item3.SetActive(false);
            item4.SetActive(false);

            // Up to five converted rewards fill item0 to item4.
            List<RewardInfo> rewardList = RewardInfo.Convert(BattleStatus.RobPvpBattleResponse.reward);

            if (rewardList != null && rewardList.Count > 0)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    GameObject itemgo = null;
                    if (i > 4)
                    {
                        continue;
                    }
                    switch (i)
                    {
                        case 0:
                            itemgo = item0;
                            break;
                        case 1:
                            itemgo = item1;
                            break;
                        case 2:
                            itemgo = item2;
                            break;
                        case 3:
                            itemgo = item3;
                            break;
                        case 4:
                            itemgo = item4;
                            break;

                    }
                    itemgo.SetActive(true);

                    RewardInfo info = rewardList[i];

                    UISprite CardNameKuang = itemgo.GetComponent<UISprite>();
                    if (null != CardNameKuang)
                    {
                        CardNameKuang.spriteName = info.RimName;
                    }

                    if (info.ImageIsTexture)
                    {
                        UITexture CardImage = GenericHelper.FindChildWidgetByName<UITexture>(itemgo, "Texture_image");
                        CardImage.gameObject.SetActive(true);
                        CardImage.mainTexture = ResManager.LoadTexture(info.ImageName);
                    }
                    else
                    {
                        UISprite CardImage = GenericHelper.FindChildWidgetByName<UISprite>(itemgo, "sprite_image");
                        CardImage.gameObject.SetActive(true);
                        CardImage.spriteName = info.ImageName;
                    }

                    if (info.ObjectNum > 0)
                    {
                        UILabel NumText = GenericHelper.FindChildWidgetByName<UILabel>(itemgo, "amount");
                        NumText.gameObject.SetActive(true);
                        NumText.text = info.ObjectNum.ToString();
                    }
                }
            }
            else
            {
                // With no rewards all panels are hidden, including the rob-star panel turned on
                // above.
                this.ui.pgo_main_panel.SetActive(false);
                ui.widget_unionwarfail_1.SetActive(false);
                ui.widget_matchwinfail_1.SetActive(false);
                ui.widget_robstarfail_1.SetActive(false);
                ui.widget_realtimefail_1.SetActive(false);
            }
        }
        else
        {
			// Main panel for the remaining types. The tip starts as Text00076 and is replaced by
			// the stage's fight_fail text for ChuangGuan, DreamBoss and RewardMission when the
			// stage is found.
			ui.pgo_main_panel.SetActive (true);
			ui.widget_unionwarfail_1.SetActive(false);
			ui.widget_matchwinfail_1.SetActive(false);
			ui.widget_robstarfail_1.SetActive(false);
			ui.widget_realtimefail_1.SetActive(false);
			this.ui.label_tip.text = MLString.Text00076;

			if( BattleStatus.battleType == BattleType.ChuangGuan || 
                BattleStatus.battleType == BattleType.DreamBoss || 
				BattleStatus.battleType == BattleType.RewardMission)
			{
				Card2pb.StoryStage stage = GameInfoDatabase.FindStage(GameRuntimeData.currentStage);
				if (stage != null)
				{
					ui.label_tip.text = stage.fight_fail();
				}
            }
            // The draw-card hint follows StateNewCall.IsHint.
            ui.sprite_hint_drawcard.gameObject.SetActive(StateNewCall.IsHint());
            if (BattleStatus.battleType == BattleType.ChuangGuan ||
                BattleStatus.battleType == BattleType.RewardMission ||
                BattleStatus.battleType == BattleType.Arena ||
                BattleStatus.battleType == BattleType.RealTime1v1 ||
                BattleStatus.battleType == BattleType.RealTime3v3 ||
                BattleStatus.battleType == BattleType.RealTime3v3_Strength ||
                BattleStatus.battleType == BattleType.ScoreRing ||
                BattleStatus.battleType == BattleType.Crusade ||
                BattleStatus.battleType == BattleType.nwslline ||
                BattleStatus.battleType == BattleType.yzslline ||
                BattleStatus.battleType == BattleType.Friend ||
                BattleStatus.battleType == BattleType.Mine1 ||
                BattleStatus.battleType == BattleType.Mine2 ||
                BattleStatus.battleType == BattleType.Mine3 ||
                BattleStatus.battleType == BattleType.UnionBoss ||
                BattleStatus.battleType == BattleType.fsslline ||
                BattleStatus.battleType == BattleType.DreamBoss||
                BattleStatus.battleType == BattleType.UnionRobStar)
			{
				GameObject btn_drawcard = ui.btn_drawcard.gameObject;
				// Each shortcut first records BattleFailTipType and then quits to the matching
				// scene; the equip shortcut quits to MainMenu.
				GenericHelper.NGUIOnClickSound(btn_drawcard,(GameObject _go)=>{
					GameRuntimeData.BattleFailTipType = BattleFailTipType.DrawCard;
					StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DrawCard);
				});
				// Unlock states are read once when the screen is built, and the click handlers use
				// those captured values.
				bool dabao_unlock = UnlockHelper.HeroUnlock();
				// Only the sprite component is toggled here; the lock GameObjects stay inactive
				// unless the backUnlock check below turns them on.
				ui.sprite_lock_hero.enabled = !dabao_unlock;
				// The hero hint uses IsHeroHint, which checks the current lineup for level,
				// equipment, rune and star upgrades.
				ui.sprite_hint_hero.gameObject.SetActive(IsHeroHint());
				GenericHelper.NGUIOnClickSound(ui.btn_hero.gameObject,(GameObject _go)=>{
					if(dabao_unlock)
					{
						GameRuntimeData.BattleFailTipType = BattleFailTipType.Hero;
						StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.Hero);
					}
					else
						FloatTextBox.Create(StateManager.share.ngui_2d_root,MLString.Text_TG13ZHJS);
				});
				bool zhuangbei_unlock = UnlockHelper.EquipCombineUnlock();
				ui.sprite_lock_equip.enabled = !zhuangbei_unlock;
				GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject,(GameObject _go)=>{
					if(zhuangbei_unlock)
					{
						GameRuntimeData.BattleFailTipType = BattleFailTipType.Equip;
						StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.MainMenu);
					}
					else
						FloatTextBox.Create(StateManager.share.ngui_2d_root,MLString.Text_TG16ZHJS);
				});
			}
			else
			{
				// Types outside the list hide all three shortcut buttons.
				ui.btn_drawcard.gameObject.SetActive(false);
				ui.btn_hero.gameObject.SetActive(false);
				ui.btn_equip.gameObject.SetActive(false);
			}

			// 新手引导
			GuideManager.Share.InitData(StateManager.share.ngui_2d_root.transform, GuideType.Guide_Fail_Init);

			// When BackUnlock is false, the three shortcuts are hidden and both lock sprites
			// shown, overriding the settings above.
			bool backUnlock = UnlockHelper.BackUnlock();
			if (!backUnlock)
			{
				ui.sprite_lock_hero.gameObject.SetActive(true);
				ui.sprite_lock_drawcard.gameObject.SetActive(true);
				ui.btn_drawcard.gameObject.SetActive(false);
				ui.btn_hero.gameObject.SetActive(false);
				ui.btn_equip.gameObject.SetActive(false);
			}
        }

        // Listed types always mask fight-again and hide its button. For every other type the mask
        // depends on action points, for example cost 6 with 4 points shows it.
        switch (BattleStatus.battleType)
        {
            case BattleType.Arena:
            case BattleType.RealTime1v1:
            case BattleType.RealTime3v3:
            case BattleType.RealTime3v3_Strength:
            case BattleType.Crusade:
            case BattleType.yzslline:
            case BattleType.fsslline:
            case BattleType.nwslline:
            case BattleType.UnionBoss:
            case BattleType.UnionWar:
            case BattleType.ScoreRing:
            case BattleType.Mine1:
            case BattleType.Mine2:
            case BattleType.Mine3:
            case BattleType.Friend:
            case BattleType.WorldBoss:
            case BattleType.DreamBoss:
			case BattleType.UnionRobStar:
            case BattleType.NewUnionWar:
                {
					ui.sprite_mask_fightagain.gameObject.SetActive(true);
					ui.btn_fightagain.gameObject.SetActive(false);
                }
                break;
            default:
                {
                    // The stage for the default case comes from GameRuntimeData.currentStage, the
                    // same stage OnBtnFightAgain replays.
                    StageInfo info = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
					if (GameRuntimeData.userinfo.action_point < info.StoryStage.cost)
					{
						ui.sprite_mask_fightagain.gameObject.SetActive(true);
					}
                    else
                    {
                        ui.sprite_mask_fightagain.gameObject.SetActive(false);
                    }
                }
                break;
        }

        // Handlers are registered after the panel is built; OnButNext itself ignores repeat taps.
        GenericHelper.NGUIOnClickSound(ui.btn_continue.gameObject, OnButNext);
		GenericHelper.NGUIOnClickSound(ui.btn_fightagain.gameObject, OnBtnFightAgain);

    }

    IEnumerator StopGuide()
    {
        yield return new WaitForSeconds(1);
    }

    IEnumerator WaitNextChange(int add)
    {

        yield return new WaitForSeconds(0.5f);
        int cur_score = GameRuntimeData.userinfo.pvp_integral;
        int pre_score = cur_score + add;
        var mRewardList = GameInfoDatabase.info.pvpStage;
        Card2pb.PvpStage curstage = mRewardList.Find(e =>
        {
            return e.min_points <= cur_score && e.max_points >= cur_score;
        });
        Card2pb.PvpStage prestage = mRewardList.Find(e =>
        {
            return e.min_points <= pre_score && e.max_points >= pre_score;
        });
        if (curstage != null && prestage != null && curstage.name() != prestage.name())
        {
            if (ui_real != null)
            {
                ui_real.label_degree_change.text = string.Format(MLString.RealTime_DegreeChange, curstage.name());
                ui_real.pgo_degree_change.gameObject.SetActive(true);
                GenericHelper.NGUIOnClickSound(ui_real.btn_mask.gameObject, (go) =>
                {
                    ui_real.pgo_degree_change.gameObject.SetActive(false);
                });
            }
        }
    }

    /// <summary>
    /// Sends the world boss share request and quits only when the reply callback runs.
    /// </summary>
    private void ShareToFriend()
    {
		string url = WWWURL.ShareWorldBoss;
		WWWRequestHelper.SendRequest2<Card2pb.PublicIntResponse>(url, (r) => 
		{ 
			StateBattleManager.share.QuitBattle(StateBattleManager.SceneAfterQuit.DefaultScene); 
		});	
	}

    #endregion

    #region ==继续战斗==
    /// <summary>
    /// A stage with is_challenge 9 and no tries left (challenge_time less the tries used) ignores the tap. If action points are
    /// short, the mask is shown and no battle request is sent.
    /// </summary>
    void OnBtnFightAgain(GameObject go)
    {
        StageInfo battleInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		// VeryHardModel has no extra check and falls through to the action point check. HardModel
		// checks the tries left: challenge_time 3 with 3 recorded times leaves 0, so the tap is
		// ignored. A missing ZhiXian record counts as 0 times.
		if (battleInfo.StoryStage.is_challenge == (int)ChallengeType.VeryHardModel){

		} else if(battleInfo.StoryStage.is_challenge == (int)ChallengeType.HardModel){
            Card2pb.ZhiXian zhixian = GameRuntimeData.FindUserZhiXian(battleInfo.StoryStage.chapter_id, battleInfo.StoryStage.stage_id);
            if (battleInfo.StoryStage.challenge_time - (zhixian != null ? zhixian.times : 0) < 1) {
                return;
            }
        }
        // Sets currentStage to the stage record's own id before the cost check and GotoBattle read
        // it.
        GameRuntimeData.currentStage = battleInfo.StoryStage.id;

        if (GameRuntimeData.userinfo.action_point < battleInfo.StoryStage.cost)
        {
            ui.sprite_mask_fightagain.gameObject.SetActive(true);
            return;
        }
        // Hides the mask because the check passed, then starts the battle request.
        ui.sprite_mask_fightagain.gameObject.SetActive(false);
        GotoBattle();
    }

	/// <summary>
	/// Replays the stage. NoteBattleInfo runs before the request so the run-time stage data is
	/// current, and the loading UI and mUIRoot are registered with WWWCleaner before sending.
	/// Overridable by subclasses.
	/// </summary>
	protected virtual void GotoBattle()
	{
		NoteBattleInfo();
		StageInfo battleInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		mLoadingUI = LoadingUI.Create(true);

		WWWCleaner.Get.AddErrorDestroyObject(mLoadingUI.gameObject);
		WWWCleaner.Get.AddErrorVisibleUIObject(mUIRoot);

		RequestBattle(battleInfo);

		// Reset to -1 right after the request is sent, before any reply.
		GameRuntimeData.currentInstanceStageId = -1;
	}

	/// <summary>
	/// Saves the stage as the last battle and sets StagePassCheck to true when the stage has not
	/// been passed. For stages that are not normal, it clears the hero unlock stage when it is this
	/// same object and clears both unlock stages otherwise.
	/// </summary>
	protected void NoteBattleInfo(){
		StageInfo battleInfo = GameRuntimeData.StoryInfo.GetStageInfo(GameRuntimeData.currentStage);
		UserRuntimeData.Share.LastBattleStageInfo = battleInfo;

		UserRuntimeData.Share.StagePassCheck = !battleInfo.IsPass;
		StageType stageType = (StageType)battleInfo.StoryStage.battle_type;
		if(stageType != StageType.normal_){
			if (battleInfo == UserRuntimeData.Share.UnlockHeroStageInfoForPosition)
			{
				UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
			}
			else
			{
				UserRuntimeData.Share.UnlockHeroStageInfoForPosition = null;
				UserRuntimeData.Share.UnlockMainStageInfoForPosition = null;
			}
		}
	}


	/// <summary>
	/// Asks for battle card data for currentStage and resets currentFriend to 0. The type is
	/// "bounty_task" for reward missions and "story" for everything else.
	/// </summary>
	protected void RequestBattle(StageInfo info)
	{
        Card2pb.BattleCardsPropertyRequest request = new Card2pb.BattleCardsPropertyRequest();
		request.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;
		request.type = BattleStatus.battleType == BattleType.RewardMission ? "bounty_task" : "story";

        WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request, (response) =>
		{
			// A null reply is logged and the handler stops, so no state change happens.
			if (response == null)
			{
				Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
				return;
			}

            response = BattleManager.share.JsonResponse(response);//解密
			// The processed reply is stored before ToBattleManager, which is where the battle
			// reads it.
			BattleStatus.battleInfo = response;
			StateManager.share.ToBattleManager();
		});
	}
	#endregion
	/// <summary>
	/// True when any of the four lineup checks finds something to improve; || stops at the first
	/// true check, and each check calls GetLine again.
	/// </summary>
	private bool IsHeroHint(){
		bool showHint = true;
		// 判断战斗关卡使用
		showHint = Islevel() || IsEquip() || IsRune() || IsUpgrade();
        return showHint;
	}
	/// <summary>
	/// Maps the battle type to its saved lineup. ChuangGuan and RewardMission read
	/// userinfo.storyline, and Friend reads GameUserInfo.userInfo.storyline. RealTime1v1 and
	/// RealTime3v3_Strength share pvponlineline.
	/// </summary>
	private void GetLine(){
		if(BattleStatus.battleType == BattleType.ChuangGuan){
			linelist = GameRuntimeData.userinfo.storyline;
		}
		else if(BattleStatus.battleType == BattleType.RewardMission){
			linelist = GameRuntimeData.userinfo.storyline;
		}
		else if(BattleStatus.battleType == BattleType.Arena){
			linelist = GameRuntimeData.userinfo.pvpdefendline;
		}
		else if(BattleStatus.battleType == BattleType.Crusade){
			linelist = GameRuntimeData.GameUserInfo.userInfo.challengeline;
		}
		else if(BattleStatus.battleType == BattleType.fsslline){
			linelist = GameRuntimeData.GameUserInfo.userInfo.fsslline;
		}
		else if(BattleStatus.battleType == BattleType.nwslline){
			linelist = GameRuntimeData.GameUserInfo.userInfo.nwslline;
		}
		else if(BattleStatus.battleType == BattleType.yzslline){
			linelist = GameRuntimeData.GameUserInfo.userInfo.yzslline;
		}
		else if(BattleStatus.battleType == BattleType.Relay){
			linelist = GameRuntimeData.GameUserInfo.userInfo.goldrushline;
		}
		else if(BattleStatus.battleType == BattleType.UnionBoss){
			linelist = GameRuntimeData.GameUserInfo.userInfo.sociatybossline;
		}
		else if(BattleStatus.battleType == BattleType.RealTime1v1){
			linelist = GameRuntimeData.GameUserInfo.userInfo.pvponlineline;
		}
		else if(BattleStatus.battleType == BattleType.RealTime3v3_Strength){
			linelist = GameRuntimeData.GameUserInfo.userInfo.pvponlineline;
		}
		else if(BattleStatus.battleType == BattleType.RealTime3v3){
			linelist = GameRuntimeData.GameUserInfo.userInfo.pvponline3v3line;
		}
		else if(BattleStatus.battleType == BattleType.ScoreRing){
			linelist = GameRuntimeData.GameUserInfo.userInfo.pvpscoreline;
		}
		else if(BattleStatus.battleType == BattleType.Friend){
		    linelist = GameRuntimeData.GameUserInfo.userInfo.storyline;
		}
		else if(BattleStatus.battleType == BattleType.Mine1){
			linelist = GameRuntimeData.GameUserInfo.userInfo.mineline1;
		}
		else if(BattleStatus.battleType == BattleType.Mine2){
			linelist = GameRuntimeData.GameUserInfo.userInfo.mineline2;
		}
		else if(BattleStatus.battleType == BattleType.Mine3){
			linelist = GameRuntimeData.GameUserInfo.userInfo.mineline3;
		}
		else if(BattleStatus.battleType == BattleType.DreamBoss){
			linelist = GameRuntimeData.GameUserInfo.userInfo.bossdreamline;
		}
        else if (BattleStatus.battleType == BattleType.UnionRobStar)
        {
            linelist = GameRuntimeData.userinfo.sociatyrobstar;
        }
	}
	/// <summary>
	/// Skips lineup ids below 100 and reports whether any remaining owned card is below the
	/// player's level. For example, a card at level 30 with the player at 35 makes it true. The
	/// whole lineup is scanned without stopping early.
	/// </summary>
	private bool Islevel(){
		bool anyBelowPlayerLevel = false;
		GetLine();
		foreach(Card2pb.Lineup lineup in linelist){
			if(lineup.id < 100)
			{
				continue;
			}
			UserCardData usercardData = GameRuntimeData.FindUserCard(lineup.id);
			if(usercardData != null && usercardData.level < GameRuntimeData.userinfo.level)
			{
				anyBelowPlayerLevel = true;
			}
		}
		return anyBelowPlayerLevel;
	}
	/// <summary>
	/// Same id filter as Islevel; true when any owned card in the lineup has a better equipment
	/// option.
	/// </summary>
	private bool IsEquip(){
		bool anyBetterEquip = false;
		GetLine();
		foreach(Card2pb.Lineup lineup in linelist){
			if(lineup.id < 100)
			{
				continue;
			}
			UserCardData usercardData = GameRuntimeData.FindUserCard(lineup.id);
			if(usercardData != null && usercardData.HasAnyBetterEquip())
			{
				anyBetterEquip = true;
			}
		}
		return anyBetterEquip;
	}
	/// <summary>
	/// True when any owned lineup card with id 100 or more can activate or upgrade a rune.
	/// </summary>
	private bool IsRune(){
		bool anyRuneReady = false;
		GetLine();
		foreach(Card2pb.Lineup lineup in linelist){
			if(lineup.id >= 100)
			{
				UserCardData usercardData = GameRuntimeData.FindUserCard(lineup.id);
				if( usercardData != null )
				{
					if(usercardData.CanAnyRuneActive() || usercardData.CanRuneUpgrade())
					{
						anyRuneReady = true;
					}
				}
			}
		}
		return anyRuneReady;
	}
	/// <summary>
	/// Same id filter; true when any owned lineup card can raise its star level.
	/// </summary>
	private bool IsUpgrade(){
		bool anyCanUpgradeStar = false;
		GetLine();
		foreach(Card2pb.Lineup lineup in linelist){
			if(lineup.id < 100)
			{
				continue;
			}
			UserCardData usercardData = GameRuntimeData.FindUserCard(lineup.id);
			if(usercardData != null && usercardData.CanUpgradeStar())
			{
				anyCanUpgradeStar = true;
			}
		}
		return anyCanUpgradeStar;
	}

    /// <summary>
    /// Static accessor returning mShare.
    /// </summary>
    public static StateBattleFail share
    {
        get { return mShare; }
    }

    protected static StateBattleFail mShare;
}
