/*
 * Runs the union boss screen as a scene state. OnEnter reads the inspire rates, builds the 2D UI
 * and registers a rank child state and a team child state. InitUI then either hides the fight
 * controls or loads the boss, its health bar and its 3D model, depending on the boss state.
 * OnUpdate runs every frame: it redraws the timers, animates the health bar and, on an interval,
 * polls the server and redraws through UpdateUI. Button handlers send inspire, call-boss,
 * quick-fight and battle requests, and the m_can_do flag blocks a new fight request while one is
 * still in flight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StateUnionBoss : SceneState
{
    /// <summary>
    /// Public constant. No code in this class reads it.
    /// </summary>
    public static readonly int TotalHPRounds = 10;

    /// <summary>
    /// Static, so the value outlives this instance. InitCurrentState loads it from the server boss
    /// state, and InitUI branches on it to choose between the hidden layout and the visible one.
    /// </summary>
    public static int CurrentState = CurrentStateType.HIDE_BOSS;
    /// <summary>
    /// Set in OnEnter and exposed through the static share property. Other states can reach the
    /// current boss screen through it.
    /// </summary>
    protected static StateUnionBoss mShare = null;
    /// <summary>
    /// Separator between challenge log entries in boss.log. GetChallengeLogs splits on the whole
    /// three-character sequence, not on single characters.
    /// </summary>
    private static string[] sChallengeLogSplit = new string[] { "|#|" };
    /// <summary>
    /// Gate for fight requests. Both fight buttons clear it before they send anything. The failure
    /// branches, CheckCost's buy-panel branch and the end of ShowSlashFX set it back to true.
    /// </summary>
    protected bool m_can_do = true;
    private GameObject[] heroObjs;
    /// <summary>
    /// Holds BossDamage XORed with userinfo.sun, not the damage itself. Read it only through
    /// BossDamage.
    /// </summary>
    private static int hideValue;
    /// <summary>
    /// The setter stores value XOR sun and the getter XORs with sun again, which gives the original
    /// back while sun is unchanged. For example, with sun 5, setting 12 stores 9, and reading
    /// returns 9 ^ 5 = 12. If sun changes between the set and the get, the value read differs from
    /// the one written.
    /// </summary>
    public static int BossDamage { get { return hideValue ^ GameRuntimeData.userinfo.sun; } set { hideValue = value ^ GameRuntimeData.userinfo.sun; } }
    /// <summary>
    /// Holds the player's current_damage from just before a real fight starts. RealFight sets it
    /// together with PrevRank.
    /// </summary>
    public static int PrevDamage;
    /// <summary>
    /// The player's 1-based place in personal_rank before the fight. It is -1 when the player is
    /// not in the list.
    /// </summary>
    public static int PrevRank;

    /// <summary>
    /// Total inspire bonus carried into battle. RealFight sets it to m_inspireRate +
    /// fenmoInspireRate when an inspire is active and to 0 otherwise. The back button also resets
    /// it to 0.
    /// </summary>
    public static float InspireRate = 0;
    /// <summary>
    /// Fraction derived from config: inspire_plus / 10000. For example, 1250 gives 0.125.
    /// </summary>
    protected float m_inspireRate;
    /// <summary>
    /// Equals 0.05 per fengmo level of the player's union. Level 0 makes it 0, which switches the
    /// effect labels to the single-value text.
    /// </summary>
    protected float fenmoInspireRate;

    public static int BossLevel;

    public static Card2pb.ChallengeBossResponse response;
    private GameObject hintObjChat;
    /// <summary>
    /// Server "now" and the boss start time as DateTime values. CaculateTime subtracts startTime
    /// from nowTime to find how long the boss has been up.
    /// </summary>
    private DateTime nowTime;
    private DateTime startTime;
    private UISprite bossHPBar;
    private UISprite bossHPBar2;
    private UISprite bossHPBack;
    private Animation m_animation;
    /// <summary>
    /// Target health fraction from 0 to 1, taken from the boss hp_rate. OnUpdate pushes it into the
    /// slider each frame.
    /// </summary>
    private float m_targetv;
    /// <summary>
    /// Set by OnInitBossBlood when the boss level rises between polls. OnUpdate consumes it to play
    /// the reborn effect once.
    /// </summary>
    private bool isreborn;
    private GameObject root3d;
    private GameObject bossmodel;
    /// <summary>
    /// Enemy record for the current boss. While it is null, UpdateUI and OnUpdate skip the name,
    /// level and HP labels. HideEveryThing nulls it when a boss model exists.
    /// </summary>
    private Card2pb.Enemy CurrentBoss;
    private GameObject pivot;
    /// <summary>
    /// Seconds since the last server poll. OnUpdate adds each frame's deltaTime and resets it to 0
    /// when it sends a new poll.
    /// </summary>
    private float timedelay;
    private GameObject rewardPanel;
    private GameObject ObjTips;
    private Vector3 rewardPosition;
    private UILabel Labeldesc;
    private Icons IconsTips;
    private GameObject ObjTipRewardIcon;
    private Card2pb.StoryEnemy Boss = new Card2pb.StoryEnemy();
    /// <summary>
    /// Seconds are loaded from boss.inspire_time. OnUpdate reads them to show the remaining inspire
    /// time; 0 hides that label.
    /// </summary>
    private CountdownTimer encourageTimer = new CountdownTimer();
    private CountdownTimer BossDisappearTimer = new CountdownTimer();
    /// <summary>
    /// True when no boss-state poll is pending. OnUpdate clears it when it sends a poll, and the
    /// poll callback sets it again.
    /// </summary>
    private bool isResponseRecieve = true;
    /// <summary>
    /// Stops a second reborn effect from starting while one is still playing. ShowRebornFX sets it
    /// back to true when it ends.
    /// </summary>
    private bool IsShowReborn = true;
    /// <summary>
    /// Note label clones made by InitNotes, so they can be destroyed before the notes are rebuilt.
    /// </summary>
    private List<GameObject> noteobj = new List<GameObject>();
    private List<Card2pb.RandRewardDetail> rewardboxdetaillist = new List<Card2pb.RandRewardDetail>();
    private List<GameObject> rewardItems = new List<GameObject>();

    /// <summary>
    /// Order matters here. The rates must be set before InitUI formats the effect labels, CreateUI
    /// must assign ui before InitUI and UpdateUI touch it, and AddStates creates the child states
    /// last and leaves none active.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        // Config stores the bonus in ten-thousandths, so dividing by 10000f turns 1250 into 0.125,
        // which is 12.5 percent.
        m_inspireRate = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_plus / 10000f;
        fenmoInspireRate = 0.05f * GameRuntimeData.GameUserInfo.userSociaty.fengmo_level;
        CreateUI();
        InitUI();
        UpdateUI();
        AddStates();
        MusicPlayer2D.share.PlayOnHome();
    }

    /// <summary>
    /// Clears any child state first, so the chat panel is not drawn on top of the rank or team
    /// screens. It then opens a private chat with the given user.
    /// </summary>
    public void ToPrivateChat(string name, long userId)
    {
        ToNull();
        ChatPanelNew.Share.ToPrivateChat(name, userId);
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
    }

    /// <summary>
    /// Copies the server boss state into the static CurrentState and records nowTime and startTime.
    /// CaculateTime later relies on startTime, so this must run before OnUpdate does its timing
    /// work.
    /// </summary>
    void InitCurrentState()
    {
        CurrentState = GameRuntimeData.GameUserInfo.userSociatyBoss.boss.boss_state;
        nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        startTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userSociatyBoss.boss.start_time);
        if (GameRuntimeData.userinfo.now_server_time >= GameRuntimeData.GameUserInfo.userSociatyBoss.boss.start_time)
        {
            var duringTime = nowTime - startTime;
            int elapsedSeconds = duringTime.Seconds + duringTime.Minutes * 60 + duringTime.Hours * 60 * 60;
        }
    }

    /// <summary>
    /// Returns 1 only when the boss is shown and the player has at least one challenge and some
    /// recorded damage. Otherwise, including when any of the three data objects is null, it returns
    /// 0. Callers use it to show or hide the quick-match button.
    /// </summary>
    int FoughtAgainstBoss()
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBoss == null ||
            GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data == null ||
          GameRuntimeData.GameUserInfo.userSociatyBoss.boss == null)
            return 0;

        return GameRuntimeData.GameUserInfo.userSociatyBoss.boss.boss_state == CurrentStateType.SHOW_BOSS
          && GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.times > 0 && GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.current_damage > 0 ? 1 : 0;
    }



    /// <summary>
    /// Builds the whole screen from the current runtime data. OnEnter calls it, and so does a
    /// successful boss call. Panel visibility, the boss model and the health bar references depend
    /// on the boss state read at the start.
    /// </summary>
    void InitUI()
    {
        // Must come first, because every branch below tests the CurrentState it assigns.
        InitCurrentState();
        ui.label_bossdisappeartime.text = string.Empty;
        ui.mltext_bossxiaoshidaojishi.text = string.Empty;
        ui.label_bravely.text = MLString.UnionBossTip;
        ui.label_token.text = MLString.UnionBossReward;
        if (CurrentState == CurrentStateType.HIDE_BOSS)
        {
            HideEveryThing();
        }
        else if (CurrentState == CurrentStateType.SHOW_BOSS)
        {
            ShowEveryThing();
            
            // The 3D scene is added under the shared NGUI 3D root. The boss model is later
            // parented to its "pivot3d" child. OnLeave destroys root3d.
            var go = ResManager.LoadRes <GameObject>("ui_new/union_boss_3d");
            root3d = NGUITools.AddChild(StateManager.share.ngui_3d_root, go);
            root3d.transform.localPosition = Vector3.zero;
            if (root3d.gameObject != null)
            {
                pivot = GenericHelper.FindChildByName(root3d.gameObject, "pivot3d");
            }

            // InitBoss assigns CurrentBoss. When no enemy matches, the health bar and the model
            // are not set up.
            InitBoss();
            //init boss model
            if (CurrentBoss != null)
            {
                InitBlood();
                StartCoroutine(InitBossModel());
            }
        }
        else if (CurrentState == CurrentStateType.LEAVE_BOSS)
        {
            HideEveryThing();
        }

        StateManager.share.mainMenu.ChangeBackgroundUnionBoss();

        // Turns on the shared 3D camera so the boss model can be seen. OnLeave turns it off again.
        StateManager.share.ngui_3d_camera.gameObject.SetActive(true);
        StateUnionLobby.share.Hide();

        var obj_chat = GenericHelper.FindChildByName(mUIRoot, "btn_chat");
        GenericHelper.NGUIOnClickSound(obj_chat, OnChat);
        // The chat button's "bg01" child is the new-message marker. UpdateHint toggles it every
        // frame.
        hintObjChat = GenericHelper.FindChildByName(obj_chat, "bg01", true);
        hintObjChat.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnBtnback);
        GenericHelper.NGUIOnClickSound(ui.btn_modify.gameObject, OnBtnFormat);
        GenericHelper.NGUIOnClickSound(ui.btn_damagerank.gameObject, OnBtnRank);
        GenericHelper.NGUIOnClickSound(ui.btn_encourage.gameObject, OnBtnEncourage);
        GenericHelper.NGUIOnClickSound(ui.btn_match.gameObject, OnbtnFight);
        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnBtnRule);
        GenericHelper.NGUIOnClickSound(ui.btn_quick_match.gameObject, OnQuickFight);
        GenericHelper.NGUIOnClickSound(ui.but_canel.gameObject, CloseEncorageItem);
        GenericHelper.NGUIOnClickSound(ui.but_ok.gameObject, OnEncourage);

        // The quick match button is visible only when FoughtAgainstBoss reports a previous hit on
        // the current boss.
        ui.btn_quick_match.gameObject.SetActive(FoughtAgainstBoss() > 0);

        GenericHelper.NGUIOnClickSound(ui.sprite_treasurebox.gameObject, OnBtnRewardBox);
        GenericHelper.NGUIOnClickSound(ui.btn_shownotes.gameObject, OnBtnShowNotes);
        var btn_shownotesshow = GenericHelper.FindChildByName(mUIRoot, "Btn_Shownote");
        GenericHelper.NGUIOnClickSound(btn_shownotesshow, OnBtnShowNoteshide);

        GenericHelper.NGUIOnClickSound(ui.btn_callboss.gameObject, OnBtnShowCallBossPanel);
        GenericHelper.NGUIOnClickSound(ui.btn_closecallbosspanel.gameObject, OnBtnHideCallBossPanel);

        ui.pgo_encourage_panel.SetActive(false);
        //init hero item
        heroObjs = new[] { ui.widget_unionbosshero_0, ui.widget_unionbosshero_1, ui.widget_unionbosshero_2, ui.widget_unionbosshero_3 };
        // Both rates become whole percent values for display. The cast truncates toward zero, so
        // 0.125 becomes 12.5 and is shown as 12.
        float showinspire = m_inspireRate * 100;
        int showinspireint = (int)showinspire;
        float showfenmoinspire = fenmoInspireRate * 100;
        int showfenmoinspireint = (int)showfenmoinspire;
        // With no fengmo bonus, the labels use the one-argument texts. Otherwise both the inspire
        // percent and the fengmo percent are formatted.
        if (showfenmoinspireint == 0)
        {
            ui.label_effect1.text = string.Format(MLString.union_label_effectmore, showinspireint);
            ui.label_effect_2.text = string.Format(MLString.union_label_effectmore, showinspireint);
            ui.label_encourage_effect.text = string.Format(MLString.union_label_encouragemore, showinspireint);
        }
        else
        {
            ui.label_effect1.text = string.Format(MLString.union_label_effect1, showinspireint, showfenmoinspireint);
            ui.label_effect_2.text = string.Format(MLString.union_label_effect1, showinspireint, showfenmoinspireint);
            ui.label_encourage_effect.text = string.Format(MLString.union_label_encourage, showinspireint, showfenmoinspireint);
        }
        
        // The diamond icon beside the item count opens the buy panel for the challenge item.
        var obj = GenericHelper.FindChildByName(ui.label_item_cost.gameObject, "zs");
        GenericHelper.NGUIOnClickSound(obj, OnBtnShowBuyPanel);

        ui.label_damage.gameObject.SetActive(false);
        m_can_do = true;
        CloseUnionLobby();

        // Finds the panel's children and binds the close buttons and the reward item template. The
        // panel is then moved off-screen to x = 2000 and deactivated until the reward box is
        // clicked.
        ShowRewardBoxReward();
        ui.pgo_reward_panel.transform.localPosition = new Vector3(2000, 0, 0);
        ui.pgo_reward_panel.SetActive(false);
        InitNotes();

        // Starts the inspire countdown from the server's remaining inspire seconds. OnUpdate
        // displays it.
        this.encourageTimer.Seconds = GameRuntimeData.GameUserInfo.userSociatyBoss.boss.inspire_time;

    }

    void OnChat(GameObject go)
    {
        ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
    }

    /// <summary>
    /// Runs every frame from OnUpdate. The marker is shown when there is an unread private message
    /// count or the chat panel reports new messages.
    /// </summary>
    public void UpdateHint()
    {
        if (GameRuntimeData.userinfo.private_chat_msg != 0 || ChatPanelNew.Share.HasNew)
        {
            hintObjChat.SetActive(true);
            AnimatedSprite.Attach(hintObjChat, "talk_new", 1, 2, 0.5f);
        }
        else
        {
            hintObjChat.SetActive(false);
        }
    }

    /// <summary>
    /// Looks up the three sprites under the HP slider by child name. Only bossHPBack is used after
    /// this, as the trailing bar in OnUpdate.
    /// </summary>
    void InitBlood()
    {
        GameObject go1 = GenericHelper.FindChildByName(ui.slider_life.gameObject, "Foreground");
        bossHPBar = go1.GetComponent<UISprite>();
        GameObject go2 = GenericHelper.FindChildByName(ui.slider_life.gameObject, "Background");
        bossHPBar2 = go2.GetComponent<UISprite>();
        bossHPBack = GenericHelper.FindChildWidgetByName<UISprite>(ui.slider_life.gameObject, "Foreground_2");
    }

    /// <summary>
    /// Looks up the diamond cost of the next inspire by how many inspires the player has already
    /// bought. Indexes past the end use the last price: with prices [10, 20, 50], times 5 costs 50.
    /// A missing or empty list gives 0.
    /// </summary>
    int InspirePrice(int times)
    {
        if (GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_gem == null || GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_gem.Count == 0)
            return 0;

        var count = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_gem.Count;
        if (times > count - 1)
            return GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_gem[count - 1];

        return GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_gem[times];
    }

    /// <summary>
    /// Checks locally before it sends anything. Too few diamonds opens a dialog that can lead to
    /// recharge. A job of 0, or a job number above the configured inspire_job, shows a tip. Only
    /// when both checks pass is the inspire request sent.
    /// </summary>
    void OnEncourage(GameObject go)
    {
        Card2pb.UserSociatyBoss data = GameRuntimeData.GameUserInfo.userSociatyBoss;
        if (InspirePrice(GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.inspire_times) > GameRuntimeData.userinfo.gem)
        {
            // isPopUp blocks the back key from closing this screen while the dialog is open.
            // closePopUp clears it on every button.
            isPopUp = true;
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, closePopUp, GotoVip, closePopUp);
        }
        else if (GameRuntimeData.GameUserInfo.userSociatyPersonal.job == 0 || GameRuntimeData.GameUserInfo.userSociatyPersonal.job > GameInfoDatabase.gameinfoConfig.sociatyBossConfig.inspire_job)
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.sociaty_job_to_inspire, closePopUp, closePopUp);
        }
        else
        {
            // For this third-party build only, the diamond spend is reported to a tracking helper
            // before the request. A price of 0 is not reported.
            if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
            {
                var inspirePrice = InspirePrice(GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.inspire_times);
                if (inspirePrice != 0)
                    UniCloudHelper.trackconsumecoin(MLString.Text00007, inspirePrice, "consume_coin", "consume_coin");
            }

            // The first check in the callback is the union id. When it is 0, the player is no
            // longer in a union, and the code shows the "fired" tip once and returns to the main
            // menu. The same guard, keyed on StateUnionLobby.share.isfired, is repeated in every
            // server callback in this class.
            WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.PublicErrorCodeResponse>(WWWURL.unionbossinspire, (Card2pb.PublicErrorCodeResponse response) =>
            {
                if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
                {
                    if (!StateUnionLobby.share.isfired)
                    {
                        StateUnionLobby.share.isfired = true;
                        TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                        {
                            StateUnionLobby.share.Back2MainMenu();
                        });
                    }
                }
                else
                {
                    // On success, the encourage panel and the main UI are redrawn and the
                    // countdown restarts from the refreshed inspire_time.
                    if (response.error == 1)
                    {
                        SoundPlayer2D.share.PlayEffect("icon_boss_guwu");
                        UpdateEncourage();
                        UpdateUI();
                        this.encourageTimer.Seconds = GameRuntimeData.GameUserInfo.userSociatyBoss.boss.inspire_time;
                    }
                    else if (response.error == 2)//不在同一公会
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.PlayerisnotinthisUnion);
                    }
                    else if (response.error == 3)//职位不够
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.Playerjobbug);
                    }
                    else if (response.error == 4)//砖石不够
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_ZuanShiBuZu);
                    }
                    else if (response.error == 5)//boss没召唤
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSisnoCall);
                    }
                    else if (response.error == 6)//boss挂了
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSiskilled);
                    }
                    else if (response.error == 7)//今日活动结束
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.TodaysBOSShuodongisfinish);
                    }
                    else if (response.error == 8)//活动快结束
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSactivityissoonfinish);
                    }
                }
            });
        }
    }

    /// <summary>
    /// Coroutine that loads the asset bundle named after the boss model without its "_boss" part,
    /// and waits a frame at a time until every bundle has loaded. It then spawns the model playing
    /// "idle". When a pivot exists, it moves the model under the pivot at local zero and scale one.
    /// </summary>
    IEnumerator InitBossModel()
    {
        var name = CurrentBoss.model.Replace("_boss", "");
        AssetBundleManager.Get().Load(name, null);

        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }

        if (AssetBundleManager.Get().IsAllLoad())
        {
            // The fixed position and the Y rotation of -160 apply only until the model is parented
            // to the pivot below, which resets its local position.
            bossmodel = BasePlayer.CreateAnimatedModel(name, new Vector3(1.863f, 0.05f, -0.324f), new Vector3(0, -160, 0));
            if (bossmodel == null)
                yield break;
            m_animation = bossmodel.GetComponent<Animation>();
            if (m_animation != null)
            {
                m_animation.Play("idle");
            }
            if (pivot != null)
            {
                bossmodel.transform.parent = pivot.transform;
                bossmodel.transform.localPosition = Vector3.zero;
                bossmodel.transform.localScale = new Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// Resolves the boss id into the enemy record, the battle enemy used for the display name, and
    /// the race text.
    /// </summary>
    void InitBoss()
    {
        CurrentBoss = GameInfoDatabase.FindEnemy(GameRuntimeData.GameUserInfo.userSociatyBoss.boss.id);
        Boss = GameInfoDatabase.FindBattleEnemy(CurrentBoss.id);
        InitRaceAddtiveDesc(CurrentBoss.race);
    }

    /// <summary>
    /// Races 1 to 4 each pick a counter hint text. Any other race leaves the label empty.
    /// </summary>
    void InitRaceAddtiveDesc(int race)
    {
        string str = string.Empty;
        if (race == 1)
        {
            str = MLString.TextUndeadCounterBoss;
        }
        else if (race == 2)
        {
            str = MLString.TextHumanCounterBoss;
        }
        else if (race == 3)
        {
            str = MLString.TextOrcCounterBoss;
        }
        else if (race == 4)
        {
            str = MLString.TextElfCounterBoss;
        }
        ui.label_boss_raceadditive.text = str;
    }

    /// <summary>
    /// Finds the lobby UI by its clone name and deactivates it, so it does not show behind this
    /// screen. Nothing happens when it is not found.
    /// </summary>
    void CloseUnionLobby()
    {
        GameObject uiUnionLobby = GameObject.Find("ui_unionlobby(Clone)");
        if (uiUnionLobby != null)
        {
            uiUnionLobby.SetActive(false);
        }
    }

    /// <summary>
    /// Tears down what InitUI created: the 3D root, the tip and the boss model. It also restores
    /// the default background and turns off the 3D camera. ui is nulled first, and
    /// OnInitBossBlood's callback checks for that before redrawing.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();

        ui = null;
        if (root3d != null)
        {
            UnityEngine.Object.Destroy(root3d);
        }

        StateManager.share.mainMenu.ChangeBackgroundDefault();

        StateManager.share.ngui_3d_camera.gameObject.SetActive(false);

        if (mTip != null)
        {
            UnityEngine.Object.Destroy(mTip.gameObject);
            mTip = null;
        }

        if (null != bossmodel)
        {
            UnityEngine.Object.Destroy(bossmodel);
            bossmodel = null;
        }
    }

    /// <summary>
    /// Returns the user card in the union boss formation at the given 1-based position. When no
    /// entry matches, id 0 is looked up, and a null result makes the slot show as empty.
    /// </summary>
    UserCardData GetHeroList(int position)
    {
        UserCardData card = null;
        int cardUserCarId = 0;
        var cards = GameRuntimeData.GameUserInfo.userInfo.sociatybossline;
        if (cards != null)
            foreach (var item in cards)
            {
                if (item.position == position)
                {
                    cardUserCarId = item.id;
                    break;
                }
            }
        card = GameRuntimeData.FindUserCardByUserCardId(cardUserCarId);
        return card;
    }

    /// <summary>
    /// Redraws the four formation slots. Empty slots show the add frame and open the team screen
    /// when clicked. Filled slots show the card icon and, when the card appears in super_card, the
    /// matching super_card_plus multiplier.
    /// </summary>
    void InitHeroitemUI()
    {
        for (int i = 0; i < 4; i++)
        {
            var item = heroObjs[i];
            if (item == null)
                continue;

            unionbosshero hi = item.GetComponent<unionbosshero>();
            if (hi == null)
                continue;

            UserCardData data = GetHeroList(i + 1);
            bool isSet = data != null;

            hi.sprite_add.enabled = !isSet;
            hi.label_jiabei.alpha = 0;

            // In English, slot 0's title label is replaced with the main card title.
            if (Config.Get().Language == LanguageType.en && i == 0)
            {
                item.transform.Find("mltext_ZhuJiang").GetComponent<UILabel>().text = MLString.maincardtitle;
            }

            if (!isSet)
            {
                var icon = GenericHelper.FindChildByName(item, "hero_icon", true);
                var icons = Icons.Get(icon);
                icon.gameObject.SetActive(false);
                hi.sprite_kuang.gameObject.SetActive(true);

                GenericHelper.NGUIOnClickSound(item, OnBtnFormat);
            }
            else
            {
                var icon = GenericHelper.FindChildByName(item, "hero_icon", true);
                var icons = Icons.Get(icon);
                icon.gameObject.SetActive(true);
                hi.sprite_kuang.gameObject.SetActive(false);
                if (icons != null)
                {
                    RewardInfo reward = new RewardInfo(data);
                    icons.Init(reward);
                    icons.ShowLevel();
                }

                var unionboss = GameRuntimeData.GameUserInfo.userSociatyBoss.boss;

                int count = unionboss.super_card.Count;
                for (int w = 0; w < count; w++)
                {
                    // super_card and super_card_plus are parallel lists read with the same index
                    // w. A card listed more than once ends up with the text of its last match.
                    if (unionboss.super_card[w] == data.card_id)
                    {
                        int addbei = unionboss.super_card_plus[w];
                        hi.label_jiabei.alpha = 1;
                        hi.label_jiabei.text = string.Format(MLString.unionbossaddbei, addbei);
                    }
                }
            }
        }
    }

    void ShowUnionLobby()
    {
        StateUnionLobby.share.Show();
    }
    void Update()
    {

    }

    /// <summary>
    /// Redraws from the current runtime data: the formation slots, the boss name, level and HP, the
    /// challenge counters and both ranks. Many callbacks call it after a response, and the
    /// 20-second-or-sooner poll in OnUpdate calls it too.
    /// </summary>
    public void UpdateUI()
    {
        InitHeroitemUI();

        Card2pb.UserSociatyBoss data = GameRuntimeData.GameUserInfo.userSociatyBoss;
        if (CurrentBoss != null)
        {
            ui.label_boss_name.text = MLExtension.name(Boss);
            ui.label_boss_level.text = "LV" + data.boss.level;

            // hp_rate is in hundredths of a percent. 7350 becomes 73.50, shown as "73.50%", and
            // m_targetv becomes 0.735.
            float bloodpercent = (data.boss.hp_rate) / 100.0f;
            ui.label_boss_bloodpercent.text = string.Format("{0:0.00}%", bloodpercent);
            m_targetv = bloodpercent / 100.0f;
        }

        var maxtime = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.free_times;
        var usedtime = data.personal_data.times;

        ui.btn_quick_match.gameObject.SetActive(FoughtAgainstBoss() > 0);

        // Remaining free challenges. With free_times 3 and times 1, the label shows 2. At 0 or
        // below, the label instead shows how many of item 200002 the player owns.
        int shengyutime = maxtime - usedtime;

        var itemData = GameRuntimeData.FindUserItem(200002L);
        var item = GameInfoDatabase.FindItem(200002L);
        int nownum = 0;

        if (item != null)
        {
            nownum = GameRuntimeData.GetItemCount(item.id);
        }

        ui.label_challenge_time.gameObject.SetActive(false);
        ui.label_buy_cost.gameObject.SetActive(false);
        ui.label_item_cost.gameObject.SetActive(false);
        if (shengyutime > 0)
        {
            ui.label_challenge_time.text = string.Format(MLString.vectornum, shengyutime);
            ui.label_challenge_time.gameObject.SetActive(true);
        }
        else
        {
            ui.label_item_cost.text = string.Format(MLString.vectornum, nownum);
            ui.label_item_cost.gameObject.SetActive(true);
        }

        //公会排名
        int unionRank = GetUnionRank(data.sociaty_rank);
        ui.label_union_rank.text = unionRank.ToString();
        if (unionRank == 0)
            ui.label_union_rank.text = MLString.Text00091;

        //个人排名
        unionRank = GetMyRank(data.personal_rank);
        ui.label_my_rank.text = unionRank.ToString();
        if (unionRank == 0)
            ui.label_my_rank.text = MLString.Text00091;

        //damage 动画
        Animator ani = ui.label_damage.GetComponent<Animator>();
        if (null != ani)
        {
            AnimatorStateInfo aniState = ani.GetCurrentAnimatorStateInfo(0);
            if (aniState.normalizedTime >= 1.0f || aniState.normalizedTime == 0.0f)
                ui.label_damage.gameObject.SetActive(false);
        }

        ui.label_match_times.gameObject.SetActive(false);
    }

    /// <summary>
    /// Linear search for the player's id in the personal rank list, which is assumed to be in rank
    /// order. Returns the 1-based place, or 0 when absent. A null list would throw.
    /// </summary>
    int GetMyRank(List<Card2pb.UserSociatyBossPersonalRank> list)
    {
        int myRank = 0;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            if (list[i].user_id == GameRuntimeData.userinfo.id)
            {
                myRank = i + 1;
                break;
            }
        }
        return myRank;
    }

    /// <summary>
    /// Same search as GetMyRank, but it compares union ids with the player's union id.
    /// </summary>
    static int GetUnionRank(List<Card2pb.UserSociatyBossSociatyRank> list)
    {
        int myRank = 0;
        for (int i = 0, count = list.Count; i < count; ++i)
        {
            if (list[i].sociaty_id == GameRuntimeData.GameUserInfo.userSociaty.id)
            {
                myRank = i + 1;
                break;
            }
        }
        return myRank;
    }

    void CloseEncorageItem(GameObject go)
    {
        ui.pgo_encourage_panel.SetActive(false);
    }

    void ToState()
    {
        ChangeState(null);
    }

    /// <summary>
    /// Clears the lobby's child state, shows the lobby again and resets the static inspire bonus so
    /// it does not carry into another battle.
    /// </summary>
    void OnBtnback(GameObject go)
    {
        StateUnionLobby.share.ToNull();
        ShowUnionLobby();
        InspireRate = 0f;
    }
    void OnBtnFormat(GameObject go)
    {
        StateMainMenu.share.ToTeam(GroupType.group_union_boss, FromWhere.from_unionboss);
    }
    void OnBtnRank(GameObject go)
    {
        ToUnionBossRank();
    }
    void OnBtnEncourage(GameObject go)
    {
        ui.pgo_encourage_panel.SetActive(true);
        UpdateEncourage();
    }

    /// <summary>
    /// Chooses the encouraged or unencouraged view from whether boss.inspire_time is positive. It
    /// then shows the price of the next inspire and restores the confirm button's text and sprite.
    /// </summary>
    void UpdateEncourage()
    {
        Card2pb.UserSociatyBoss data = GameRuntimeData.GameUserInfo.userSociatyBoss;
        if (data.boss.inspire_time > 0)
        {
            ui.pgo_encouraged.SetActive(true);
            ui.pgo_unencouraged.SetActive(false);
        }
        else
        {
            ui.pgo_encouraged.SetActive(false);
            ui.pgo_unencouraged.SetActive(true);
        }
        ui.label_cost_1000.alpha = 1;
        ui.label_cost_1000.text = InspirePrice(GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.inspire_times).ToString();
        ui.label_ok.text = MLString.encourage;
        {
            UISprite sp = GenericHelper.FindChildWidgetByName<UISprite>(ui.but_ok.gameObject, "Background");
            sp.spriteName = "new_all_zr_ann1";
        }
    }

    /// <summary>
    /// Sends the battle request first. Only if the player is still in a union does the callback
    /// pass RealFight through CheckCost. m_can_do blocks repeated taps in the meantime.
    /// </summary>
    void OnbtnFight(GameObject go)
    {
        if (m_can_do)
        {
            m_can_do = false;

            WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.newSociatyBattleResponse>(WWWURL.newSociatyBattle, (Card2pb.newSociatyBattleResponse response) =>
            {
                if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
                {
                    if (!StateUnionLobby.share.isfired)
                    {
                        StateUnionLobby.share.isfired = true;
                        TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                        {
                            StateUnionLobby.share.Back2MainMenu();
                        });
                    }
                }
                else
                {
                    CheckCost(RealFight);
                }
            });
        }

        var maxtime = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.free_times;
    }

    /// <summary>
    /// Quick fight: asks the server to resolve a challenge without entering battle. Codes 1 and 2
    /// play the hit effect, which re-enables the buttons when it ends, and 2 also plays the reborn
    /// effect. Codes 3, 4, 5 and 7 re-enable the buttons at once.
    /// </summary>
    void Onfakefight()
    {
        Card2pb.ChallengeBossRequest req = new Card2pb.ChallengeBossRequest();

        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.ChallengeBossRequest, Card2pb.ChallengeBossResponse>(WWWURL.unionbosschallengeboss, req, (Card2pb.ChallengeBossResponse r) =>
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
            {
                if (!StateUnionLobby.share.isfired)
                {
                    StateUnionLobby.share.isfired = true;
                    TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                    {
                        StateUnionLobby.share.Back2MainMenu();
                    });
                }
            }
            else
            {
                if (r.error == 1)
                {
                    StartCoroutine(ShowSlashFX(r));
                }
                else if (r.error == 2)
                {
                    StartCoroutine(ShowSlashFX(r));
                    StartCoroutine(ShowRebornFX());
                }
                else if (r.error == 4) //没有挑战次数
                {
                    m_can_do = true;
                }
                else if (r.error == 3) //挑战码不够
                {
                    m_can_do = true;
                }
                else if (r.error == 5)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSalreadydeathcannotfight);
                    m_can_do = true;
                }
                else if (r.error == 7)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.BossIsNotFighting);
                    m_can_do = true;
                }

                // Runs for every response code while the player is still in a union, so the
                // counters reflect the server's reply.
                UpdateUI();
            }
        });
    }



    /// <summary>
    /// Chooses the battle stage from the boss id. Ids that are not listed use 20140. The method
    /// then requests the battle card properties and, on success, stores them in BattleStatus and
    /// switches to the battle manager.
    /// </summary>
    void RealFight()
    {
        if (this.CurrentBoss.id == 3000030)
        {
            GameRuntimeData.currentStage = 20140;
        }
        else if (this.CurrentBoss.id == 3000040)
        {
            GameRuntimeData.currentStage = 20141;
        }
        else if (this.CurrentBoss.id == 3000050)
        {
            GameRuntimeData.currentStage = 20142;
        }
        else if (this.CurrentBoss.id == 3000060)
        {
            GameRuntimeData.currentStage = 20143;
        }
        else if (this.CurrentBoss.id == 3000070)
        {
            GameRuntimeData.currentStage = 20144;
        }
        else
        {
            GameRuntimeData.currentStage = 20140;
        }

        Card2pb.BattleCardsPropertyRequest req = new Card2pb.BattleCardsPropertyRequest();
        req.enemy_id = GameRuntimeData.currentStage;
        GameRuntimeData.currentFriend = 0;
        req.type = "sociaty_boss";

        // Checks after currentStage and currentFriend are already set, so these globals change
        // even when the boss has left and no request is sent.
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.boss.boss_state == CurrentStateType.LEAVE_BOSS)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSiskilled);
            return;
        }

        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.BattleCardsPropertyRequest, Card2pb.BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, req, (Card2pb.BattleCardsPropertyResponse response) =>
        {
            if (response == null)
            {
                Logger.Out("state union boss can not parse BattleCardsPropertyRangeResponse", LogLevel.ERROR);
                return;
            }
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
            {
                if (!StateUnionLobby.share.isfired)
                {
                    StateUnionLobby.share.isfired = true;
                    TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                    {
                        StateUnionLobby.share.Back2MainMenu();
                    });
                }
                return;
            }

            // Passes the response through BattleManager.JsonResponse before it is stored as the
            // battle info.
            response = BattleManager.share.JsonResponse(response);

            BattleStatus.battleInfo = response;
            BattleStatus.battleType = BattleType.UnionBoss;
            BattleStatus.isRealtime = false;
            Card2pb.UserSociatyBoss sociatyinfo = GameRuntimeData.GameUserInfo.userSociatyBoss;
            response = null;
            // Pre-battle snapshot: battle damage starts at 0, PrevDamage keeps the damage total so
            // far, and PrevRank defaults to -1 until the loop below finds the player.
            BossDamage = 0;
            PrevDamage = sociatyinfo.personal_data.current_damage;
            PrevRank = -1;
            // The boost rate is copied into the static only when a boost is active. Otherwise the
            // static is reset to 0.
            if (sociatyinfo.boss.inspire_time > 0)
            {
                InspireRate = m_inspireRate + fenmoInspireRate;
            }
            else
            {
                InspireRate = 0f;
            }

            for (int w = 0; w < sociatyinfo.personal_rank.Count; w++)
            {
                if (GameRuntimeData.userinfo.id == sociatyinfo.personal_rank[w].user_id)
                {
                    PrevRank = w + 1;
                    break;
                }
            }
            StateManager.share.ToBattleManager();
        });
    }

    /// <summary>
    /// Uses the same m_can_do gate and cost check as the normal fight, but runs the server-side
    /// challenge instead of a battle.
    /// </summary>
    void OnQuickFight(GameObject go)
    {
        if (m_can_do)
        {
            m_can_do = false;
            CheckCost(Onfakefight);
        }
    }

    /// <summary>
    /// Turns on the slash effect and plays "hit", then waits 0.2 s. If the damage animation is not
    /// mid-play, it shows the damage negated (1200 becomes "-1200") and waits another second. It
    /// then shows the rewards, redraws, returns to "idle" and sets m_can_do again.
    /// </summary>
    IEnumerator ShowSlashFX(Card2pb.ChallengeBossResponse r)
    {
        GameObject fxeffect = GenericHelper.FindChildByName(mUIRoot, "fx_effect");
        if (fxeffect != null)
        {
            fxeffect.SetActive(true);
        }
        if (m_animation != null)
        {
            m_animation.Play("hit");
        }

        yield return new WaitForSeconds(0.2f);
        Animator ani = ui.label_damage.GetComponent<Animator>();
        if (null != ani)
        {
            AnimatorStateInfo aniState = ani.GetCurrentAnimatorStateInfo(0);
            if (aniState.normalizedTime == 0.0f || aniState.normalizedTime >= 1.0f)
            {
                if (r != null)
                {
                    int damage = (-1) * r.damage;
                    ui.label_damage.text = damage.ToString();
                    ui.label_damage.gameObject.SetActive(true);
                    yield return new WaitForSeconds(1.0f);
                }
            }
        }
        if (StateManager.share.ngui_2d_root != null && r != null)
        {
            RewardShow.Create(StateManager.share.ngui_2d_root, false, false, string.Empty).Init(r.reward);
            UpdateUI();
        }

        if (m_animation != null)
        {
            m_animation.Play("idle");
        }
        if (fxeffect != null)
        {
            fxeffect.SetActive(false);
        }
        m_can_do = true;
    }


    /// <summary>
    /// Turns on the reborn effect and hides the model for 0.8 s, then shows the model while the
    /// effect runs another 1.2 s, 2 seconds in all. It ends by setting IsShowReborn so OnUpdate may
    /// trigger it again.
    /// </summary>
    IEnumerator ShowRebornFX()
    {
        GameObject fxreborneffect = GenericHelper.FindChildByName(root3d, "fx_change");

        if (fxreborneffect != null) fxreborneffect.SetActive(true);

        if (bossmodel != null) bossmodel.SetActive(false);

        yield return new WaitForSeconds(.8f);

        if (bossmodel != null) bossmodel.SetActive(true);

        yield return new WaitForSeconds(1.2f);

        if (fxreborneffect != null) fxreborneffect.SetActive(false);

        IsShowReborn = true;
    }


    /// <summary>
    /// Polls the boss state. The level is captured before the request, so a higher level in the
    /// callback means the boss came back, and the reborn effect is flagged. Redrawing is skipped
    /// when OnLeave has already nulled ui.
    /// </summary>
    void OnInitBossBlood()
    {
        int bindlevel = GameRuntimeData.GameUserInfo.userSociatyBoss.boss.level;
        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.unionbossupdate, (Card2pb.PublicResponse r) =>
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
            {
                if (!StateUnionLobby.share.isfired)
                {
                    StateUnionLobby.share.isfired = true;
                    TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                    {
                        StateUnionLobby.share.Back2MainMenu();
                    });
                }
            }
            else
            {
                if (bindlevel < GameRuntimeData.GameUserInfo.userSociatyBoss.boss.level)
                {
                    isreborn = true;
                }
                if (ui != null)
                {
                    UpdateUI();
                }
                // Set only on the in-union path. After a "fired" response, the next poll waits for
                // the 20-second fallback in OnUpdate.
                isResponseRecieve = true;
            }
        }, false, false);
    }

    void OnBtnRule(GameObject go)
    {
        isPopUp = true;
        WidgetStateHelp.Create(this, MLString.help_text_union_boss);
    }

    /// <summary>
    /// Runs the callback when free challenges remain, or when the player owns at least one of item
    /// 200002. Otherwise it opens the buy panel and sets m_can_do again. Example: free_times 3,
    /// times 3 and an item count of 0 open the panel.
    /// </summary>
    void CheckCost(DelegateManager.VoidDelegate CallBack)
    {
        var maxtime = GameInfoDatabase.gameinfoConfig.sociatyBossConfig.free_times;
        var usedtime = GameRuntimeData.GameUserInfo.userSociatyBoss.personal_data.times;

        if (usedtime >= maxtime && GameRuntimeData.GetItemCount(200002) <= 0)
        {
            OnBtnShowBuyPanel(null);
            m_can_do = true;
        }
        else
        {
            CallBack();
        }
    }

    void GotoVip()
    {
        WidgetStateRecharge.Create(share, mUIRoot, false);
    }

    /// <summary>
    /// Per-frame work, in order: the fired check, which stops everything else; the child state
    /// update; the chat hint; the inspire countdown; the boss labels; the health bars; the reborn
    /// trigger; the disappear timer; and the periodic poll.
    /// </summary>
    public override void OnUpdate()
    {
        // Once any callback has flagged the player as fired, this screen stops updating and waits
        // for the return to the main menu.
        if (StateUnionLobby.share.isfired)
            return;

        if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
        {
            StateUnionLobby.share.isfired = true;
            TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
            {
                StateUnionLobby.share.Back2MainMenu();
            });

            return;
        }

        if (current)
        {
            current.OnUpdate();
        }
        UpdateHint();
        var seconds = this.encourageTimer.Seconds;
        if (seconds == 0)
        {
            ui.label_last_time.alpha = 0f;
        }
        else
        {
            ui.label_last_time.alpha = 1f;
            // The TimeSpan is built from seconds, so 3725 shows as "01:02:05". The countdown label
            // also gets it through the localized format.
            var t = new TimeSpan(0, 0, seconds);
            ui.label_last_time.text = string.Format("{0:hh\\:mm\\:ss}", t);
            ui.label_countdown.text = string.Format(MLString.EncourageEffectLastTime1, t);
        }

        Card2pb.UserSociatyBoss data = GameRuntimeData.GameUserInfo.userSociatyBoss;
        if (CurrentBoss != null)
        {
            ui.label_boss_name.text = MLExtension.name(Boss);
            ui.label_boss_level.text = "LV" + data.boss.level;

            float bloodpercent = (data.boss.hp_rate) / 100.0f;
            ui.label_boss_bloodpercent.text = string.Format("{0:0.00}%", bloodpercent);
            m_targetv = bloodpercent / 100.0f;
        }

        if (ui == null)
            return;

        if (ui.slider_life == null)
            return;

        // The slider jumps straight to the target value. The trailing back bar then catches up
        // from above at 0.7 per second while the gap is 0.07 or more, and at 0.08 per second when
        // closer, and is clamped so it never drops below the slider.
        ui.slider_life.value = m_targetv;
        if (bossHPBack != null)
        {
            if (bossHPBack.fillAmount > ui.slider_life.value)
            {
                if (bossHPBack.fillAmount - ui.slider_life.value < 0.07f)
                {
                    bossHPBack.fillAmount -= Time.deltaTime * 0.08f;
                }
                else
                {
                    bossHPBack.fillAmount -= Time.deltaTime * 0.7f;
                }
                if (bossHPBack.fillAmount < ui.slider_life.value)
                {
                    bossHPBack.fillAmount = ui.slider_life.value;
                }
            }
            else if (bossHPBack.fillAmount < ui.slider_life.value)
            {
                bossHPBack.fillAmount = ui.slider_life.value;
            }
        }

        // Both flags must be set: isreborn comes from a level increase seen in a poll, and
        // IsShowReborn is false while the effect is already playing.
        if (IsShowReborn && isreborn) //血量初始化
        {
            IsShowReborn = false;
            isreborn = false;
            StartCoroutine(ShowRebornFX());
        }
        CaculateTime();
        timedelay += Time.deltaTime;
        // Polls once the server-given interval has passed and the previous poll has answered.
        // After 20 seconds it polls even when no answer has arrived, so a lost response does not
        // stop the polling.
        if (timedelay > GameRuntimeData.userinfo.update_http_offset_time && isResponseRecieve || timedelay > 20f)
        {
            isResponseRecieve = false;
            timedelay = 0;
            OnInitBossBlood();
            UpdateUI();
            InitNotes();
        }
    }

    /// <summary>
    /// Rebuilds the attack notes from boss.log. Earlier clones are destroyed, and the hidden
    /// "Labelnotes" template is cloned once per entry. Clones are added from the last entry to the
    /// first, with the table asked to reposition.
    /// </summary>
    void InitNotes()
    {
        var loglist = GetChallengeLogs();
        foreach (var item in noteobj)
        {
            if (item != null)
                Destroy(item);
        }
        var labeltext = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_notesgrid.gameObject, "Labelnotes");

        if (loglist != null && labeltext != null)
        {
            var obj = labeltext.gameObject;
            obj.SetActive(false);
            for (int i = loglist.Length - 1; i >= 0; --i)
            {
                GameObject newItem = NGUITools.AddChild(ui.pgo_notesgrid, obj);
                noteobj.Add(newItem);
                // Each raw log entry is passed through the chat notice formatter before display.
                newItem.GetComponent<UILabel>().text = TStateChatNoticeNew.onNoticeChange(loglist[i]);
                newItem.SetActive(true);
                ui.pgo_notesgrid.GetComponent<UITable>().repositionNow = true;
            }
        }
    }

    /// <summary>
    /// Moves the reward panel back from its off-screen x = 2000 park position and shows it.
    /// </summary>
    void OnBtnRewardBox(GameObject go)
    {
        ui.pgo_reward_panel.SetActive(true);
        ui.pgo_reward_panel.transform.localPosition = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// The "reward_item" child found in ShowRewardBoxReward. It is hidden and then cloned for each
    /// reward in OnShowRewardInfo.
    /// </summary>
    GameObject rewardItemPrefab;
    /// <summary>
    /// Looks up the reward id for the current boss level and replaces the list with that reward's
    /// details. The list may become null, which OnShowRewardInfo checks for.
    /// </summary>
    void GetRewardBoxReward()
    {
        rewardboxdetaillist.Clear();
        var id = GameInfoDatabase.FindUnionBossRewardid(GameRuntimeData.GameUserInfo.userSociatyBoss.boss.level);
        rewardboxdetaillist = GameInfoDatabase.FindReward(id);
    }

    /// <summary>
    /// Scans every child of the reward panel, including inactive ones, to bind the close and
    /// confirm buttons and to capture the panel and the item template. It then parks the panel
    /// off-screen and fills it with the rewards for the current level.
    /// </summary>
    void ShowRewardBoxReward()
    {
        rewardPosition = ui.pgo_reward_panel.transform.localPosition;
        var widgets = ui.pgo_reward_panel.GetComponentsInChildren<Transform>(true);
        GetRewardBoxReward();
        foreach (var widget in widgets)
        {
            if (widget.name.CompareTo("pgo_reward_panel") == 0)
                rewardPanel = widget.gameObject;
            else if (widget.name.CompareTo("btn_close_panel") == 0)
                UIEventListener.Get(widget.gameObject).onClick += OnCloseRewardInfo;
            else if (widget.name.CompareTo("btn_confirm_panel") == 0)
                UIEventListener.Get(widget.gameObject).onClick += OnCloseRewardInfo;
            else if (widget.name.CompareTo("reward_item") == 0)
            {
                rewardItemPrefab = widget.gameObject;
                rewardItemPrefab.SetActive(false);
            }
        }
        ui.pgo_reward_panel.transform.localPosition = new Vector3(2000, 0, 0);
        ui.pgo_reward_panel.SetActive(false);
        rewardPanel.SetActive(true);
        OnShowRewardInfo();
    }

    void OnCloseRewardInfo(GameObject go)
    {
        ui.pgo_reward_panel.transform.localPosition = new Vector3(2000, 0, 0);
        ui.pgo_reward_panel.SetActive(false);
    }

    /// <summary>
    /// Tip popup created on first use and reused after that. OnLeave destroys it.
    /// </summary>
    CommonTip mTip;
    Card2pb.RandRewardDetail detail;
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
    /// Detail shown by the last tip. When the pressed object is not in dic, the previous detail is
    /// shown again.
    /// </summary>
    Card2pb.RandRewardDetail m_detail = new Card2pb.RandRewardDetail();
    /// <summary>
    /// Maps each reward icon clone to its reward detail. Entries are removed when the clones are
    /// destroyed in OnShowRewardInfo.
    /// </summary>
    Dictionary<GameObject, Card2pb.RandRewardDetail> dic = new Dictionary<GameObject, Card2pb.RandRewardDetail>();
    /// <summary>
    /// Press handler for reward icons. Pressing shows the tip for that icon's detail, and releasing
    /// hides it.
    /// </summary>
    void Ontips(GameObject go, bool ispressed)
    {
        foreach (GameObject key in dic.Keys)
        {
            if (key == go)
            {
                m_detail = dic[key];
            }
        }
        RewardInfo pressedInfo = new RewardInfo(m_detail);
        if (ispressed)
        {
            ShowTip(pressedInfo);
        }
        else
        {
            HideTip();
        }
    }

    /// <summary>
    /// Destroys earlier reward clones and their dic entries, then creates one icon per reward
    /// detail from the template. Each icon gets a press handler for tips and is named after its
    /// object type, so the table's alphabetic sorting groups rewards by type.
    /// </summary>
    void OnShowRewardInfo()
    {
        if (rewardboxdetaillist == null)
            return;

        foreach (var item in rewardItems)
        {
            if (null != item)
            {
                if (dic.ContainsKey(item)) dic.Remove(item);

                // Detaching before Destroy takes the clone out of the grid at once. Destroy only
                // takes effect later in the frame, so without this the table could still lay out
                // the old item.
                item.transform.parent = null;
                UnityEngine.Object.Destroy(item);
            }
        }

        rewardItems.Clear();

        var item_grid = GenericHelper.FindChildByName(ui.pgo_reward_panel, "pgo_rewardbox_grid");
        UITable table = item_grid.GetComponent<UITable>();
        table.sorting = UITable.Sorting.Alphabetic;
        table.repositionNow = true;
        table.Reposition();
        foreach (Card2pb.RandRewardDetail rewardData in rewardboxdetaillist)
        {
            var newGoods = NGUITools.AddChild(item_grid, rewardItemPrefab);
            var icons = Icons.Get(newGoods);
            icons.Init(rewardData);
            icons.EnableCollider();
            icons.ShowObjectNum();
            newGoods.transform.localScale = rewardItemPrefab.transform.localScale;
            newGoods.SetActive(true);
            newGoods.transform.parent = item_grid.transform;
            UIEventListener.Get(newGoods).onPress = Ontips;
            rewardItems.Add(newGoods);
            dic.Add(newGoods, rewardData);
            RewardInfo info = new RewardInfo(rewardData);
            newGoods.name = info.ObjectType.ToString();
        }

        table.repositionNow = true;
    }


    /// <summary>
    /// Returns the log entries split on "|#|", keeping empty entries. Returns null when there is no
    /// boss or the log is empty.
    /// </summary>
    string[] GetChallengeLogs()
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.boss == null || string.IsNullOrEmpty(GameRuntimeData.GameUserInfo.userSociatyBoss.boss.log))
            return null;

        return GameRuntimeData.GameUserInfo.userSociatyBoss.boss.log.Split(sChallengeLogSplit, StringSplitOptions.None);
    }

    /// <summary>
    /// Toggles between the expanded and the collapsed note panel. Exactly one of the two is active
    /// after each click.
    /// </summary>
    void OnBtnShowNotes(GameObject go)
    {
        if (ui.pgo_attacknotes_panel.gameObject.activeSelf)
        {
            ui.pgo_attacknotes_panel.gameObject.SetActive(false);
            ui.pgo_attacknotes_panel_hide.gameObject.SetActive(true);
        }
        else
        {
            ui.pgo_attacknotes_panel.gameObject.SetActive(true);
            ui.pgo_attacknotes_panel_hide.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Same toggle as OnBtnShowNotes, driven by the collapsed panel's button.
    /// </summary>
    void OnBtnShowNoteshide(GameObject go)
    {
        if (ui.pgo_attacknotes_panel_hide.gameObject.activeSelf)
        {
            ui.pgo_attacknotes_panel.gameObject.SetActive(true);
            ui.pgo_attacknotes_panel_hide.gameObject.SetActive(false);
        }
        else
        {
            ui.pgo_attacknotes_panel.gameObject.SetActive(false);
            ui.pgo_attacknotes_panel_hide.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Fills the duration text and opens the call panel, binding the real call button each time it
    /// opens. It also hides the call button while the panel is open.
    /// </summary>
    void OnBtnShowCallBossPanel(GameObject go)
    {
        if (ui.pgo_callboss_panel != null)
        {
            InitCallBossPanel();
            ui.pgo_callboss_panel.SetActive(true);
            GenericHelper.NGUIOnClickSound(ui.btn_realcallboss.gameObject, OnBtnCallBoss);
        }

        if (ui.btn_callboss != null)
        {
            ui.btn_callboss.gameObject.SetActive(false);
        }
    }
    void OnBtnHideCallBossPanel(GameObject go)
    {
        if (ui.pgo_callboss_panel != null)
        {
            ui.pgo_callboss_panel.SetActive(false);
        }

        if (ui.btn_callboss != null)
        {
            ui.btn_callboss.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Refuses to call when the boss has already left today. Otherwise it asks the server to summon
    /// the boss. On success, the whole screen is rebuilt through InitUI. On codes 2 to 5, it shows
    /// the reason and stays in the hidden layout.
    /// </summary>
    void OnBtnCallBoss(GameObject go)
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.boss.boss_state == CurrentStateType.LEAVE_BOSS)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.TODAYSBOSSDISAPPEARPLEASECOMETOMORROW, 0));
            return;
        }


        WWWRequest wr = WWWRequestHelper.SendRequest2<Card2pb.PublicErrorCodeResponse>(WWWURL.callunionboss, (Card2pb.PublicErrorCodeResponse response) =>
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
            {
                if (!StateUnionLobby.share.isfired)
                {
                    StateUnionLobby.share.isfired = true;
                    TopbarPanel.PopupTip(string.Empty, MLString.union_fired, () =>
                    {
                        StateUnionLobby.share.Back2MainMenu();
                    });
                }
            }
            else
            {
                if (response.error == 1)
                {
                    InitUI();
                    ui.pgo_callboss_panel.gameObject.SetActive(false);
                }
                else if (response.error == 2)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.NOUnioncould);
                    HideEveryThing();
                }
                else if (response.error == 3)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.NoJobInUnion);
                    HideEveryThing();
                }
                else if (response.error == 4)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSalreadycalled);
                    HideEveryThing();
                }
                else if (response.error == 5)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.BOSSalreadydeath);
                    HideEveryThing();
                }
            }
        });
    }

    /// <summary>
    /// Opens the buy box for item 200002. The smallest and largest amounts are taken from the first
    /// and last buy entries, and UpdateUI runs after a purchase. Nothing opens when there are no
    /// buy entries.
    /// </summary>
    void OnBtnShowBuyPanel(GameObject go)
    {
        int itemId = 200002;

        Card2pb.BuyItem[] buyItems = GameInfoDatabase.FindBuyItems(itemId);

        if (buyItems == null || buyItems.Length == 0)
        {
            return;
        }

        int min = buyItems[0].num;
        int max = buyItems[buyItems.Length - 1].num;

        CBuyItemBox box = new CBuyItemBox();
        box.Init(this, mUIRoot, itemId, min, max, UpdateUI, null);
        box.Open();
    }

    /// <summary>
    /// Boss duration in seconds. Returns 0 when the boss data is missing.
    /// </summary>
    int GetKeepTime()
    {
        if (GameRuntimeData.GameUserInfo.userSociatyBoss == null || GameRuntimeData.GameUserInfo.userSociatyBoss.boss == null)
            return 0;
        return GameRuntimeData.GameUserInfo.userSociatyBoss.boss.keep_time;
    }

    void InitCallBossPanel()
    {
        float time = 0;
        // The division is on integers before the result becomes a float, so 150 seconds shows as 2
        // minutes.
        time = GetKeepTime() / 60;
        ui.label_callboss_lasttime.text = string.Format(MLString.BossCHIXUSHIJIAN, time);
    }

    /// <summary>
    /// Hidden layout: fight, inspire and boss info controls are hidden and the call button is
    /// shown. If a model was loaded, it is hidden and CurrentBoss is cleared, which stops the
    /// per-frame boss label updates.
    /// </summary>
    void HideEveryThing()
    {
        ui.btn_encourage.gameObject.SetActive(false);
        ui.btn_match.gameObject.SetActive(false);
        ui.btn_quick_match.gameObject.SetActive(false);
        ui.sprite_match_times.gameObject.SetActive(false);
        ui.label_bossdisappeartime.gameObject.SetActive(false);
        ui.label_boss_raceadditive.gameObject.SetActive(false);
        ui.label_boss_name.gameObject.SetActive(false);
        ui.btn_callboss.gameObject.SetActive(true);
        ui.slider_life.gameObject.SetActive(false);
        ui.pgo_attacknotes_panel.gameObject.SetActive(false);

        if (bossmodel)
        {
            bossmodel.SetActive(false);
            if (CurrentBoss != null)
            {
                CurrentBoss = null;
            }
        }
    }
    /// <summary>
    /// Visible layout, the reverse of HideEveryThing. The quick match button also depends on
    /// FoughtAgainstBoss. This does not reactivate a boss model that HideEveryThing deactivated.
    /// </summary>
    void ShowEveryThing()
    {
        ui.btn_encourage.gameObject.SetActive(true);
        ui.btn_match.gameObject.SetActive(true);
        ui.sprite_match_times.gameObject.SetActive(true);
        ui.btn_quick_match.gameObject.SetActive(FoughtAgainstBoss() > 0);
        
        ui.label_bossdisappeartime.gameObject.SetActive(true);
        ui.mltext_bossxiaoshidaojishi.text = MLString.Text_BossLeave;
        ui.label_boss_raceadditive.gameObject.SetActive(true);
        ui.label_boss_name.gameObject.SetActive(true);
        ui.btn_callboss.gameObject.SetActive(false);
        ui.slider_life.gameObject.SetActive(true);
        ui.pgo_attacknotes_panel.gameObject.SetActive(true);
    }
    /// <summary>
    /// Counts down the time left before the boss leaves, from startTime and keep_time. Example:
    /// keep_time 3600 with 600 seconds elapsed shows "00:50:00". The label is hidden at exactly
    /// zero and after it. Once time is past, IscallBOSS is set and CurrentState is set to SHOW_BOSS
    /// unless the debug flag is on.
    /// </summary>
    void CaculateTime()
    {
        nowTime = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.userinfo.now_server_time);
        if (GameRuntimeData.GameUserInfo.userSociatyBoss.boss.start_time > 0 && GameRuntimeData.userinfo.now_server_time >= GameRuntimeData.GameUserInfo.userSociatyBoss.boss.start_time)
        {
            var duringTime = nowTime - startTime;
            // TotalSeconds includes whole days, unlike the component sum in InitCurrentState.
            var elapsedSeconds = (int)duringTime.TotalSeconds;
            var keeptime = GetKeepTime();
            if (elapsedSeconds <= keeptime)
            {
                if (elapsedSeconds == keeptime)
                {
                    ui.label_bossdisappeartime.gameObject.SetActive(false);
                }
                else
                {
                    var lastTime = new TimeSpan(0, 0, keeptime - elapsedSeconds);
                    ui.label_bossdisappeartime.text = string.Format("{0:hh\\:mm\\:ss}", lastTime);
                    ui.mltext_bossxiaoshidaojishi.text = MLString.Text_BossLeave;
                    ui.label_bossdisappeartime.gameObject.SetActive(true);
                }
            }
            else
            {
                ui.label_bossdisappeartime.gameObject.SetActive(false);
                GameRuntimeData.IscallBOSS = 1;

                if (!Config.Get().DebugUnionBoss)
                    CurrentState = CurrentStateType.SHOW_BOSS;
            }
        }
    }
    /// <summary>
    /// True while a dialog or help popup opened from this screen is up. The back key then leaves
    /// the encourage panel and the screen open.
    /// </summary>
    public bool isPopUp = false;
    public void closePopUp()
    {
        isPopUp = false;
    }
    /// <summary>
    /// With a child state active, only the format and rank states receive the back key; any other
    /// child is only logged. Without a child, the back key closes the reward panel, then the
    /// encourage panel, and otherwise leaves for the lobby.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (mCurrent != null)
        {
            if (mCurrent.GetType() == typeof(StateUnionBossFormat) || mCurrent.GetType() == typeof(StateUnionBossRank))
            {
                mCurrent.OnBackKey(leftAction, rightAction);
            }
            else
            {
                UnityEngine.Debug.Log("mCurrent.name" + mCurrent.name);
            }
        }
        else
        {
            if (ui.pgo_reward_panel.activeSelf)
            {
                OnCloseRewardInfo(null);
            }
            else if (ui.pgo_encourage_panel.activeSelf)
            {
                if (!isPopUp)
                    CloseEncorageItem(null);
            }
            else
            {
                if (!isPopUp)
                    OnBtnback(null);
            }
        }
    }
    public static StateUnionBoss share { get { return mShare; } }

    protected StateUnionBossRank mStateUnionBossRank;
    protected StateTeam mStateTeam;
    protected union_boss_2d ui;

    public void ToUnionBossRank()
    {
        ChangeState(mStateUnionBossRank);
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
    /// Registers the rank and team child states, then ToState clears the active child so the boss
    /// screen itself is shown first.
    /// </summary>
    protected void AddStates()
    {
        mStateUnionBossRank = AddChild<StateUnionBossRank>();
        mStateTeam = AddChild<StateTeam>();
        ToState();
    }

    /// <summary>
    /// Creates the UI root from the "Union_Boss_2d" prefab and caches its generated component as
    /// ui. Most other methods depend on this field.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("Union_Boss_2d");
        ui = uiroot.GetComponent<union_boss_2d>();
    }
}
