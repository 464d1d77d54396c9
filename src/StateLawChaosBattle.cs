/*
 * Drives the law/chaos battle lobby screen: OnEnter builds the UI, InitUI wires the buttons and
 * requests the player's challenge counts and faction totals, and the response callback fills the
 * labels and the boss list. Picking a stage through ToGetTeamFriend starts a countdown and a
 * battle-properties request. OnUpdate counts down the match phase, then calls ToMatchResult, which
 * shows both lineups and starts a second countdown before ToBattle. The flags isMatching,
 * isWaitingResult and isSuccess carry state between these steps, and isSuccess decides whether
 * ToBattle changes to the battle state or only hides the panels. The static share points at the
 * last entered instance.
 */
using UnityEngine;
using System.Collections.Generic;
using Card2pb;

public class StateLawChaosBattle : SceneState
{
    /// <summary>
    /// Set while the match countdown runs; OnUpdate watches it and clears it when the countdown
    /// expires.
    /// </summary>
    private bool isMatching = false;
    /// <summary>
    /// Set while the result panel counts down before entering battle.
    /// </summary>
    private bool isWaitingResult = false;
    /// <summary>
    /// True only after the battle-properties response arrived and was stored in BattleStatus;
    /// ToMatchResult and ToBattle branch on it.
    /// </summary>
    private bool isSuccess = false;
    /// <summary>
    /// Value of realtimeSinceStartup when matching began; the countdown is measured from it.
    /// </summary>
    private float matchTime;
    private float waitingTime;
    /// <summary>
    /// Length in seconds of the match countdown; defaultWaitingTime plays the same role for the
    /// result countdown.
    /// </summary>
    private float defaultTime = 5;
    private float defaultWaitingTime = 5;
    /// <summary>
    /// The three boss widgets in order; InitBossList fills them by index from the stage list.
    /// </summary>
    private GameObject[] bossGOs;
    private long challengeTime = 0;    /////挑战次数
    private long challengeTotalTime = 0; /////挑战总次数
    /// <summary>
    /// Faction totals from the server; only the player count for the player's own side is shown.
    /// </summary>
    private long lawTotalPlayer = 0;
    private long lawTotalScore = 0;
    private long chaosTotalPlayer = 0;
    private long chaosTotalScore = 0;

    public StateLawChaosBattle()
    {
    }

    public override void OnEnter()
    {
        // Set before the UI is built so share and the widgets created later can reach this
        // instance.
        mShare = this;
        CreateUI();
        InitUI();
    }

    /// <summary>
    /// Hides the match, result and boss panels, wires the buttons, then asks the server for the
    /// battle summary; the labels and bosses are filled only inside the callback.
    /// </summary>
    private void InitUI()
    {
        ui.obj_panel_match.SetActive(false);
        ui.obj_panel_result.SetActive(false);
        ui.widget_lawchaosboss_1.SetActive(false);
        ui.widget_lawchaosboss_2.SetActive(false);
        ui.widget_lawchaosboss_3.SetActive(false);
        bossGOs = new GameObject[] {
            ui.widget_lawchaosboss_1,
            ui.widget_lawchaosboss_2,
            ui.widget_lawchaosboss_3
        };
        //////返回首页按钮事件
        GenericHelper.NGUIOnClickSound(ui.button_back.gameObject, OnBtnClose);
        //////介绍按钮事件
        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnHelp);
        GenericHelper.NGUIOnClickSound(ui.btn_lineup.gameObject, OnBtnTeam);
        GenericHelper.NGUIOnClickSound(ui.btn_home.gameObject, OnBtnHome);
        //////进入战斗界面
        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, ToBattle);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnRank);
        InitLawChaos();
        ui.obj_panel_boss.SetActive(false);
        // Cleared so no stale text shows until the response arrives.
        ui.label_rewardnum.text = string.Empty;
        WWWRequestHelper.SendRequest2<getLawChaosBattleResponse>(WWWURL.getLawchaosBattle, delegate(getLawChaosBattleResponse response)
        {

            if (response != null)
            {
                challengeTime = response.userCount;
                challengeTotalTime = response.allUserCount;
                lawTotalPlayer = response.god;
                lawTotalScore = response.godIntegral;
                chaosTotalPlayer = response.magic;
                chaosTotalScore = response.magicIntegral;
                lawChaosResponse = response;
                // The server-state button is only wired when data arrived, because its widget is
                // given lawChaosResponse.
                GenericHelper.NGUIOnClickSound(ui.btn_serverstate.gameObject, OnBtnServerState);
                // The hint is shown while isReward is 0.
                ui.sprite_hint.gameObject.SetActive(lawChaosResponse.isReward == 0);
                // The first two entries of allStoryId are read as rank and score for the rank
                // widget; with fewer than two, mLawChaosData keeps its earlier values.
                if (response.allStoryId.Count > 1)
                {
                    mLawChaosData.rank = response.allStoryId[0];
                    mLawChaosData.score = response.allStoryId[1];
                }
            }
            else
            {
                // On a failed request every counter falls back to zero, so the labels still show
                // numbers.
                challengeTime = 0;
                challengeTotalTime = 0;
                lawTotalPlayer = 0;
                lawTotalScore = 0;
                chaosTotalPlayer = 0;
                chaosTotalScore = 0;
                lawChaosResponse = null;
                ui.sprite_hint.gameObject.SetActive(false);
            }
            ui.label_rewardnum.text = string.Format(MLString.lawchaosbattleRewardTip, challengeTime, challengeTotalTime);
            // IsLaw picks which faction's player count is shown.
            long i = GameRuntimeData.userinfo.IsLaw() ? lawTotalPlayer : chaosTotalPlayer;
            ui.label_number.text = string.Format(MLString.lawchaosbattleNum, i);
            // Called last so the boss items receive the counts just set.
            InitBossList();
        }, false, true);
    }

    private void InitLawChaos()
    {
        // The label and the hero model both follow the player's faction; the model is only set up
        // if the pivot already has a HeroImage.
        ui.label_yourlaworchaos.text = GameRuntimeData.userinfo.IsLaw() ? MLString.lawchaosbattleLaw : MLString.lawchaosbattleChaos;
        HeroImage model = ui.pgo_diff_pivot.GetComponent<HeroImage>();
        if (model)
        {

            if (GameRuntimeData.userinfo.IsLaw())
            {
                model.Init(ui.pgo_diff_pivot, "hero11010", true, 1, "_home", true, 3005);
            }
            else
            {
                model.Init(ui.pgo_diff_pivot, "hero11040", true, 1, "_home", true, 3005);
            }
        }
    }

    /// <summary>
    /// Looks up stages for the player's spirit type and level and shows one boss widget per stage,
    /// up to three. For example, two stages leave the third widget hidden, as InitUI left it. A
    /// null list hides all three.
    /// </summary>
    private void InitBossList()
    {
        ui.obj_panel_boss.SetActive(true);
        int law = GameRuntimeData.userinfo.spirit_type;
        int lv = GameRuntimeData.userinfo.level;
        List<StoryStage> lawchaoslist = GameInfoDatabase.FindLawchaosData(law, lv);
        if (lawchaoslist != null)
        {
            for (int i = 0; i < bossGOs.Length && i < lawchaoslist.Count; ++i)
            {
                bossGOs[i].SetActive(true);
                // A LawChaosBossItem component is added on each call and given the stage plus the
                // player's challenge counts.
                LawChaosBossItem item = bossGOs[i].AddComponent<LawChaosBossItem>();
                if (item != null)
                {
                    item.Init(lawchaoslist[i], challengeTime, challengeTotalTime);
                }
            }
        }
        else
        {
            foreach (GameObject item in bossGOs)
            {
                item.SetActive(false);
            }
        }

    }

    /// <summary>
    /// Starts matching: records the start time, shows the match panel and sends the battle request.
    /// The label text set here is replaced by the countdown on the next OnUpdate.
    /// </summary>
    public void ToGetTeamFriend(StoryStage selectStage)
    {
        isMatching = true;
        // Reset so a result from an earlier attempt cannot carry over into this one.
        isSuccess = false;
        matchTime = Time.realtimeSinceStartup;
        ui.label_matchnum.text = matchTime.ToString();
        ui.obj_panel_match.SetActive(true);
        RequestBattle(selectStage);
    }

    protected void RequestBattle(StoryStage selectStage)
    {
        BattleCardsPropertyRequest req = new BattleCardsPropertyRequest();
        // The stage id is also stored in GameRuntimeData.currentStage, and currentFriend is reset
        // to 0.
        req.enemy_id = GameRuntimeData.currentStage = selectStage.id;
        GameRuntimeData.currentFriend = 0;
        req.type = "lawchaosbattle";
        WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, req, delegate(BattleCardsPropertyResponse response)
        {
            if (response == null)
            {
                isSuccess = false;
                Logger.Out("can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
                return;
            }
            // On success the parsed battle info, type and source are written to BattleStatus,
            // which the result panel and the battle state read.
            isSuccess = true;
            BattleStatus.battleInfo = BattleManager.share.JsonResponse(response);
            BattleStatus.battleType = BattleType.LawChaosBattle;
            BattleStatus.isRealtime = false;
            BattleStatus.from = BattleFromType.LawchaosBattle;
        }, true, true);
        // If the returned request already reports an error, the attempt is marked failed, so the
        // countdown ends by closing the panels.
        if (wwwRequest.state == WWWRequest.State.Error)
        {
            isSuccess = false;
        }
    }

    /// <summary>
    /// Runs when the match countdown ends. Without a successful response it closes the panels
    /// through ToBattle. Otherwise it swaps to the result panel, starts the waiting countdown and
    /// shows both sides' names, icons, cards and main hero.
    /// </summary>
    public void ToMatchResult()
    {
        if (!isSuccess)
        {
            ToBattle(null);
            return;
        }
        isWaitingResult = true;
        waitingTime = Time.realtimeSinceStartup;
        ui.obj_panel_match.SetActive(false);
        ui.obj_panel_result.SetActive(true);
        List<PlayerProperty> lefCards = BattleStatus.battleInfo.myProperty;
        List<PlayerProperty> rightCards = BattleStatus.battleInfo.playerProperty;
        PlayerInfo rightPlayer = BattleStatus.battleInfo.playerInfo;
        ui.label_righttname.text = rightPlayer.name + " Lv" + rightPlayer.level;
        HttpIconManager.Get().LoadIcon(ui.texture_righticon, rightPlayer.head);
        ui.label_leftname.text = GameRuntimeData.userinfo.nickname + " Lv" + GameRuntimeData.userinfo.level;
        HttpIconManager.Get().LoadIcon(ui.texture_lefticon, GameRuntimeData.userinfo.head);
        List<GameObject> lefteamList = new List<GameObject>();
        lefteamList.Add(ui.pgo_left_0);
        lefteamList.Add(ui.pgo_left_1);
        lefteamList.Add(ui.pgo_left_2);
        lefteamList.Add(ui.pgo_left_3);
        lefteamList.Add(ui.pgo_left_4);
        foreach (GameObject item in lefteamList)
        {
            item.SetActive(false);
        }
        // Non-servant cards fill the five slots in list order. mainPos tracks the smallest
        // position seen, minus one and clamped to 0..4, and is then used as an index into
        // lefCards. For example, positions 3 then 1 give 2 then 0.
        int lefind = 0;
        int mainPos = 5;
        foreach (PlayerProperty item in lefCards)
        {
            if (!GameRuntimeData.IsServant(item.position))
            {
                if (mainPos >= item.position)
                {
                    mainPos = Mathf.Min(Mathf.Max(0, item.position - 1), 4);
                }
                if (lefind <= 5)
                {
                    UpdateTeamCard(item, lefteamList[lefind]);
                    lefind++;
                }
            }
        }
        // The main hero is drawn only if mainPos falls inside the list.
        if (mainPos < lefCards.Count && lefCards[mainPos] != null)
        {
            Card2pb.Card mainCard = GameInfoDatabase.FindCard(lefCards[mainPos].card_id);
            HeroImage myheroimage = ui.pgo_left_pivot.GetComponent<HeroImage>();
            if (myheroimage)
            {
                myheroimage.Init(ui.pgo_left_pivot, mainCard.model, true, 1, "_home", true, 3033);
            }
        }
        List<GameObject> riteamList = new List<GameObject>();
        riteamList.Add(ui.pgo_right_0);
        riteamList.Add(ui.pgo_right_1);
        riteamList.Add(ui.pgo_right_2);
        riteamList.Add(ui.pgo_right_3);
        riteamList.Add(ui.pgo_right_4);
        foreach (GameObject item in riteamList)
        {
            item.SetActive(false);
        }
        int riind = 0;
        // Same selection for the opponent's side, starting again from 5.
        mainPos = 5;
        foreach (PlayerProperty item in rightCards)
        {
            if (!GameRuntimeData.IsServant(item.position))
            {
                if (mainPos >= item.position)
                {
                    mainPos = Mathf.Min(Mathf.Max(0, item.position - 1), 4);
                }
                if (riind <= 5)
                {
                    UpdateTeamCard(item, riteamList[riind]);
                    riind++;
                }
            }
        }
        if (mainPos < rightCards.Count && rightCards[mainPos] != null)
        {
            Card2pb.Card mainCard = GameInfoDatabase.FindCard(rightCards[mainPos].card_id);
            HeroImage myheroimage = ui.pgo_right_pivot.GetComponent<HeroImage>();
            if (myheroimage)
            {
                myheroimage.Init(ui.pgo_right_pivot, mainCard.model, true, 1, "_home", true, 3033);
            }
        }
    }

    /// <summary>
    /// Shows a card slot only if the slot exists and the card id is found in the database;
    /// otherwise the slot stays hidden.
    /// </summary>
    private void UpdateTeamCard(PlayerProperty usercard, GameObject heroitem)
    {
        if (heroitem == null)
        {
            return;
        }
        Card2pb.Card cardInfo = GameInfoDatabase.FindCard(usercard.card_id);
        if (cardInfo == null)
        {
            return;
        }
        heroitem.SetActive(true);
        Icons item = Icons.Get(heroitem);
        if (item != null)
        {
            RewardInfo reward = new RewardInfo(usercard);
            item.Init(reward);
            item.ShowLevel();
        }
    }

    /// <summary>
    /// Ends either countdown: with a stored battle it changes to the battle state, otherwise it
    /// only hides both panels. It is also the mask click handler, so a click ends the wait early.
    /// </summary>
    private void ToBattle(GameObject go)
    {
        isWaitingResult = false;
        if (isSuccess)
        {
            StateManager.share.ToBattleManager();
        }
        else
        {
            ui.obj_panel_result.SetActive(false);
            ui.obj_panel_match.SetActive(false);
        }
    }

    private void OnBtnTeam(GameObject go)
    {
        StateManager.share.ToTeam(GroupType.group_pvponline1v1, FromWhere.from_lawchaosbattle);
    }

    private void OnBtnHome(GameObject go)
    {
        StateManager.share.ToMainMenu();
    }

    private void OnBtnServerState(GameObject go)
    {
        ui.obj_panel_match.SetActive(false);
        ui.obj_panel_result.SetActive(false);
        // Hides the match and result panels before opening the server-state widget with the stored
        // response.
        WidgetStateLawchaosBattle.Create(mShare, mUIRoot, false, lawChaosResponse, null);
    }

    private void OnBtnBulletScreen(GameObject go)
    {

    }

    private void OnBtnRank(GameObject go)
    {
        WidgetStateLawchaosRank.Create(mShare, mUIRoot, false, mLawChaosData, null);
    }

    private void OnBtnClose(GameObject go)
    {
        // Returns to the main stage menu and, if that state exists, opens its adventure menu.
        StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
        if (StateMainStage.share != null)
        {
            StateMainStage.share.showAdventrueMenu();
        }
    }

    private void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.help_text_lawchaosbattle, null);
    }

    private void QueryFriend()
    {
        // Sends a lineup request with kind 2; the callback does not use the response.
        LeadBoardLineupRequest req = new LeadBoardLineupRequest();
        req.user_id = 0;
        req.kind = 2;
        req.area = 0;
        WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<LeadBoardLineupRequest, LeadBoardLineupResponse>(WWWURL.getLineup, req, delegate(LeadBoardLineupResponse response)
        {

        }, true, true);
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Because ui is dropped here, CloseHint checks it for null.
        ui = null;
    }

    /// <summary>
    /// Each frame updates the child state, then advances the match countdown and the waiting
    /// countdown.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
        if (isMatching)
        {
            // Remaining seconds, truncated for display. For example, with 1.7 s elapsed out of 5,
            // 3.3 remains and 3 is shown. Once the value drops below zero the phase ends.
            float time = defaultTime - (Time.realtimeSinceStartup - matchTime);
            if (time >= 0)
            {
                ui.label_matchnum.text = "" + ((int)time);

            }
            else
            {
                matchTime = 0;
                isMatching = false;
                // ToMatchResult starts the waiting phase; the check below runs in this same frame
                // but sees almost the full 5 seconds left.
                ToMatchResult();
            }
        }
        if (isWaitingResult)
        {
            float time = defaultWaitingTime - (Time.realtimeSinceStartup - waitingTime);
            if (time >= 0)
            {
                ui.label_waitfight.text = string.Format(MLString.lawchaosbattleTimer, (int)time);

            }
            else
            {
                waitingTime = 0;
                isWaitingResult = false;
                // ToBattle also clears isWaitingResult itself.
                ToBattle(null);
            }
        }
    }

    /// <summary>
    /// Hides the reward hint, guarding against a state that has already left or a missing sprite.
    /// </summary>
    public void CloseHint()
    {
        if (ui != null && ui.sprite_hint != null)
        {
            ui.sprite_hint.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Instance set in OnEnter; OnLeave does not clear it.
    /// </summary>
    public static StateLawChaosBattle share
    {
        get
        {
            return mShare;
        }
    }

    protected void CreateUI()
    {
        // Loads the panel prefab and takes its ui component. This must run before InitUI, which
        // uses ui throughout.
        CreateUIRoot("ui_new/ui_panel_lawchaos_battle");
        ui = uiroot.GetComponent<ui_panel_lawchaos_battle>();
    }

    protected static StateLawChaosBattle mShare;
    protected ui_panel_lawchaos_battle ui;
    /// <summary>
    /// Last summary response, or null after a failed request; passed to the server-state widget.
    /// </summary>
    private getLawChaosBattleResponse lawChaosResponse;
    private LawChaosData mLawChaosData;
}
