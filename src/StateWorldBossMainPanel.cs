/*
 * Runs the world boss main screen as a scene state. On entry it builds the UI root and fills the
 * season, description and reward panels. It then asks the server for the player's reward bosses
 * and friend bosses and rebuilds one share item per boss under a grid. Every frame OnUpdate
 * redraws the score and the vigor countdown from the cooldown held by StateMoshenLeaving.share,
 * and it re-requests the boss list once the accumulated delay passes update_http_offset_time + 10
 * seconds. Opening a boss goes through InitCurrentBossPanel, which loads that boss's damage
 * ranking, HP and attack options. A chosen battle type then leads either to a sweep request or to
 * a battle-property request that hands off to the battle manager. Separate popups show a rotatable
 * 3D hero model and a boss reward panel whose tips open after a long press polled in Update;
 * isPopUp tells OnBackKey which popup to close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Card2pb;
using System.Linq;

/// <summary>
/// Scene state for the world boss screen. The single live instance is reached through share, which
/// OnEnter assigns before any UI is built.
/// </summary>
public class StateWorldBossMainPanel : SceneState
{
    public static StateWorldBossMainPanel share{get{return mShare;} }
    protected static StateWorldBossMainPanel mShare = null;
    /// <summary>
    /// The root component fetched in CreateUI. OnLeave sets it to null, so the no-boss popup
    /// callback in GetCurrentBoss checks it before it touches the panel.
    /// </summary>
    protected uiroot_worldbossmainpanel ui;
    /// <summary>
    /// Must run before InitUI, because every later method reads widgets through ui.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("uiroot_WorldBossMainPanel");
        ui = uiroot.GetComponent<uiroot_worldbossmainpanel >();
    }
    /// <summary>
    /// Filled in step with listshareitemobj by GetWorldBossList. OnBtnGotoAdventure scans it to see
    /// whether the player already owns one of the listed bosses.
    /// </summary>
    List<WorldBossShareItem> ListWorldBossShareItem =new List<WorldBossShareItem>();
    /// <summary>
    /// Static copy of the boss last loaded by GetCurrentBoss. SweepBoss, OnAtkBoss and
    /// OnBtnClickItem read its user_id and protect_id, so a boss must have been loaded before any
    /// attack button is used.
    /// </summary>
    public static Card2pb.WorldBossInfo WorldBossInfoCurrentBoss= new Card2pb.WorldBossInfo();
    /// <summary>
    /// Seconds is set from the boss's protect_time. While it is positive, OnBtnClickItem refuses
    /// the attack unless protect_id equals the current player's id.
    /// </summary>
    public CountdownTimer BossProtectTimer = new CountdownTimer();
    /// <summary>
    /// Set to a random 0, 1 or 2 after a model rotation and cast to ResManager.VoiceType for the
    /// voice clip.
    /// </summary>
    private static int voiceID = -1;

    /// <summary>
    /// Seconds accumulated since the last boss-list request. GetCurrentBoss sets it straight to the
    /// threshold so the next OnUpdate refreshes the list at once.
    /// </summary>
    float timedelay = 0f;

    public static int BossUserId = 0;
    public static int BossDamage = 0;

    /// <summary>
    /// IsNeedRefresh looks ids up here; InitWorldBossDescPanel empties it.
    /// </summary>
    List<int> listfriendworldbossid = new List<int>();//已经请求过数据的好友挑战武将id
    List<int> listRewardworldbossid = new List<int>();//已经请求过数据的奖励挑战武将id
    /// <summary>
    /// Share item GameObjects cloned into the grid. They are destroyed both before each list
    /// refresh and in OnLeave, so clones from a previous visit never pile up.
    /// </summary>
    List<GameObject> listshareitemobj = new List<GameObject>();//保存创建的去冒泡对象
    //武将类型选择
    int curskill = 1;

    /// <summary>
    /// Set by InitRewarHeroPanel when the season reward resolves to a card; OnBtnShowHeroIntroduce
    /// does nothing while it is null.
    /// </summary>
    RewardInfo ReawrdInfoHero;
    /// <summary>
    /// First reward detail of the season reward, shown by Ontips while its icon is held down.
    /// </summary>
    RewardInfo RewardInfoItem;

    /// <summary>
    /// Guards OnBtnGotoAdventure against repeated taps while its request is pending; it is cleared
    /// in both outcomes of the callback.
    /// </summary>
    bool isGotoAdventure;

    /// <summary>
    /// Replaced by OnTip only when the pressed icon has a matching entry in mRandRewardDetail;
    /// otherwise the value from the previous press is shown.
    /// </summary>
    RewardInfo tipsinfo;
    /// <summary>
    /// Created lazily by ShowTip and only hidden afterwards, so one tip object is reused.
    /// </summary>
    CommonTip mTip;

    /// <summary>
    /// Added to ui.gameObject the first time no bosses are listed. Later empty lists only restart
    /// its animation.
    /// </summary>
    HeroImage mHeroImage;

    /// <summary>
    /// Hero introduce panel. It is loaded from resources on first use and destroyed by
    /// OnHeroPanelClose, so the next opening loads it again.
    /// </summary>
    GameObject heropanel;
    GameObject pivot;
    /// <summary>
    /// The 3D hero model under the panel's pivot3d child. setHero destroys any previous model
    /// before it loads a new one.
    /// </summary>
    GameObject model;
    /// <summary>
    /// False while UpdateModelDefaultAnimation cycles its clips; it is set back to true when a
    /// sequence or a delayed return to idle finishes.
    /// </summary>
    bool IsFinishAni;
    bool IsModelLoad;
    string speakName;
    private Animation m_animation;
    /// <summary>
    /// True from a touch that began on the model until the touch ends. While it is true, horizontal
    /// drag rotates the model.
    /// </summary>
    bool isHitModel = false;
    bool m_isRotateModel = false;
    /// <summary>
    /// Holds the length of the last random clip played after a rotation.
    /// </summary>
    float m_anitimer = 3;
    
    #region current boss panel
    /// <summary>
    /// Ranking row objects cloned into the current boss table. They are cleared together with
    /// listCurrentBossRecordItem by GetCurrentBoss and CloseCurrentBossPanel.
    /// </summary>
    List<GameObject> listcurrentbossitem = new List<GameObject>(); //boss信息里显示的伤害排行物体
    List<CurrentBossRecordItem> listCurrentBossRecordItem = new List<CurrentBossRecordItem>();// boss信息里显示的伤害排行父类
    /// <summary>
    /// Position of CurrentBattleType inside listbossbattletype for the add and reduce buttons. It
    /// starts at 0 and wraps at both ends. GetCurrentBoss declares a local of the same name for row
    /// numbering, which does not touch this field.
    /// </summary>
    int index;
    #endregion
    #region 挑战BOSS
    //挑战boss类型，根据选择扣除的体力和增加的得分
    public int intType;
    /// <summary>
    /// Set to the chosen battle type's vigor value and compared with the count of item 110002 when
    /// sweeping.
    /// </summary>
    int TicktCost;
    /// <summary>
    /// Gem price of the missing sweep items, computed in OnBtnClickItem and checked again by
    /// UseGemToSweep.
    /// </summary>
    int SweepGem;
    Card2pb.BossBattleType CurrentBattleType = new Card2pb.BossBattleType();
    /// <summary>
    /// Assigned the configuration list itself in GetCurrentBoss. Sorting it by type therefore also
    /// reorders GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type, which
    /// UpdateCurrentBossPanel and OnBtnClickItem0 to 2 index directly.
    /// </summary>
    List<Card2pb.BossBattleType> listbossbattletype = new List<Card2pb.BossBattleType>();
    //返回boss战斗结果
    List<Card2pb.BattleLog> mbattlelog = new List<Card2pb.BattleLog>();
    /// <summary>
    /// When true, and the player already has a battle log entry on this boss, the attack buttons
    /// sweep instead of opening a battle. OnBtnClickCheckMark toggles it.
    /// </summary>
    bool IsSweepModel=true;
    #endregion
    #region sweep panel
    /// <summary>
    /// Reward details for the sweep result popup. At most the first four are shown, and OnTip maps
    /// icons 1 to 4 onto indexes 0 to 3.
    /// </summary>
    List<Card2pb.RandRewardDetail> mRandRewardDetail = new List<Card2pb.RandRewardDetail>();
    #endregion

    /// <summary>
    /// The player's stack of item 200113 after InitmItem, or null when the player has none.
    /// </summary>
    Card2pb.UserItem mItem = new Card2pb.UserItem();

    /// <summary>
    /// Tip used only by the boss reward panel, separate from mTip. OnBtnCloseWorldBossPanel
    /// destroys it rather than hiding it.
    /// </summary>
    CommonTip mBossTip;
    /// <summary>
    /// The four reward lists below are refilled by InitWorldBossRewardShowPanel and indexed by
    /// OnBosstips, slot n mapping to entry n.
    /// </summary>
    List<Card2pb.RandRewardDetail> sundetaillist = new List<Card2pb.RandRewardDetail>();
    List<Card2pb.RandRewardDetail> mvpdetaillist = new List<Card2pb.RandRewardDetail>();
    List<Card2pb.RandRewardDetail> firstdetaillist = new List<Card2pb.RandRewardDetail>();
    List<Card2pb.RandRewardDetail> killdetaillist = new List<Card2pb.RandRewardDetail>();

    Card2pb.RandRewardDetail mdetail = new Card2pb.RandRewardDetail();

    /// <summary>
    /// Order matters: share must be set before InitUI, and CreateUI must run before InitUI because
    /// InitUI sends the first list request and wires the buttons.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();
        InitUI();
        MusicPlayer2D.share.PlayOnHome();
    }
    public override void OnLeave()
    {
        // Destroys the share item clones before the base teardown, then drops ui so late callbacks
        // can detect that the state was left.
        if (listshareitemobj != null)
        {
            foreach (GameObject go in listshareitemobj)
            {
                Destroy(go);
            }
            listshareitemobj.Clear();
        }
        timedelay = 0;
        base.OnLeave();
        ui = null;
    }

    public override void OnUpdate()
    {
        // Forwards the frame to current when one is set, before this screen's own refresh.
        if (current)
            current.OnUpdate();

        ui.label_mybossmark.text = GameRuntimeData.userinfo.worldboss_score.ToString();
        timedelay += Time.deltaTime;

        // Periodic refresh: with update_http_offset_time at 20, the boss list is requested again
        // about every 30 seconds.
        if (timedelay > GameRuntimeData.userinfo.update_http_offset_time + 10)
        {
            timedelay = 0f;
            GetWorldBossList();
        }

        #region auto update vigor
        // The remaining cooldown is stored one second higher than the server value, because
        // SweepBoss and OnAtkBoss add 1 to a positive cooldown; the -1 here takes it off again.
        int seconds = StateMoshenLeaving.share.active_refresh_colling;
        int mins = 0;
        if (seconds > 0)
        {
            // mins is the number of vigor points still regenerating, rounded up. With a 300-second
            // step: 601 seconds gives 600/300 = 2 with remainder 0, so 2. 450 seconds gives
            // 449/300 = 1 with remainder 149, so it rounds up to 2.
            mins = (seconds - 1) / GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            int i = (seconds - 1) % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            if (i > 0)
            {
                mins++;
            }

            // could auto update vigor.
            StateMoshenLeaving.share.mCurVigor = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor - mins;
        }

        int lefttime = 0;
        if (seconds > 1)
        {
            // Time until the next single point. 450 seconds with a 300 step gives 149. 601 gives
            // remainder 0, which is shown as a full 300. A cooldown of 1 or less leaves 0.
            lefttime = (seconds -1) % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            if (lefttime == 0)            
                lefttime = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
        }

        // Split into hours, minutes and seconds for the format string; 149 seconds becomes 0, 2,
        // 29.
        TimeSpan time_span = new TimeSpan(0, 0, lefttime);
        ui.label_leftjingli.text = string.Format(MLString.vigorcolling, time_span.Hours, time_span.Minutes, time_span.Seconds);

        ui.label_jingli.text = StateMoshenLeaving.share.mCurVigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
        // The countdown label is only visible while vigor is below the maximum.
        ui.label_leftjingli.gameObject.SetActive(StateMoshenLeaving.share.mCurVigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);
        #endregion
    }

    #region panel responses

    /// <summary>
    /// 初始化世界BOSS主界面及跳转界面数据
    /// </summary>
    void InitUI()
    {
        // Clears the adventure guard each time the screen is entered.
        isGotoAdventure = false;
        ui.label_titlebosslist.text = MLString.WorldBossTitle;
        GetWorldBossList();
        InitWorldBossDescPanel();

    }

    /// <summary>
    /// 获取好友挑战BOSS列表
    /// </summary>
    public void GetWorldBossList()
    {
        // Old clones are destroyed and both lists emptied before the request is sent, so the grid
        // is rebuilt from the response alone. The grid is empty until the response arrives.
        if (listshareitemobj != null)
        {
            foreach (GameObject go in listshareitemobj)
            {
                Destroy(go);
            }
            ListWorldBossShareItem.Clear();
            listshareitemobj.Clear();
        }


        WWWRequestHelper.SendRequest2<GetFriendWorldBossResponse>(WWWURL.GetFriendWorldBoss, delegate (GetFriendWorldBossResponse r)
        {

            if (r != null)
            {
                // isRaid follows only the friend boss list; the reward list does not affect it.
                if (r.friendworldboss != null && r.friendworldboss.Count > 0)
                {
                    StateMainStage.share.isRaid = true;
                }
                else
                {
                    StateMainStage.share.isRaid =false;
                }

                // The list title starts hidden and is shown again only if either list has entries.
                ui.label_titlebosslist.gameObject.SetActive(false);
                if (r.rewardworldboss != null && r.rewardworldboss.Count > 0)
                {
                    ui.label_titlebosslist.gameObject.SetActive(true);
                    List<Card2pb.RewardWorldBoss> rewordlist = r.rewardworldboss;//r是网络端传过来的数据
                    // rewordlist is the response's own list, so the loop below walks the sorted
                    // order. The player's own entries come first, then ascending id; ids 5 (own),
                    // 9, 2 become 5, 2, 9.
                    rewordlist.Sort((Card2pb.RewardWorldBoss x, Card2pb.RewardWorldBoss y) =>
                    {
                        if (x.player_id == GameRuntimeData.userinfo.id && y.player_id != GameRuntimeData.userinfo.id)
                        {
                            return -1;
                        }
                        if (y.player_id == GameRuntimeData.userinfo.id && x.player_id != GameRuntimeData.userinfo.id)
                        {
                            return 1;
                        }
                        return x.id.CompareTo(y.id);
                    });

                    foreach (Card2pb.RewardWorldBoss respon in r.rewardworldboss)
                    {
                        // The template stays inactive so that only the activated clones appear;
                        // each clone is switched on after Init.
                        ui.widget_worldbossshareitem.gameObject.SetActive(false);

                        GameObject go = NGUITools.AddChild(ui.grid_bossshare.gameObject, ui.widget_worldbossshareitem.gameObject);
                        WorldBossShareItem bi = go.AddComponent<WorldBossShareItem>();
                        bi.Init(respon);//初始化每个boss

                        go.SetActive(true);
                        listshareitemobj.Add(go);
                        ListWorldBossShareItem.Add(bi);
                    }
                    ui.pgo_worldbossitemlist.SetActive(true);
                }

                if (r.friendworldboss != null && r.friendworldboss.Count > 0)
                {
                    ui.label_titlebosslist.gameObject.SetActive(true);
                    List<Card2pb.WorldBossInfo> infolist = r.friendworldboss;
                    // Friend bosses use the same own-first rule, then ascending time. They are
                    // cloned after the reward bosses, into the same grid and lists.
                    infolist.Sort((Card2pb.WorldBossInfo x, Card2pb.WorldBossInfo y) =>
                    {
                        if (x.user_id == GameRuntimeData.userinfo.id && y.user_id != GameRuntimeData.userinfo.id)
                        {
                            return -1;
                        }
                        if (y.user_id == GameRuntimeData.userinfo.id && x.user_id != GameRuntimeData.userinfo.id)
                        {
                            return 1;
                        }
                        return x.time.CompareTo(y.time);
                    });
                    foreach (Card2pb.WorldBossInfo respon in r.friendworldboss)
                    {
                        ui.widget_worldbossshareitem.gameObject.SetActive(false);

                        GameObject go = NGUITools.AddChild(ui.grid_bossshare.gameObject, ui.widget_worldbossshareitem.gameObject);
                        WorldBossShareItem bi = go.AddComponent<WorldBossShareItem>();//初始化每个boss
                        bi.Init(respon);

                        go.SetActive(true);
                        listshareitemobj.Add(go);
                        ListWorldBossShareItem.Add(bi);

                    }
                    ui.pgo_worldbossitemlist.SetActive(true);
                }
                // Repositioned once, after every clone has been added.
                ui.grid_bossshare.GetComponent<UIGrid>().Reposition();
                // With neither list populated, the list is hidden and the placeholder texture with
                // an animated hero image is shown instead.
                if ((r.friendworldboss ==null || r.friendworldboss.Count ==0) && (r.rewardworldboss==null||r.rewardworldboss.Count==0))
                {
                    ui.pgo_worldbossitemlist.SetActive(false);
                    ui.pgo_queentexture.SetActive(true);
                    ui.gameObject.SetActive(true);
                    if (mHeroImage == null)
                    {
                        mHeroImage = ui.gameObject.AddComponent<HeroImage>();
                        mHeroImage.type = HeroImage.Type.ANIMATION;
                        mHeroImage.Init(ui.gameObject, "hero11070", true, 1f, "_anim_raid_1", true, 3005);
                    }
                    else
                    {
                        mHeroImage.setAnimation();
                    }
                    mHeroImage.gameObject.SetActive(true);
                }
                else
                {
                    ui.gameObject.SetActive(true);
                    ui.pgo_queentexture.SetActive(false);
                }
                // Redraws the attack buttons, which depend on mbattlelog from the last boss that
                // was opened.
                UpdateCurrentBossPanel();
            }
            else
            {
                // A null response counts as no raid.
                StateMainStage.share.isRaid = false;
            }
        }, false, false, 100);
    }

    /// <summary>
    /// Returns true unless worldbossid is already in listfriendworldbossid. An empty list always
    /// gives true, and duplicates in the list change nothing.
    /// </summary>
    bool IsNeedRefresh(int worldbossid)
    {
        bool isrefresh = true;
        if (listfriendworldbossid == null || listfriendworldbossid.Count == 0)
        {
            return isrefresh;
        }
        foreach (int bossid in listfriendworldbossid)
        {
            if (bossid ==worldbossid)
            {
                isrefresh = false;
            }
        }
        return isrefresh;
    }


    /// <summary>
    /// Same rule as IsNeedRefresh, applied to listRewardworldbossid.
    /// </summary>
    bool IsNeedWorldBossRefresh(int worldbossid)
    {
        bool isrefresh = true;
        if (listRewardworldbossid == null || listRewardworldbossid.Count == 0)
        {
            return isrefresh;
        }
        foreach (int bossid in listRewardworldbossid)
        {
            if (bossid == worldbossid)
            {
                isrefresh = false;
            }
        }
        return isrefresh;
    }




    /// <summary>
    /// 初始化世界boss主界面描述面板
    /// </summary>
    void InitWorldBossDescPanel()
    {
        // The notice text is split on '-'. Only the first two parts are used, and each loses its
        // first five characters. The text therefore needs a '-' and at least five characters on
        // each side, or Substring throws.
        string noticecontent = TStateChatNoticeNew.onNoticeChange(GameRuntimeData.userinfo.season_desc);
        if (noticecontent != null)
        {
            string[] time = noticecontent.Split('-');
            string starttime = time[0].Substring(5);
            string endtime = time[1].Substring(5);
            ui.label_titlenotice.text = starttime + "-" + endtime;
        }
        ui.label_season.text = string.Format(MLString.ScoreRingSeason, GameRuntimeData.userinfo.scorepvp_season);
        ui.label_seasondesc.text = TStateChatNoticeNew.onNoticeChange(GameInfoDatabase.gameinfoConfig.worldBossConfig.worldboss_desc);
        // Must run before the button wiring below; it decides which reward icon and press handler
        // the panel shows.
        InitRewarHeroPanel();
        ui.label_mybossmark.text = GameRuntimeData.userinfo.worldboss_score.ToString();
        ui.label_myrank.text = GameRuntimeData.userinfo.worldboss_rank.ToString();
        // Empties both id caches each time the description panel is initialised.
        listfriendworldbossid.Clear();
        listRewardworldbossid.Clear();


        UILabel label_attack = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_world_currentboss_panel, "Label_Attack");
        label_attack.text = MLString.Text00205;

        // Each button gets its click handler with a click sound here. The attack buttons are wired
        // later, when a boss panel is loaded.
        GenericHelper.NGUIOnClickSound(ui.btn_goto_adventure.gameObject, OnBtnGotoAdventure);
        GenericHelper.NGUIOnClickSound(ui.btn_rewardbox.gameObject, OnBtnRank);
        GenericHelper.NGUIOnClickSound(ui.btn_close_currentbosspanel.gameObject, CloseCurrentBossPanel);
        GenericHelper.NGUIOnClickSound(ui.btn_close_ranklist.gameObject, OnBtnCloseWorldBossPanel);
        GenericHelper.NGUIOnClickSound(ui.btn_close_gain02.gameObject, OnBtnCloseGainPanel);
        GenericHelper.NGUIOnClickSound(ui.btn_close_gain01.gameObject, OnBtnCloseGainPanel);

    }

    /// <summary>
    /// Reads the first world boss reward row of type 5. If its reward_id is itself a card id, the
    /// card is shown and pressing it opens the hero panel. Otherwise the first reward detail is
    /// used: a card type shows that card, and any other type shows an item icon with a press tip.
    /// No row, or an empty detail list, leaves the panel untouched.
    /// </summary>
    void InitRewarHeroPanel()
    {
        GameObject pgo_pic_hero = ui.pgo_pic_hero;
        GameObject pgo_pic_item = ui.pgo_pic_item;
        RewardPvpScoreArena[] r = GameInfoDatabase.FindRewardWorldBossByType(5);
        if (r.Length > 0)
        {
            RewardPvpScoreArena rewardpvp = r[0];
            List<RandRewardDetail> rewardinfo = GameInfoDatabase.FindReward(rewardpvp.reward_id);
            Card card = new Card();
            card = GameInfoDatabase.FindCard(rewardpvp.reward_id);
            if (card != null)
            {
                ReawrdInfoHero = new RewardInfo(card);
                ReawrdInfoHero.RimName = "jnk";
                ui.btn__reward_hero_info.gameObject.SetActive(true);

                Icons icons = Icons.Get(ui.pgo_rewardicon);
                icons.Init(ReawrdInfoHero);
                icons.EnableCollider();
                // The delegate ignores state, so OnBtnShowHeroIntroduce runs on press and on
                // release alike.
                UIEventListener.Get(ui.pgo_rewardicon).onPress = delegate (GameObject go, bool state)
                {
                    OnBtnShowHeroIntroduce(go);
                };
            }
            else if (rewardinfo != null && rewardinfo.Count > 0)
            {
                RewardInfoItem = new RewardInfo(rewardinfo[0]);
                if (rewardinfo[0].type == (int)RewardType.Card)
                {
                    pgo_pic_hero.SetActive(true);
                    pgo_pic_item.SetActive(false);

                    card = GameInfoDatabase.FindCard(rewardinfo[0].object_id);
                    if (card != null)
                    {
                        ReawrdInfoHero = new RewardInfo(card);
                        ReawrdInfoHero.RimName = "jnk";
                        ui.btn__reward_hero_info.gameObject.SetActive(true);

                        Icons cardicons = Icons.Get(ui.pgo_rewardicon);
                        cardicons.Init(ReawrdInfoHero);
                        cardicons.EnableCollider();
                        UIEventListener.Get(ui.pgo_rewardicon).onPress = delegate (GameObject go, bool state)
                        {
                            OnBtnShowHeroIntroduce(go);
                            };
                    }
                }
                else
                {
                    pgo_pic_hero.SetActive(false);
                    pgo_pic_item.SetActive(true);
                    Icons icons = Icons.Get(ui.pgo_rewardicon);
                    icons.Init(rewardinfo[0]);
                    // The tip text on the icon is the reward quantity.
                    icons.TipText = rewardinfo[0].object_num.ToString();
                    icons.EnableCollider();
                    UIEventListener.Get(ui.pgo_rewardicon).onPress = Ontips;
                }

            }
        }
    }
    /// <summary>
    /// Press shows the season reward tip and release hides it, so the tip is visible only while
    /// held.
    /// </summary>
    void Ontips(GameObject go, bool ispressed)
    {
        if (ispressed)
        {
            ShowTip(RewardInfoItem);
        }
        else
        {
            HideTip();
        }
    }
    /// <summary>
    /// Picks the detail whose index matches the pressed sweep icon (icon 1 is entry 0, and so on)
    /// and shows it while the icon is held.
    /// </summary>
    void OnTip(GameObject go, bool ispressed)
    {
        if (ispressed)
        {
            if (go == ui.pgo_icon_1)
            {
                if (mRandRewardDetail.Count > 0)
                {
                    tipsinfo = new RewardInfo(mRandRewardDetail[0]);
                }
            }
            else if (go == ui.pgo_icon_2)
            {
                if (mRandRewardDetail.Count > 1)
                {
                    tipsinfo = new RewardInfo(mRandRewardDetail[1]);
                }
            }
            else if (go == ui.pgo_icon_3)
            {
                if (mRandRewardDetail.Count > 2)
                {
                    tipsinfo = new RewardInfo(mRandRewardDetail[2]);
                }
            }
            else if (go == ui.pgo_icon_4)
            {
                if (mRandRewardDetail.Count > 3)
                {
                    tipsinfo = new RewardInfo(mRandRewardDetail[3]);
                }
            }
            ShowTip(tipsinfo);
        }
        else
        {
            HideTip();
        }
    }


    /// <summary>
    /// Null input is ignored. The tip is created once and then reused with new content.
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
    /// isPopUp is set so that OnBackKey closes this panel.
    /// </summary>
    void OnBtnShowHeroIntroduce(GameObject go)
    {
        if (ReawrdInfoHero != null)
        {
            isPopUp = true;
            OnShowRewardCardInfo(ReawrdInfoHero);
        }
    }

    /// <summary>
    /// 显示btn_showhint的武将信息面板
    /// </summary>
    /// <param name="rewardInfo"></param>
    public void OnShowRewardCardInfo(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return;

        if (heropanel == null)
        {
            GameObject go = ResManager.LoadRes<GameObject>("ui_new/panel_hero_introduce");
            heropanel = NGUITools.AddChild(mUIRoot, go);
        }
        heropanel.SetActive(true);
        Card card = GameInfoDatabase.FindCard(rewardInfo.ObjectID);
        // The model loads asynchronously in setHero; the labels below are filled before it
        // appears.
        StartCoroutine(setHero(card));
        // set close button;
        GameObject btnClose = GenericHelper.FindChildByName(heropanel, "btn_close");
        GenericHelper.NGUIOnClickSound(btnClose, OnHeroPanelClose);

        // set name;
        UILabel labelName = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_name");
        labelName.text = rewardInfo.ObjectName;
        UISprite labelSpr = GenericHelper.FindChildWidgetByName<UISprite>(labelName.gameObject, "Sprite");
        // The grade picks the sprite, so grade 4 gives "star4".
        labelSpr.spriteName = "star" + card.grade;
        // set vocation;
        UILabel labelDesc1 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc1");
        // Newlines are flattened to spaces so the vocation fits on one label line.
        labelDesc1.text = card.vocation_des().Replace('\n', ' ');
        // set introduce;
        UILabel labelDesc2 = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_desc2");
        labelDesc2.text = rewardInfo.ObjectDesc;
        for (int i = 1; i <= 4; ++i)
        {
            string panelName = "Skill" + i;
            GameObject panel = GenericHelper.FindChildByName(heropanel, panelName);
            if (panel == null)
                continue;

            // All highlights are cleared first; UpdateCurSkill turns on the one for the selected
            // slot.
            GameObject goHighlight = GenericHelper.FindChildByName(panel, "highlight1");
            if (goHighlight != null)
            {
                goHighlight.SetActive(false);
            }

            UISprite skill = GenericHelper.FindChildWidgetByName<UISprite>(panel, "skill");
            if (null == skill)
            {
                Debug.LogError("ui_widget_hero_introduce.prefab can not find skill time");
                continue;
            }

            GameObject obj = skill.gameObject;
            skill.spriteName = "bg_1";
            // The slot index and reward are stored on the skill object, so OnSkill can read them
            // back from the clicked GameObject.
            TmpSkillItemOfrewardinfo item = TmpSkillItemOfrewardinfo.GetItem(obj);
            item.index = i;
            item.reward = rewardInfo;
            GenericHelper.NGUIOnClickSound(obj, OnSkill);

            // set skill icon;
            UITexture skillPic = GenericHelper.FindChildWidgetByName<UITexture>(panel, "icon");
            GameObject obj_lock = GenericHelper.FindChildByName(panel, "lock");

            obj_lock.SetActive(false);
            int skillid = 0;
            switch (i)
            {
                case 1:
                    skillid = card.skill_id_1;
                    break;
                case 2:
                    skillid = card.skill_id_2;
                    break;
                case 3:
                    skillid = card.skill_id_3;
                    break;
                case 4:
                    skillid = card.skill_id_4;
                    break;
            }
            // A missing skill config hides the icon and leaves the slot without a picture.
            SkillDataInfo skillinfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
            if (skillinfo == null)
            {
                skillPic.enabled = false;
                obj_lock.SetActive(false);
            }
            else
            {
                skillPic.enabled = true;
                skillPic.mainTexture = ResManager.LoadTexture(skillinfo.icon);
            }

            // when open panel, it will auto click skill 1;
            if (i == curskill)
                UpdateCurSkill(i, rewardInfo);
        }
    }
    /// <summary>
    /// 玩家点击 “技能” 按键的消息回应处理
    /// </summary>
    /// <param name="go"></param>
    void OnSkill(GameObject go)
    {
        string panelName = "Skill" + curskill;
        GameObject panel = GenericHelper.FindChildByName(heropanel, panelName);
        if (panel == null)
            return;

        GameObject goHighlight = GenericHelper.FindChildByName(panel, "highlight1");
        if (goHighlight != null)
        {
            goHighlight.SetActive(false);
        }

        TmpSkillItemOfrewardinfo item = TmpSkillItemOfrewardinfo.GetItem(go);

        curskill = item.index;
        RewardInfo reward = item.reward;
        UpdateCurSkill(curskill, reward);
    }

    /// <summary>
    /// Looks up the card's skill for slot index 1 to 4 and writes its name and level-0 description.
    /// Both labels are emptied when the skill is not configured. An index outside 1 to 4 leaves
    /// skillid 0.
    /// </summary>
    void UpdateCurSkill(int index, RewardInfo reward)
    {
        string panelName = "Skill" + index;
        GameObject panel = GenericHelper.FindChildByName(heropanel, panelName);
        if (panel == null)
            return;

        Card card = GameInfoDatabase.FindCard(reward.ObjectID);
        int skillid = 0;
        switch (index)
        {
            case 1:
                skillid = card.skill_id_1;
                break;
            case 2:
                skillid = card.skill_id_2;
                break;
            case 3:
                skillid = card.skill_id_3;
                break;
            case 4:
                skillid = card.skill_id_4;
                break;
        }
        SkillDataInfo skillinfo = SkillConfigInfo.Share().GetSkillDataInfo(skillid);
        UILabel label_skill_name = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_name");
        label_skill_name.text = skillinfo != null ? skillinfo.name : string.Empty;
        UILabel label_skill_desc = GenericHelper.FindChildWidgetByName<UILabel>(heropanel, "label_skill_desc");
        string desc = skillinfo != null ? SkillDescCache.Share().GetDesc(skillinfo, 0) : string.Empty;
        label_skill_desc.text = desc;

        GameObject goHighlight = GenericHelper.FindChildByName(panel, "highlight1");
        if (goHighlight != null)
        {
            goHighlight.SetActive(true);
        }
    }
    /// <summary>
    /// Also clears isPopUp and destroys the model, so the next opening rebuilds both panel and
    /// model.
    /// </summary>
    void OnHeroPanelClose(GameObject go)
    {
        isPopUp = false;
        HideModel();
        Destroy(heropanel);
        heropanel = null;
    }

    /// <summary>
    /// 设定3d模型武将
    /// </summary>
    IEnumerator setHero(Card card)
    {
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
        Card config = card;
        pivot = GenericHelper.FindChildByName(heropanel, "pivot3d");
        string modelStr = config.model;
        speakName = config.model;
        AssetBundleManager.Get().Load(modelStr);

        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }

        model = setConstellationModel(config, modelStr);
        m_animation = model.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
        IsFinishAni = true;
    }
    /// <summary>
    /// Creates the model turned 180 degrees at the pivot and reparents it. It then restores its
    /// original uniform scale from the x axis. The ngui layer puts it in view of the NGUI 3D
    /// camera. The 1 x 2 x 1 box centred one unit up covers the model from its feet to two units
    /// high and is the target of the touch raycast.
    /// </summary>
    GameObject setConstellationModel(Card config, string modelStr)
    {
        model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0f, 180f, 0f));
        float scale;
        scale = model.transform.localScale.x;
        model.transform.parent = pivot.transform;
        model.transform.localPosition = new Vector3();
        model.transform.localScale = new Vector3(scale, scale, scale);


        GenericHelper.SetLayer(model, "ngui");

        model.name = "player_model";
        BoxCollider collider = model.AddComponent<BoxCollider>();
        collider.size = new Vector3(1f, 2f, 1f);
        collider.center = new Vector3(0f, 1f, 0f);

        // hide smoke;
        GameObject run_smoke = GenericHelper.FindChildByName(model, "run_smoke");
        if (run_smoke != null)
            run_smoke.SetActive(false);


        GameObject weapon = GenericHelper.FindChildByName(model, "Bip01");
        if (weapon != null)
        {
            weapon.SetActive(false);
            weapon.SetActive(true);
        }
        return model;
    }


    /// <summary>
    /// Plays idle, attack, skill_1, skill_2, skill_3 and run in turn. Each clip waits its own
    /// length and is followed by idle plus five seconds. IsFinishAni is false for the whole
    /// sequence, and the flag is set again even when no model exists.
    /// </summary>
    IEnumerator UpdateModelDefaultAnimation()
    {
        IsFinishAni = false;
        if (model != null)
        {
            Animation ani = model.GetComponent<Animation>();
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(ani["idle"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("attack");
            yield return new WaitForSeconds(ani["attack"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_1");
            yield return new WaitForSeconds(ani["skill_1"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_2");
            yield return new WaitForSeconds(ani["skill_2"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("skill_3");
            yield return new WaitForSeconds(ani["skill_3"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);

            if (ani != null)
                ani.CrossFade("run");
            yield return new WaitForSeconds(ani["run"].length);
            if (ani != null)
                ani.CrossFade("idle");
            yield return new WaitForSeconds(5);
        }
        IsFinishAni = true;
    }

    /// <summary>
    /// Returns to idle after ds seconds. The this == null check uses Unity's destroyed-object
    /// comparison, so it also stops when the state or model was destroyed meanwhile.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation(float ds)
    {
        yield return new WaitForSeconds(ds);
        IsFinishAni = true;
        if (this == null || model == null || m_animation == null)
            yield break;
        m_animation.CrossFade("idle");
    }
    /// <summary>
    /// Reads only the first touch. A touch beginning on the model, by raycast up to 2000 units on
    /// the player layer, enables drag rotation. Horizontal delta x turns the model about y,
    /// negated. When a touch that rotated the model ends, a random clip and voice are played.
    /// </summary>
    void UpdateTouchPlayer()
    {
        bool isTouchBegin = false;
        bool isTouchEnd = false;
        float angleDelta = 0.0f;

        Camera camera = StateManager.share.ngui_3d_camera;

        if (Input.touchCount > 0)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                isTouchBegin = true;
            }

            if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
            {
                isTouchEnd = true;
            }
            if (Input.touches[0].phase == TouchPhase.Moved)
            {
                angleDelta = Input.touches[0].deltaPosition.x;
            }
        }

        //检测是否旷世模型
        if (isTouchBegin)
        {

            // 检测是否点击到武将原画
            Ray ray = camera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hitInfo;
            if (Physics.Raycast(ray, out hitInfo, 2000f, (int)GenericHelper.GetLayerMask("player")))
            {
                isHitModel = true;
            }

        }
        else if (isTouchEnd)
        {

            isHitModel = false;

            if (m_isRotateModel)
            {
                m_isRotateModel = false;
                if (model == null)
                    return;
                Animation ani = model.GetComponent<Animation>();
                // Random.value may return exactly 1, which would give index 9, so it is clamped to
                // 8. The table weights attack and attack_A three times each, run twice and idle
                // once.
                int aniInt = (int)(UnityEngine.Random.value * 9);
                if (aniInt >= 9) aniInt = 8;
                string[] aniStr = { "idle", "attack", "attack_A", "attack_A", "attack", "run", "run", "attack", "attack_A" };
                float aniTime = ani[aniStr[aniInt]].length;
                ani[aniStr[aniInt]].time = 0.0f;
                ani.CrossFade(aniStr[aniInt]);

                m_anitimer = aniTime;
                // StopAllCoroutines also stops every other coroutine this state started, such as a
                // pending setHero or StopEffect, before the delayed return to idle is scheduled.
                StopAllCoroutines();
                StartCoroutine(PlayModelDefaultAnimation(aniTime));
                voiceID = UnityEngine.Random.Range(0, 3);
                SoundPlayer2D.share.PlayVoice(speakName, (ResManager.VoiceType)voiceID);
            }
        }

        if (isHitModel)
        {
            if (model != null)
            {
                model.transform.Rotate(new Vector3(0.0f, -angleDelta, 0.0f));
            }
            m_isRotateModel = true;
        }
    }
    void HideModel()
    {
        if (model != null)
        {
            Destroy(model);
            model = null;
        }
    }


    //点击进入排位赛奖励列表
    void OnBtnRank(GameObject go)
    {
        StateWorldBossRank.worldBossRankType = StateWorldBossRank.WorldBossRankType.NormalRank;
        StateMoshenLeaving.share.isbacktofight = false;
        StateMoshenLeaving.share.ToWorldBossRank();
    }


    /// <summary>
    /// The ownership check reads the share items built by the last GetWorldBossList, not this
    /// response. If the player owns a listed boss, a tip is shown and the guard reset. Otherwise
    /// the newest normal stage is selected and the level select scene opens behind the cloud
    /// loading screen.
    /// </summary>
    void OnBtnGotoAdventure(GameObject go)
    {
        if (isGotoAdventure)
            return;
        isGotoAdventure = true;
        WWWRequestHelper.SendRequest2<GetFriendWorldBossResponse>(WWWURL.GetFriendWorldBoss, delegate (GetFriendWorldBossResponse r)
        {
            foreach (WorldBossShareItem item in ListWorldBossShareItem)
            {
                if (item.WorldBossInfoCurrentBoss.user_id == GameRuntimeData.userinfo.id)
                {

                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextAlreadyHasBOSS);
                    isGotoAdventure = false;
                    return;
                }
            }

            // Switches the 3D camera to a solid colour clear before leaving for the level select
            // scene.
            StateManager.share.ngui_3d_camera.clearFlags = CameraClearFlags.SolidColor;
            UserRuntimeData.Share.FindNewestStage();
            StateStageSelect.InHardDiff = 0;

            GameRuntimeData.SetPVEInfo(UserRuntimeData.Share.NewestChapter, UserRuntimeData.Share.NewestStage, DifficultyType.Normal, -1);
            LoadingUI_Cloud.Create(StateManager.share.ToLevelSelectSceneWithCamera);
            isGotoAdventure = false;
        }, false, false, 100);
    }

    void OnBtnBack(GameObject go)
    {
        StateMainMenu.share.ToMainStage();
    }

    #endregion

    /// <summary>
    /// 初始点击boss头像后弹出的面板
    /// </summary>
    /// <param name="CurrentBoss"></param>
    public void InitCurrentBossPanel(Card2pb.WorldBossInfo CurrentBoss)
    {
        isPopUp = true;
        StartCoroutine(GetCurrentBoss(CurrentBoss));
    }

    /// <summary>
    /// Destroys the old ranking rows, then yields one frame so Unity has removed them before new
    /// rows are cloned into the table. Then it requests the boss by owner id. A response without a
    /// boss shows a tip, closes the panel and forces a list refresh on the next OnUpdate. Otherwise
    /// it fills ranking, HP, icon and vigor, and binds the type buttons. If the boss config or its
    /// story enemies cannot be found, it returns before the buttons are bound.
    /// </summary>
    IEnumerator GetCurrentBoss(Card2pb.WorldBossInfo CurrentBoss)
    {
        Card2pb.GetWorldBossRequest request = new Card2pb.GetWorldBossRequest();
        request.playerid = CurrentBoss.user_id;
        int index = 1;
        foreach (GameObject go in listcurrentbossitem)
        {
            Destroy(go);
        }

        listcurrentbossitem.Clear();
        listCurrentBossRecordItem.Clear();

        ui.pgo_currentboss_table.GetComponent<UITable>().onReposition = this.OnTableReposition;
        yield return null;
        WWWRequestHelper.SendRequest2<GetWorldBossRequest, GetWorldBossResponse>(WWWURL.GetWorldBoss, request, delegate (Card2pb.GetWorldBossResponse r)
        {
            if (r != null)
            {
                if (r.worldboss == null)
                {
                    TopbarPanel.PopupTip(string.Empty, MLString.ui_text_no_raid_boss, delegate ()
                    {
                        if (ui != null)
                        {
                            CloseCurrentBossPanel(null);
                            timedelay = GameRuntimeData.userinfo.update_http_offset_time + 10;
                        }
                    });
                    return;

                }
                ui.pgo_world_currentboss_panel.SetActive(true);
                ui.pgo_closebtn_panel.gameObject.SetActive(true);
                ui.widget_currentbossrecorditem.gameObject.SetActive(false);
                mbattlelog = r.worldboss.battle_log;

                GameObject go = GenericHelper.FindChildByName(ui.pgo_world_currentboss_panel, "Scroll View");
                if (go != null)
                {
                    UIScrollView scrollview = go.GetComponent<UIScrollView>();
                    // Scrolls the ranking view back to the top for every newly opened boss.
                    scrollview.SetDragAmount(0, 0.0f, false);
                }
                if (r.worldboss != null && r.worldboss.battle_log != null && r.worldboss.battle_log.Count > 0)
                {
                    // Rows come from battle_attack sorted by damage, highest first; the guard
                    // above checks battle_log. Row 1 is marked MVP. Positions step down 30 units:
                    // row 1 sits at y -190, row 3 at -250.
                    r.worldboss.battle_attack.Sort((BattleLog x, BattleLog y) => { return y.attack.CompareTo(x.attack); });
                    foreach (Card2pb.BattleLog log in r.worldboss.battle_attack)
                    {
                        GameObject go1 = NGUITools.AddChild(ui.pgo_currentboss_table.gameObject, ui.widget_currentbossrecorditem);
                        UILabel label_index = GenericHelper.FindChildWidgetByName<UILabel>(go1, "Label_index", true);
                        UILabel label_helpername = GenericHelper.FindChildWidgetByName<UILabel>(go1, "Label_helpername", true);
                        UILabel label_damage = GenericHelper.FindChildWidgetByName<UILabel>(go1, "Label_damage", true);
                        UILabel label_mvp = GenericHelper.FindChildWidgetByName<UILabel>(go1, "Label_mvp", true);
                        CurrentBossRecordItem bi = new CurrentBossRecordItem(index, log.nickname, log.attack, label_index, label_helpername, label_damage);
                        go1.SetActive(true);
                        listcurrentbossitem.Add(go1);
                        listCurrentBossRecordItem.Add(bi);
                        label_mvp.gameObject.SetActive(index == 1);
                        go1.transform.localPosition = new Vector3(115, (-190 - 30 * (index - 1)), 0);
                        index = index + 1;
                    }

                }
                WorldBossInfoCurrentBoss = r.worldboss;
                worldbossbutton bp = ui.widget_worldbossbutton_attack.GetComponent<worldbossbutton>();

                BossProtectTimer.Seconds = r.worldboss.protect_time;


                Card2pb.StoryEnemy storyEnemy = new Card2pb.StoryEnemy();
                Card2pb.WorldBoss WorldBossCurrentBoss = GameInfoDatabase.FindWorldBoss(WorldBossInfoCurrentBoss.id);
                if (WorldBossCurrentBoss == null)
                {
                    return;
                }
                List<Card2pb.StoryEnemy> listenemies = GameInfoDatabase.info_story.storyEnemy.FindAll(x => x.story_id == WorldBossCurrentBoss.story_id);
                if (listenemies == null || listenemies.Count == 0)
                {
                    return;
                }
                Card2pb.Enemy enemy = new Card2pb.Enemy();
                // When several story enemies are flagged as boss, the last one wins. FindEnemy's
                // result is used without a null check.
                foreach (Card2pb.StoryEnemy story_enmy in listenemies)
                {
                    Card2pb.Enemy TempCurrentBossEnemy = GameInfoDatabase.FindEnemy(story_enmy.enemy_id);
                    if (TempCurrentBossEnemy.is_boss == 1)
                    {
                        storyEnemy = story_enmy;
                        enemy = TempCurrentBossEnemy;
                    }

                }

                // Total HP grows linearly with level, and attack_hp is taken as the fraction still
                // left. Life 10000, growth 500 and level 4 give 12000; with attack_hp 0.25 the
                // label reads 3000/12000 and the slider 0.25.
                int bosstotalblood = ((int)enemy.life + (int)enemy.life_grow * WorldBossCurrentBoss.level);
                float attack_hp = WorldBossInfoCurrentBoss.attack_hp;
                int bosscurrentblood = (int)(bosstotalblood * attack_hp);
                ui.label_bossprop.text = WorldBossCurrentBoss.content();
                ui.label_boss_name.text = storyEnemy.name();
                ui.label_boss_level.text = string.Format("Lv:{0}", WorldBossCurrentBoss.level);
                ui.label_boss_bloodpercent.text = string.Format("{0}/{1}", bosscurrentblood, bosstotalblood);
                ui.pgo_slider_life.GetComponent<UISlider>().value = (((float)bosscurrentblood)/(float)bosstotalblood);

                ui.label_jingli.text = StateMoshenLeaving.share.mCurVigor.ToString() + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
                ui.texture_currentboss_icon.mainTexture = ResManager.LoadTexture(enemy.image);
                GenericHelper.NGUIOnClickSound(bp.btn_reduceprop.gameObject, OnBtnReduceVigor);
                GenericHelper.NGUIOnClickSound(bp.btn_addprop.gameObject, OnBtnAddVigor);
                UpdateCurrentBossPanel();
                GenericHelper.NGUIOnClickSound(ui.btn_buyvigor.gameObject, OnBtnBuyVigor);
                // Set only here, so the add and reduce buttons bound just above rely on a boss
                // panel having been loaded.
                listbossbattletype = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type;
                listbossbattletype.Sort((BossBattleType x, BossBattleType y) => { return x.type.CompareTo(y.type); });
            }
        }, true, true, 100);
    }

    /// <summary>
    /// Enlarges the scroll panel by the number of 140-unit items that fit between the boss list and
    /// the adventure button. For 2 items the rect's y goes to -13 - 136 = -149 and its height to
    /// 300 + 270 = 570.
    /// </summary>
    void OnMoveScrollView(UIScrollView scrollview)
    {
        int iteclenth = InitLength(ui.pgo_worldbossitemlist, ui.btn_goto_adventure.gameObject, 140);

        float scrollviewwidth = scrollview.panel.GetViewSize().x;
        float height = 300.0f;
        scrollview.panel.SetRect(-60.0f, -13.0f - (68.0f * iteclenth), scrollviewwidth, height + 135.0f * iteclenth);
    }
    /// <summary>
    /// Returns the world-space y gap from opos to topos divided by objlength, truncated toward
    /// zero: a gap of 430 with 140 gives 3. It is negative when topos lies below opos.
    /// </summary>
    int InitLength(GameObject opos, GameObject topos, int objlength)
    {
        int bpposy = (int)topos.transform.TransformPoint(topos.transform.position).y;
        int bpneedtoposy = (int)opos.transform.TransformPoint(opos.transform.position).y;

        int h = (bpposy - bpneedtoposy);

        int itenum = h / objlength;

        return (int)((float)itenum);
    }

    /// <summary>
    /// Pins the table at a fixed local position after every reposition, so new rows do not shift
    /// it.
    /// </summary>
    public void OnTableReposition()
    {
        ui.pgo_currentboss_table.GetComponent<UITable>().transform.localPosition = new Vector3(-131, -15, 0);
    }

    /// <summary>
    /// 关闭上一场战斗排行界面
    /// </summary>
    /// <param name="go"></param>
    void CloseCurrentBossPanel(GameObject go)
    {
        foreach (GameObject go1 in listcurrentbossitem)
        {
            Destroy(go1);
        }

        listcurrentbossitem.Clear();
        listCurrentBossRecordItem.Clear();
        ui.pgo_world_currentboss_panel.SetActive(false);
        ui.pgo_closebtn_panel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 刷新挑战boss弹出panel
    /// </summary>
    void UpdateCurrentBossPanel()
    {
        worldbossbutton bp = ui.widget_worldbossbutton_attack.GetComponent<worldbossbutton>();

        bp.label_cost_0.gameObject.SetActive(true);
        bp.label_cost_1.gameObject.SetActive(true);
        bp.label_cost_2.gameObject.SetActive(true);

        bp.pgo_sweep_btnpanel_0.SetActive(false);
        bp.pgo_sweep_btnpanel_1.SetActive(false);
        bp.pgo_sweep_btnpanel_2.SetActive(false);

        bp.label_cost_0.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].vigor.ToString();
        bp.label_cost_1.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].vigor.ToString();
        bp.label_cost_2.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].vigor.ToString();

        bp.label_fightpoint_0.text = (IsFightedToThisBOSS(0) && IsSweepModel) ? string.Format(MLString.TextQuickDamage, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].type.ToString()) : string.Format(MLString.TextWorldBossDamagePercent, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].type.ToString());
        bp.label_fightpoint_1.text = (IsFightedToThisBOSS(0) && IsSweepModel) ? string.Format(MLString.TextQuickDamage, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].type.ToString()) : string.Format(MLString.TextWorldBossDamagePercent, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].type.ToString());
        bp.label_fightpoint_2.text = (IsFightedToThisBOSS(0) && IsSweepModel) ? string.Format(MLString.TextQuickDamage, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].type.ToString()) : string.Format(MLString.TextWorldBossDamagePercent, GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].type.ToString());


        GenericHelper.NGUIOnClickSound(bp.btn_attack_currentboss_0.gameObject, OnBtnClickItem0);
        GenericHelper.NGUIOnClickSound(bp.btn_attack_currentboss_1.gameObject, OnBtnClickItem1);
        GenericHelper.NGUIOnClickSound(bp.btn_attack_currentboss_2.gameObject, OnBtnClickItem2);

        if (IsFightedToThisBOSS(0) && IsSweepModel)
        {
            bp.label_cost_0.gameObject.SetActive(false);

            bp.pgo_sweep_btnpanel_0.SetActive(true);

            bp.label_vigor_cost_in_sweep_0.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].vigor.ToString();
            bp.label_ticket_cost_int_sweep_0.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].vigor.ToString();
        }
        if (IsFightedToThisBOSS(0) && IsSweepModel)
        {
            bp.label_cost_1.gameObject.SetActive(false);

            bp.pgo_sweep_btnpanel_1.SetActive(true);

            bp.label_vigor_cost_in_sweep_1.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].vigor.ToString();
            bp.label_ticket_cost_int_sweep_1.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].vigor.ToString();
        }
        if (IsFightedToThisBOSS(0) && IsSweepModel)
        {
            bp.label_cost_2.gameObject.SetActive(false);

            bp.pgo_sweep_btnpanel_2.SetActive(true);

            bp.label_vigor_cost_in_sweep_2.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].vigor.ToString();
            bp.label_ticket_cost_int_sweep_2.text = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].vigor.ToString();
        }

        // The sweep toggle only appears after the player has fought this boss.
        ui.pgo_worldbosssweep_panel.gameObject.SetActive(IsFightedToThisBOSS(0));
        ui.pgo_sweepable_checkmark.SetActive(IsSweepModel);

        GenericHelper.NGUIOnClickSound(ui.pgo_worldbosssweep_panel, OnBtnClickCheckMark);
    }

    /// <summary>
    /// 扫荡boss
    /// </summary>
    void OnBtnClickCheckMark(GameObject go)
    {
        // Flips sweep mode and redraws, so the labels and button layouts switch at once.
        IsSweepModel = !IsSweepModel;
        UpdateCurrentBossPanel();

    }

    /// <summary>
    /// Sends a sweep request for the loaded boss and the chosen intType. On reply it copies vigor
    /// and cooldown from GameRuntimeData.GameUserInfo, adding 1 to a positive cooldown to match
    /// OnUpdate's -1. It then shows the score result and refreshes the list. A non-empty kill
    /// reward closes the panel and opens RewardShow with all four reward lists; otherwise the boss
    /// panel is reloaded. The effect is toggled off and on to restart it, then hidden after one
    /// second.
    /// </summary>
    void SweepBoss()
    {
        Card2pb.WorldBossCrossRequest request = new Card2pb.WorldBossCrossRequest();
        request.player_id = WorldBossInfoCurrentBoss.user_id;
        request.type = intType;
        WWWRequest www = WWWRequestHelper.SendRequest2<WorldBossCrossRequest, WorldBossBattleResponse>(WWWURL.SweepBoss, request, delegate (Card2pb.WorldBossBattleResponse response)
        {
            StateMoshenLeaving.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
            StateMoshenLeaving.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling;

            if (GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling > 0)
            {
                StateMoshenLeaving.share.active_refresh_colling += 1;
            }
            ShowSweepReward(response);
            GetWorldBossList();

            List<RandRewardDetail> listrandrewarddetail = new List<RandRewardDetail>();
            if (response.kill_reward != null)
            {
                listrandrewarddetail = RewardUtils.Convert(response.kill_reward);
            }
            if (listrandrewarddetail != null && listrandrewarddetail.Count > 0)
            {
                CloseCurrentBossPanel(null);
                RewardShow rs = RewardShow.Create(share.uiroot, false, false, string.Empty);
                rs.Init(response.sun_reward, response.mvp_reward, response.first_knife_reward, response.kill_reward);
            }
            else
            {
                InitCurrentBossPanel(WorldBossInfoCurrentBoss);
            }

            ui.fx_effect.SetActive(false);
            ui.fx_effect.SetActive(true);
            StartCoroutine(StopEffect());
        }, true, true, 100);
    }


    IEnumerator StopEffect()
    {
        yield return new WaitForSeconds(1f);
        ui.fx_effect.SetActive(false);
    }

    /// <summary>
    /// Picks the score reward table from the player's group: group 1 uses type 3, group 2 uses type
    /// 4, and any other group has no table. It first finds the highest dan, then the first row in
    /// array order whose dan lies above the score before this sweep. With rows 100, 200, 300, an
    /// old score of 150 and a gain of 80, the new 230 reaches 200, so that tier's reward is shown.
    /// With a gain of 20 the text instead shows 30 points still missing.
    /// </summary>
    void ShowSweepReward(Card2pb.WorldBossBattleResponse response)
    {
        mRandRewardDetail.Clear();
        RewardPvpScoreArena[] rewardPVP;
        if (GameRuntimeData.userinfo.worldboss_group == 1)
        {
            rewardPVP = GameInfoDatabase.FindRewardWorldBossByType(3);
        }
        else if (GameRuntimeData.userinfo.worldboss_group == 2)
        {
            rewardPVP = GameInfoDatabase.FindRewardWorldBossByType(4);
        }
        else
        {
            rewardPVP = new RewardPvpScoreArena[0];
        }
        ui.label_sweepmark.text = response.add_score.ToString();
        ui.pgo_icon_1.SetActive(false);
        ui.pgo_icon_2.SetActive(false);
        ui.pgo_icon_3.SetActive(false);
        ui.pgo_icon_4.SetActive(false);
        // The loop below leaves dan at the largest dan in the table; 0 when the table is empty.
        int dan = rewardPVP.Length > 0 ? rewardPVP[0].dan : 0;//当前段位信息
        for (int i = 0; i < rewardPVP.Length; i++)
        {
            if (dan <= rewardPVP[i].dan)
            {
                dan = rewardPVP[i].dan;
            }
        }

        for (int i = 0; i < rewardPVP.Length; i++)
        {
            Card2pb.RewardPvpScoreArena reward = rewardPVP[i];
            if ((GameRuntimeData.userinfo.worldboss_score - response.add_score) < reward.dan)
            {

                if (GameRuntimeData.userinfo.worldboss_score >= reward.dan)
                {
                    mRandRewardDetail = GameInfoDatabase.FindReward(reward.reward_id);
                    ui.label_sweepresult.text = string.Format(MLString.scoreringcurtime, reward.dan);

                    ui.pgo_gain02.SetActive(true);
                }
                else if (GameRuntimeData.userinfo.worldboss_score >= dan)
                {
                    ui.pgo_gain01.SetActive(true);
                    ui.label_gainscore02.text = response.add_score.ToString();
                }
                else
                {
                    if (i <= rewardPVP.Length - 1)
                    {
                        mRandRewardDetail = GameInfoDatabase.FindReward(rewardPVP[i].reward_id);
                        ui.label_sweepresult.text = string.Format(MLString.TextZaiHuoDe, reward.dan - GameRuntimeData.userinfo.worldboss_score);
                        ui.pgo_gain02.SetActive(true);
                    }
                }
                // Only the first qualifying row is used.
                break;
            }

        }
        // At most four icons are filled; further detail entries are skipped. Each icon shows its
        // quantity and opens a tip while held.
        for (int h = 0; h < mRandRewardDetail.Count; h++)
        {
            GameObject tempGo = null;
            if (h > 3)
            {
                continue;
            }
            switch (h)
            {
                case 0:
                    tempGo = ui.pgo_icon_1;
                    break;
                case 1:
                    tempGo = ui.pgo_icon_2;
                    break;
                case 2:
                    tempGo = ui.pgo_icon_3;
                    break;
                case 3:
                    tempGo = ui.pgo_icon_4;
                    break;
            }
            tempGo.SetActive(true);
            RewardInfo info = new RewardInfo(mRandRewardDetail[h]);
            Icons icons = Icons.Get(tempGo);
            icons.Init(info);
            icons.TipText = info.ObjectNum.ToString();
            icons.EnableCollider();
            UIEventListener.Get(tempGo).onPress = OnTip;
        }
    }

    /// <summary>
    /// Both gain popups share this close handler.
    /// </summary>
    void OnBtnCloseGainPanel(GameObject go)
    {
        ui.pgo_gain02.SetActive(false);
        ui.pgo_gain01.SetActive(false);
    }

    /// <summary>
    /// 已经打过这个boss
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    bool IsFightedToThisBOSS(int type = 0)
    {
        if (type == 0)

        {
            foreach (Card2pb.BattleLog log in mbattlelog)
            {
                if (log.uid == GameRuntimeData.userinfo.id)//攻击过boss
                {
                    return true;
                }
            }
        }
        else
        {
            foreach (Card2pb.BattleLog log in mbattlelog)
            {
                if (log.uid == GameRuntimeData.userinfo.id && type == log.type)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Looks up the player's stack of item 200113, or null when none is found.
    /// </summary>
    void InitmItem()
    {
        Card2pb.UserItem item = GameRuntimeData.FindUserItem(200113);
        if (item != null)
        {
            mItem = item;
        }
        else
        {
            mItem = null;
        }
    }

    /// <summary>
    /// Vigor is checked first. When it falls short, the owned item opens the use box; otherwise a
    /// dialog offers to buy it. With enough vigor, a protected boss blocks the attack unless the
    /// player holds the protection. Then either a sweep or a real battle starts.
    /// </summary>
    void OnBtnClickItem()
    {
        InitmItem();
        if (GameRuntimeData.userinfo.mine_vigor - CurrentBattleType.vigor < 0)
        {

            if (mItem != null && mItem.number >= 0)
            {
                StateMoshenLeaving.share.InitUseBox();
            }
            else
            {
                MessageBoxMgr.instance.PopDialog(MLString.TextGoumaiYaoshui,
                                 MLString.Text_GouMai,
                                 () =>
                                 {
                                     StateMoshenLeaving.share.mBuyVigor = new CBuyItemBox();
                                     StateMoshenLeaving.share.mBuyVigor.Init(StateMoshenLeaving.share, StateMoshenLeaving.share.uiroot, 200113, 1, 10, StateMoshenLeaving.share.UpdateAtkTimes);
                                     StateMoshenLeaving.share.mBuyVigor.Open();
                                 });
                return;
            }
        }
        else
        {
            if (BossProtectTimer.Seconds > 0 && WorldBossInfoCurrentBoss.protect_id != GameRuntimeData.userinfo.id)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextIntheProtect);
                return;
            }

            if ((IsFightedToThisBOSS(0)) && IsSweepModel)
            {
                if (TicktCost > GameRuntimeData.GetItemCount(110002))
                {
                    // A sweep spends TicktCost of item 110002, and each missing unit costs
                    // clean_story_gem gems. A cost of 3 with 1 owned at 10 gems each asks for 20
                    // gems.
                    SweepGem = (TicktCost - GameRuntimeData.GetItemCount(110002)) * GameInfoDatabase.gameinfoConfig.baseConfig.clean_story_gem;
                    MessageBoxMgr.instance.PopDialog(string.Empty, string.Format(MLString.TextCrusadeSweepGem, SweepGem), MLString.Text_QuXiao, MLString.Text_QueDing, null, UseGemToSweep);
                    return;
                }

                SweepBoss();
            }
            else
                OnAtkBoss(intType);
        }

    }
    #region sweep boss  in 天
    /// <summary>
    /// Checks the gem total again after confirmation; when short, it offers the recharge screen
    /// instead of sweeping.
    /// </summary>
    void UseGemToSweep()
    {
        if (SweepGem > GameRuntimeData.userinfo.gem)
        {
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.Text_ZuanShiBuZu, MLString.Text_QuXiao, MLString.qubuzuan, null, GotoRecharge);
            return;
        }

        SweepBoss();
    }
    void GotoRecharge()
    {
        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root);
    }
    #endregion

    /// <summary>
    /// CurrentBattleType is replaced only when the config has that entry, but TicktCost indexes the
    /// entry directly. Items 1 and 2 follow the same pattern.
    /// </summary>
    void OnBtnClickItem0(GameObject go)
    {

        if (GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type != null && GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type.Count > 0)
        {
            CurrentBattleType = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0];
        }
        TicktCost = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[0].vigor;
        intType = CurrentBattleType.type;
        OnBtnClickItem();

    }
    void OnBtnClickItem1(GameObject go)
    {
        if (GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type != null && GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type.Count > 1)
        {
            CurrentBattleType = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1];
        }
        TicktCost = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[1].vigor;
        intType = CurrentBattleType.type;
        OnBtnClickItem();
    }
    void OnBtnClickItem2(GameObject go)
    {
        if (GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type != null && GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type.Count > 2)
        {
            CurrentBattleType = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2];
        }
        TicktCost = GameInfoDatabase.gameinfoConfig.worldBossConfig.battle_type[2].vigor;
        intType = CurrentBattleType.type;
        OnBtnClickItem();
    }


    /// <summary>
    /// 发送攻打boss请求
    /// </summary>
    /// <param name="type"></param>
    void OnAtkBoss(int type)
    {
        BattleStatus.battleType = BattleType.WorldBoss;
        BattleStatus.WorldBossAttackType = type;

        Card2pb.BattleCardsPropertyRequest request = new Card2pb.BattleCardsPropertyRequest();
        request.enemy_id = WorldBossInfoCurrentBoss.user_id;//enemy_id
        request.type = "world_boss";
        request.battle_type = type;
        WWWRequest www = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, request, delegate (BattleCardsPropertyResponse response)
        {
            // The response is passed through BattleManager.share.JsonResponse before its status is
            // read.
            response = BattleManager.share.JsonResponse(response);
            if (response.status == 1)
            {
                StateMoshenLeaving.share.mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
                StateMoshenLeaving.share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling;

                if (GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling > 0)
                {
                    StateMoshenLeaving.share.active_refresh_colling += 1;
                }
                ToBattle(response);
            }
            else
            {
                if (response.status == 2)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNoCurrentWorldBoss);
                }
                else if (response.status == 3)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNoVigorToWorldBoss);
                }
                else if (response.status == 4)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextWorldBossHelpFriend);
                }
                else if (response.status == 5)
                {
                    MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextIntheProtect);
                }
            }

        }, true, true, 100);

    }


    /// <summary>
    /// 从请求得到的信息跳转到战斗场景
    /// </summary>
    /// <param name="response"></param>
    private void ToBattle(Card2pb.BattleCardsPropertyResponse response)
    {
        // Stores the response as the battle info and switches to the battle manager; a null
        // response only logs an error.
        if (response == null)
        {
            Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
            return;
        }
        BattleStatus.isRealtime = false;
        BattleStatus.battleInfo = response;
        GameRuntimeData.currentStage = 9999; // set currentStage to 9999 means battle from worldboss
        BattleStatus.battleType = BattleType.WorldBoss;
        StateManager.share.ToBattleManager();

    }

    /// <summary>
    /// Steps forward through the sorted battle types and wraps: with three types, index 2 goes back
    /// to 0.
    /// </summary>
    void OnBtnAddVigor(GameObject go)
    {
        if (index < listbossbattletype.Count - 1)
        {
            index++;
            CurrentBattleType = listbossbattletype[index];
        }
        else
        {
            index = 0;
            CurrentBattleType = listbossbattletype[index];
        }
        intType = CurrentBattleType.type;
        UpdateCurrentBossPanel();
    }
    /// <summary>
    /// Steps backward and wraps: with three types, index 0 goes to 2.
    /// </summary>
    void OnBtnReduceVigor(GameObject go)
    {
        if (index > 0)
        {
            index--;
            CurrentBattleType = listbossbattletype[index];
        }
        else
        {
            index = listbossbattletype.Count - 1;
            CurrentBattleType = listbossbattletype[index];
        }
        intType = CurrentBattleType.type;
        UpdateCurrentBossPanel();
    }
    /// <summary>
    /// Same choice as the short-vigor path of OnBtnClickItem, but the buy box opens without a
    /// confirmation dialog.
    /// </summary>
    void OnBtnBuyVigor(GameObject go)
    {
        InitmItem();
        if (mItem != null && mItem.number >= 0)
        {
            StateMoshenLeaving.share.InitUseBox();
        }
        else
        {
            StateMoshenLeaving.share.mBuyVigor = new CBuyItemBox();
            StateMoshenLeaving.share.mBuyVigor.Init(StateMoshenLeaving.share, StateMoshenLeaving.share.uiroot, 200113, 1, 10, StateMoshenLeaving.share.UpdateAtkTimes);
            StateMoshenLeaving.share.mBuyVigor.Open();
        }

    }
    #region  worldboss panel

    /// <summary>
    /// 关闭世界BOSS奖励界面
    /// </summary>
    /// <param name="go"></param>
    void OnBtnCloseWorldBossPanel(GameObject go)
    {
        ui.pgo_worldboss_ranklist.SetActive(false);
        if (mBossTip)
        { 
            Destroy(mBossTip.gameObject);
            mBossTip = null;
        }
    }
    /// <summary>
    /// Hides all sixteen reward slots, then fills up to four per category (sun, MVP, kill, first
    /// blade) from the boss's reward ids. Entries beyond the fourth are ignored. Each filled slot
    /// shows its quantity and uses OnBosstips for press handling.
    /// </summary>
    public void InitWorldBossRewardShowPanel(Card2pb.WorldBoss worldboss)
    {
        ui.pgo_worldboss_ranklist.SetActive(true);
        ui.label_worldboss_title.text = MLString.TextBOSSReward;
        ui.label_sunreward_desc.text = MLString.TextSunReward;
        ui.label_mvpreward_desc.text = MLString.TextMVPReward;
        ui.label_killreward_desc.text = MLString.TextKillReward;
        ui.label_firstreward_desc.text = MLString.TextFirstBladeReward;
        List<GameObject> listsun = new List<GameObject>();
        listsun.Add(ui.pgo_sunreward_item0);
        listsun.Add(ui.pgo_sunreward_item1);
        listsun.Add(ui.pgo_sunreward_item2);
        listsun.Add(ui.pgo_sunreward_item3);

        foreach (GameObject go in listsun)
        {
            go.SetActive(false);
        }
        List<GameObject> listmvp = new List<GameObject>();
        listmvp.Add(ui.pgo_mvpreward_item0);
        listmvp.Add(ui.pgo_mvpreward_item1);
        listmvp.Add(ui.pgo_mvpreward_item2);
        listmvp.Add(ui.pgo_mvpreward_item3);

        foreach (GameObject go in listmvp)
        {
            go.SetActive(false);
        }

        List<GameObject> listfirst = new List<GameObject>();
        listfirst.Add(ui.pgo_firstreward_item0);
        listfirst.Add(ui.pgo_firstreward_item1);
        listfirst.Add(ui.pgo_firstreward_item2);
        listfirst.Add(ui.pgo_firstreward_item3);

        foreach (GameObject go in listfirst)
        {
            go.SetActive(false);
        }

        List<GameObject> listkill = new List<GameObject>();
        listkill.Add(ui.pgo_killreward_item0);
        listkill.Add(ui.pgo_killreward_item1);
        listkill.Add(ui.pgo_killreward_item2);
        listkill.Add(ui.pgo_killreward_item3);

        foreach (GameObject go in listkill)
        {
            go.SetActive(false);
        }

            sundetaillist = GameInfoDatabase.FindReward(worldboss.sun_reward);
            mvpdetaillist = GameInfoDatabase.FindReward(worldboss.mvp_reward);
            firstdetaillist = GameInfoDatabase.FindReward(worldboss.first_knife_reward);
            killdetaillist = GameInfoDatabase.FindReward(worldboss.kill_reward);
            if (sundetaillist != null && sundetaillist.Count > 0)
            {
                int j = 0;
                foreach (RandRewardDetail reward in sundetaillist)
                {
                    if (j < 4)
                    {
                        Icons icons = Icons.Get(listsun[j]);
                        icons.Init(reward);
                        icons.EnableCollider();
                        listsun[j].SetActive(true);
                        icons.TipText = reward.object_num.ToString();

                        UIEventListener.Get(listsun[j]).onPress = OnBosstips;

                        j++;
                    }

                }
            }
            if (mvpdetaillist != null && mvpdetaillist.Count > 0)
            {
                int m = 0;
                foreach (RandRewardDetail reward in mvpdetaillist)
                {
                    if (m < 4)
                    {
                        Icons icons = Icons.Get(listmvp[m]);
                        icons.Init(reward);
                        icons.EnableCollider();
                        listmvp[m].SetActive(true);
                        icons.TipText = reward.object_num.ToString();
                        UIEventListener.Get(listmvp[m]).onPress = OnBosstips;
                        m++;
                    }
                }
            }
            if (killdetaillist != null && killdetaillist.Count > 0)
            {
                int n = 0;
                foreach (RandRewardDetail reward in killdetaillist)
                {
                    if (n < 4)
                    {
                        Icons icons = Icons.Get(listkill[n]);
                        icons.Init(reward);
                        icons.EnableCollider();
                        listkill[n].SetActive(true);
                        icons.TipText = reward.object_num.ToString();
                        UIEventListener.Get(listkill[n]).onPress = OnBosstips;
                        n++;
                    }
                }
            }
            if (firstdetaillist != null && firstdetaillist.Count > 0)
            {
                int k = 0;
                foreach (RandRewardDetail reward in firstdetaillist)
                {
                    if (k < 4)
                    {
                        Icons icons = Icons.Get(listfirst[k]);
                        icons.Init(reward);
                        icons.EnableCollider();
                        listfirst[k].SetActive(true);
                        icons.TipText = reward.object_num.ToString();
                        UIEventListener.Get(listfirst[k]).onPress = OnBosstips;
                        k++;
                    }
                }
            }
        
    }

    /// <summary>
    /// Null input is ignored; the tip is created once and reused.
    /// </summary>
    public void ShowBossTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
            return;

        if (mBossTip == null)
        {

            mBossTip = CommonTip.Create();


        }
        mBossTip.gameObject.SetActive(true);
        mBossTip.UpdateUI(rewardInfo);
    }
    public void HideBossTip()
    {
        if (mBossTip != null)
        {
            mBossTip.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Finds the pressed slot by comparing GameObject names, so every slot object needs a distinct
    /// name, and the first match wins. Pressing only records the start time; Update shows the tip
    /// after the hold time. Releasing cancels the pending tip and hides any tip that is shown.
    /// </summary>
    void OnBosstips(GameObject go, bool ispressed)
    {
        if (go.name.Equals(ui.pgo_sunreward_item0.name))
        {
            mdetail = sundetaillist[0];
        }
        else if (go.name.Equals(ui.pgo_sunreward_item1.name))
        {
            mdetail = sundetaillist[1];
        }
        else if (go.name.Equals(ui.pgo_sunreward_item2.name))
        {
            mdetail = sundetaillist[2];
        }
        else if (go.name.Equals(ui.pgo_sunreward_item3.name))
        {
            mdetail = sundetaillist[3];
        }
        else if (go.name.Equals(ui.pgo_firstreward_item0.name))
        {
            mdetail = firstdetaillist[0];
        }
        else if (go.name.Equals(ui.pgo_firstreward_item1.name))
        {
            mdetail = firstdetaillist[1];
        }
        else if (go.name.Equals(ui.pgo_firstreward_item2.name))
        {
            mdetail = firstdetaillist[2];
        }
        else if (go.name.Equals(ui.pgo_firstreward_item3.name))
        {
            mdetail = firstdetaillist[3];
        }
        else if (go.name.Equals(ui.pgo_mvpreward_item0.name))
        {
            mdetail = mvpdetaillist[0];
        }
        else if (go.name.Equals(ui.pgo_mvpreward_item1.name))
        {
            mdetail = mvpdetaillist[1];
        }
        else if (go.name.Equals(ui.pgo_mvpreward_item2.name))
        {
            mdetail = mvpdetaillist[2];
        }
        else if (go.name.Equals(ui.pgo_mvpreward_item3.name))
        {
            mdetail = mvpdetaillist[3];
        }
        else if (go.name.Equals(ui.pgo_killreward_item0.name))
        {
            mdetail = killdetaillist[0];
        }
        else if (go.name.Equals(ui.pgo_killreward_item1.name))
        {
            mdetail = killdetaillist[1];
        }
        else if (go.name.Equals(ui.pgo_killreward_item2.name))
        {
            mdetail = killdetaillist[2];
        }
        else if (go.name.Equals(ui.pgo_killreward_item3.name))
        {
            mdetail = killdetaillist[3];
        }
        currentRewardInfo = new RewardInfo(mdetail);
        if (ispressed)
        {
            if (!isPressedState)
            {
                isPressedState = true;
                _lastPress = Time.realtimeSinceStartup;
            }
        }
        else
        {
            isPressedState = false;
            HideBossTip();
        }
    }
    /// <summary>
    /// Long-press state shared between OnBosstips and Update.
    /// </summary>
    bool isPressedState;
    /// <summary>
    /// Hold time in seconds before the boss reward tip opens.
    /// </summary>
    float _longPressDuration = 0.5f;
    float _lastPress = -1;
    RewardInfo currentRewardInfo;
    /// <summary>
    /// Runs as Unity's per-frame Update, in addition to OnUpdate. A press that starts at 10.0
    /// seconds of real time opens the tip once after 10.5. The flag is cleared first so the tip is
    /// not reopened every frame.
    /// </summary>
    void Update()
    {
        if (isPressedState) // mouse or touch is down
        {
            if (Time.realtimeSinceStartup - _lastPress > _longPressDuration) // if has been pressed long enough

            {
                isPressedState = false; // deactivate this so that it doesn't get invoked again

                ShowBossTip(currentRewardInfo);
            }
        }
    }



    #endregion
    /// <summary>
    /// Set when the boss panel or the hero panel opens, cleared by OnHeroPanelClose; OnBackKey acts
    /// only while it is true.
    /// </summary>
    public bool isPopUp = false;

    /// <summary>
    /// The open boss panel takes precedence; otherwise the hero panel is closed. With no popup open
    /// the key does nothing here, and the base handler is not called.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (isPopUp)
        {
            if (ui.pgo_world_currentboss_panel.activeSelf)
            {
                CloseCurrentBossPanel(null);
            }
            else
            {
                OnHeroPanelClose(null);
            }
        }
    }
}
