/*
 * Drives the arena PVP scene: it builds the 2D and 3D UI, fetches ranked opponents from the server
 * and switches one shared target list between three views, the normal arena, the peak arena and a
 * worship view of peak-arena top players. OnEnter fixes the call order: CreateUI sets ui, InitUI
 * wires the buttons and creates the target list and formation panel, AddStates builds the child
 * states, and Init sends the first rank request. Server replies come back through RequestCallback,
 * PeakRequestCallback and PeakrankRequestCallback, which set GameRuntimeData.IsTopArena or
 * Is_Warship and refill the same PVPTargetList. OnUpdate runs every frame to tick the active child
 * state, redraw the challenge counter or cooldown, and poll a pending 3D model display.
 */
using UnityEngine;
using Card2pb;
using System.Collections.Generic;
using DG.Tweening;

public class StateArenaPVP : SceneState
{
    /// <summary>
    /// Set to this instance in OnEnter and read through share, for example by the worship reward
    /// popup in OnPlayerSelect.
    /// </summary>
    protected static StateArenaPVP mShare;
    protected ArenaRank mArenaRank;
    protected StateTeam mStateTeam;
    protected PvpStore mPvpStore;
    protected StateArenaPvpRecord mStateArenaPvpRecord;
    protected StateArenaPvpRule mStateArenaPvpRule;
    protected StateArenaPlayerInfo mStateArenaPlayerInfo;

    protected ui_scene_arena_pvp ui;
	private List<PlayerContainer> playerList;
    private GameObject mUIRoot3D;
    private PVPTargetList m_pvpvtargetlist;
    private GameObject mainObj;
    /// <summary>
    /// Reset to 0 in InitUI.
    /// </summary>
    private int cdTime = 0;
    private PVPFormationSetup m_setuppanel;
    public bool need_refresh = true;
    /// <summary>
    /// Cached normal-arena rank reply; Init reuses it instead of sending a new request, and OnLeave
    /// drops it when clearpvpinfo is true.
    /// </summary>
    public PvpRankResponse myresponse;
    public PeakArenaRankResponse peakArenaresponse;
    public PvpRankResponse peakrankresponse;
    /// <summary>
    /// Set to true in InitUI; when true, OnLeave discards myresponse so the next Init fetches fresh
    /// opponents.
    /// </summary>
    private bool clearpvpinfo = true;
    public static bool isshowloadingdoor = true;
    /// <summary>
    /// True only while the list shows peak-arena top players for worship; it changes what the reset
    /// button, back button and player clicks do.
    /// </summary>
    public bool Is_Warship = false;
    /// <summary>
    /// Holds the latest rank request so OnButtonReflesh can ignore clicks while that request is
    /// still running.
    /// </summary>
    private WWWRequest rankRequest;
    private int worshipcount; //膜拜的次数

    public static StateArenaPVP share
    {
        get { return mShare; }
    }

    /// <summary>
    /// Resets the screen to a non-worship view and loads the current mode's opponents: peak mode
    /// always asks the server, normal mode asks only if there is no cached myresponse. The lock
    /// sprite on the peak button is hidden only when the user has a peak rank above 0.
    /// </summary>
    public void Init()
    {
        Is_Warship = false;
        ui.btn_refresh.gameObject.SetActive(true);
        ui.mltext_toprank.text = string.Empty;
        ui.mltext_toprank1.text = string.Empty;
        UILabel jjctext = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_normal_arena.gameObject, "Label");
        jjctext.text = string.Empty;
        if (GameRuntimeData.userinfo.peak_arena_rank > 0)
        {
            ui.sprite_lock.gameObject.SetActive(false);
        }
        else
        {
            ui.sprite_lock.gameObject.SetActive(true);
        }
        if (GameRuntimeData.IsTopArena == true)
        {//高阶
            UILabel jjctextlabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_normal_arena.gameObject, "Label");
            System.Action<PeakArenaRankResponse> onSuccess = delegate(PeakArenaRankResponse response)
            {
                // Error 1 is handled as a valid peak reply; error 2 drops back to normal mode and
                // redraws from myresponse, which RequestCallback ignores if it is null. Other
                // error values leave the screen unchanged.
                if (response.error == 1)
                {
                    peakArenaresponse = response;
                    PeakRequestCallback(response);
                    ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.peak_arena_rank);
                    jjctextlabel.text = MLString.putongjjc;
                }
                else if (response.error == 2)
                {
                    GameRuntimeData.IsTopArena = false;
                    RequestCallback(myresponse);
                }
            };
            rankRequest = WWWRequestHelper.SendRequest2(WWWURL.GetPeakArenaUserinfo, onSuccess);
        }
        else
        {
            UILabel jjctextlabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_normal_arena.gameObject, "Label");
            // In normal mode the mode button offers the peak arena, so its label names the other
            // mode.
            jjctextlabel.text = MLString.dianfengjjc;
            ui.btn_refresh.gameObject.SetActive(true);
            if (myresponse == null)
            {
                rankRequest = WWWRequestHelper.SendRequest2<PvpRankResponse>(WWWURL.getPvpUserInfo, delegate(PvpRankResponse response)
                    {
                        myresponse = response;
                        RequestCallback(response);
                        ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);
                    });
            }
            else
            {
                RequestCallback(myresponse);
            }
        }
    }

    /// <summary>
    /// 膜拜提示。
    /// </summary>
    private void UpdateWorshipHint()
    {
        // Hidden first so the hint only stays visible when a branch below turns it on again.
        ui.sprite_hint_worship.gameObject.SetActive(false);

        if (GameRuntimeData.userinfo.peak_arena_worship != null && GameRuntimeData.userinfo.peak_arena_worship.Count > 0 && worshipcount > 0)
        {//有人膜拜
            for (int i = 0; i < worshipcount; i++)
            { //有没膜拜次数
                if (i < GameRuntimeData.userinfo.peak_arena_worship.Count
                    && GameRuntimeData.userinfo.peak_arena_worship[i] == 0)
                {
                    ui.sprite_hint_worship.gameObject.SetActive(true);
                    AnimatedSprite.Attach(ui.sprite_hint_worship.gameObject);
                }
            }
        }
        else if (GameRuntimeData.userinfo.peak_arena_worship == null && worshipcount > 0)
        {//没人被膜拜但是有人膜拜自己
            ui.sprite_hint_worship.gameObject.SetActive(true);
            AnimatedSprite.Attach(ui.sprite_hint_worship.gameObject);
        }
    }

    /// <summary>
    /// Draws the normal-arena view from a rank reply. isPopUp is cleared before the null check, so
    /// a null reply still unblocks the back key while leaving the list as it was.
    /// </summary>
    private void RequestCallback(PvpRankResponse response)
    {
        isPopUp = false;
        if (response == null)
            return;

        UILabel jjctextlabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_normal_arena.gameObject, "Label");
        jjctextlabel.text = MLString.dianfengjjc;
        // Forced to normal mode here because OnBtnNormalArena and OnButtonReflesh route
        // normal-mode replies straight to this method.
        GameRuntimeData.IsTopArena = false;
        myresponse = response;
        m_pvpvtargetlist.Refresh(response.player, false);
        m_pvpvtargetlist.UpdateLabel();
        m_pvpvtargetlist.UpdateList();
        ui.btn_refresh.gameObject.SetActive(true);
        Is_Warship = false;
        m_pvpvtargetlist.UpdateList();
        ui.mltext_toprank.text = MLString.PvpShopText;
        ui.mltext_toprank1.text = MLString.PvpShopText;
        ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);
    }

    /// <summary>
    /// Draws the peak-arena view, or drops back to normal mode when the server reports error 2 (no
    /// peak rank) or error 3 (only one player). In those two cases the list is not refilled with
    /// the reply's players, and the tip's close callbacks clear isPopUp.
    /// </summary>
    private void PeakRequestCallback(PeakArenaRankResponse response)
    {
        UILabel jjctextlabel = GenericHelper.FindChildWidgetByName<UILabel>(ui.btn_normal_arena.gameObject, "Label");
        peakArenaresponse = response;
        if (response.error == 2)
        {//没有排名
            GameRuntimeData.IsTopArena = false;
            m_pvpvtargetlist.UpdateLabel();
            m_pvpvtargetlist.UpdateList();
            jjctextlabel.text = MLString.dianfengjjc;
            ui.btn_refresh.gameObject.SetActive(true);
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.bunengjinrudianfengjingji, closePopUp, closePopUp);
            ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);
        }
        else if (response.error == 3)
        {//只有 1 人
            GameRuntimeData.IsTopArena = false;
            m_pvpvtargetlist.UpdateLabel();
            m_pvpvtargetlist.UpdateList();
            ui.btn_refresh.gameObject.SetActive(true);
            jjctextlabel.text = MLString.dianfengjjc;
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.arenaonlyone, closePopUp, closePopUp);
            ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);
        }
        else
        {
            // Any error code other than 2 or 3 is treated as success and switches the mode flag to
            // peak.
            GameRuntimeData.IsTopArena = true;
            isPopUp = false;
            jjctextlabel.text = MLString.putongjjc;

            m_pvpvtargetlist.Refresh(response.player, false);
            m_pvpvtargetlist.UpdateLabel();
            m_pvpvtargetlist.UpdateList();
            ui.btn_refresh.gameObject.SetActive(true);
            ui.mltext_toprank.text = MLString.TextTopPvpBattle;
            ui.mltext_toprank1.text = MLString.TextTopPvpBattle;

            // The peak view shows the peak rank with its own format string, while every other view
            // shows arena_rank.
            ui.label_my_rank.text = string.Format(MLString.peakarenaranktext, GameRuntimeData.userinfo.peak_arena_rank);
            Is_Warship = false;
            m_pvpvtargetlist.UpdateList();
        }
    }

    /// <summary>
    /// Switches to the worship view of peak-arena top players: it hides refresh, both mode buttons
    /// and the cooldown title, sets Is_Warship, and takes worshipcount from the number of players
    /// returned. A null reply is ignored.
    /// </summary>
    private void PeakrankRequestCallback(PvpRankResponse response)
    {
        if (null == response)
            return;

        Is_Warship = true;
        ui.btn_refresh.gameObject.SetActive(false);
        peakrankresponse = response;

        // The list is created in InitUI; the null check covers a reply that arrives before that
        // has happened.
        if (null != m_pvpvtargetlist)
        {
            m_pvpvtargetlist.UpdateLabel();
            m_pvpvtargetlist.Refresh(response.player, false);
            m_pvpvtargetlist.UpdateList();
        }

        worshipcount = response.player.Count; //膜拜的次数，根据膜拜的次数设置膜拜数组。
        ui.btn_normal_arena.gameObject.SetActive(false);
        ui.btn_peak_arena.gameObject.SetActive(false);
        ui.label_challenge_cd_title.gameObject.SetActive(false);
        ui.mltext_toprank.text = MLString.warshiptext;
        ui.mltext_toprank1.text = MLString.warshiptext;
        ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);
        //膜拜提示。
        UpdateWorshipHint();
    }

    /// <summary>
    /// Ticks the active child state, redraws the challenge counter every frame so the cooldown
    /// counts down on screen, then runs the pending model action set by OnClickPlayerButton until
    /// ShowPlayerModels clears it.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
        UpdateResetBtn();
        if (m_playerButtonAction == null)
            return;
        m_playerButtonAction();
    }

    /// <summary>
    /// Tears down the scene: clears the cached reply if clearpvpinfo is set, empties the target
    /// list, destroys 3D models and the formation panel, clears the loading door if one exists,
    /// then destroys both UI roots.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        if (clearpvpinfo)
        {
            myresponse = null;
        }
        m_pvpvtargetlist.Clear();
        ClearModel();
        if (null != m_setuppanel)
        {
            m_setuppanel.Hide();
            GameObject.DestroyObject(m_setuppanel);
            m_setuppanel = null;
        }
        if(LoadingUI_Door.Instance != null)
            LoadingUI_Door.Clear();
        DestroyUI();
    }

    /// <summary>
    /// Models created by ShowPlayerModels; ClearModel destroys and empties them.
    /// </summary>
    public List<GameObject> m_playermodellist = new List<GameObject>();
    public Vector3 target_pos_in_world = new Vector3(0, 0, 0);
    private GameObject m_camera3D;

    /// <summary>
    /// Positions for up to three models, one per player slot, filled by InitPivot.
    /// </summary>
    public List<GameObject> m_pivotlist = new List<GameObject>();

    /// <summary>
    /// Appends the children named pivot0, pivot1 and pivot2 of the 3D root and skips any that are
    /// missing, so the list can hold fewer than three entries. Nothing here clears the list first,
    /// so each call adds to it.
    /// </summary>
    public void InitPivot()
    {
        for (int i = 0; i < 3; i++)
        {
            GameObject obj = GenericHelper.FindChildByName(mUIRoot3D, "pivot" + i);
            if (obj != null)
                m_pivotlist.Add(obj);
        }
    }

    /// <summary>
    /// Builds the scene after CreateUI has set ui: it sets the battle type, loads the 3D root under
    /// the shared NGUI 3D root at the 3D camera's position, registers every button handler, creates
    /// a hidden formation panel that sends changes to the server, attaches the target list, and
    /// starts the top-player request that decides whether the peak button shows.
    /// </summary>
    public void InitUI()
    {
        BattleStatus.battleType = BattleType.Arena;
        clearpvpinfo = true;
        cdTime = 0;
        
        if (null == playerList)
			playerList = new List<PlayerContainer>();
		else 
			playerList.Clear();
		
        GameObject uiRoot3DAsset = ResManager.LoadNGUIRes("ui_new/ui_scene_arena_pvp_3d");
        mUIRoot3D = NGUITools.AddChild(StateManager.share.ngui_3d_root, uiRoot3DAsset);
        m_camera3D = StateManager.share.ngui_3d_camera.gameObject;
        mUIRoot3D.transform.position = m_camera3D.transform.position;

        mainObj = GenericHelper.FindChildByName(mUIRoot, "main");

        ui.label_my_rank.text = string.Format(MLString.mltext_WoDePaiMing, GameRuntimeData.userinfo.arena_rank);

        UpdateResetBtn();
        GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnButBack);
        GenericHelper.NGUIOnClickSound(ui.btn_refresh.gameObject, OnButtonReflesh);
        GenericHelper.NGUIOnClickSound(ui.btn_shop.gameObject, OnButtonShop);
        GenericHelper.NGUIOnClickSound(ui.btn_guard.gameObject, OnBtnGuard);

        GenericHelper.NGUIOnClickSound(ui.btn_reset_cd.gameObject, OnBtnResetCD);
        GenericHelper.NGUIOnClickSound(ui.btn_rule.gameObject, OnButtonRule);
        GenericHelper.NGUIOnClickSound(ui.btn_record.gameObject, OnBtnRecord);
        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnButtonRank);
        GenericHelper.NGUIOnClickSound(ui.btn_setup.gameObject, OnButtonSetupFormation);

        GenericHelper.NGUIOnClickSound(ui.btn_normal_arena.gameObject, OnBtnNormalArena);
        GenericHelper.NGUIOnClickSound(ui.btn_peak_arena.gameObject, OnBtnTopArena);

        m_setuppanel = PVPFormationSetup.Create(ui.gameObject, GroupType.group_arena, MLString.PvpShopText, BattleType.Arena);
        if (null != m_setuppanel)
        {
            m_setuppanel.SendToServer = true;
            m_setuppanel.Hide();
        }
        m_pvpvtargetlist = PVPTargetList.Attach(ui.pgo_pvplist.gameObject, OnClickTarget);

        UpdateTopArena();

        List<UserCardData> cardlist = GameRuntimeData.cardlist;
        // The lead card is the one at position 1; if it is missing, only an error is logged and
        // setup goes on.
        UserCardData leadPuppet = cardlist.Find(x => x.position == 1);
        if (leadPuppet == null)
        {
            Debug.LogError("can not find user card with position 1");
        }

        ui.label_nickname.text = GameRuntimeData.userinfo.nickname;
        SetFightPoint();

        UpdateUI();

        InitPivot();

        MusicPlayer2D.share.PlayOnHome();
    }
	
	/// <summary>
	/// Shows the PVP defence line's fight point. Positions 1 to 18 (6 + 12) are scanned and empty
	/// or unknown cards are skipped. A position that IsServant accepts adds the card's
	/// ServantFightPoint, the others add FightPoint. Example: a card with FightPoint 500 at
	/// position 1, plus a card with ServantFightPoint 80 at a servant position, gives 580. With no
	/// defence line, the group_chuangguan fight point is shown instead.
	/// </summary>
	public void SetFightPoint()
    {
        int fight_point = 0;
        if (GameRuntimeData.GameUserInfo.userInfo.pvpdefendline.Count != 0)
        {
            for (int pos = 0; pos < 6 + 12; ++pos)
            {
                int pp_position = pos + 1;
                int card_id = 0;
                // Takes the first defence-line row at this position; a card id of 0 means the slot
                // is empty.
                foreach (var row in GameRuntimeData.GameUserInfo.userInfo.pvpdefendline)
                {
                    if (row.position == pp_position)
                    {
                        card_id = row.id;
                        break;
                    }
                }

                if (card_id == 0)
                {
                    continue;
                }

                UserCardData item = GameRuntimeData.FindUserCardByUserCardId(card_id);
                if (item == null)
                {
                    continue;
                }

                if (GameRuntimeData.IsServant(pp_position))
                {
                    fight_point += item.ServantFightPoint;
                }
                else
                {
                    fight_point += item.FightPoint;
                }
            }
        }
        else
        {
            fight_point = GameRuntimeData.GetFightPoint(GroupType.group_chuangguan);
        }

        ui.label_fightpoint.text = string.Format(MLString.Text_ZhanDouLi0, fight_point);
    }

    // impl.

    public void UpdateUI()
    {
        
    }

    #region UIEventListener Functions

    /// <summary>
    /// Acts as a mode toggle. From peak mode it asks for normal-arena opponents. From normal mode
    /// it sets IsTopArena before asking for peak opponents, and PeakRequestCallback sets it back to
    /// false on error 2 or 3. isPopUp blocks the back key until a callback or a tip closes.
    /// </summary>
    private void OnBtnNormalArena(GameObject go)
    {
        isPopUp = true;

        if (GameRuntimeData.IsTopArena)
        {//高阶
            rankRequest = WWWRequestHelper.SendRequest2<PvpRankResponse>(WWWURL.getPvpUserInfo, RequestCallback);
        }
        else
        {//低阶
            GameRuntimeData.IsTopArena = true;
            rankRequest = WWWRequestHelper.SendRequest2<PeakArenaRankResponse>(WWWURL.GetPeakArenaUserinfo, PeakRequestCallback);
        }
    }

    //顶峰
    private void OnBtnTopArena(GameObject go)
    {
        rankRequest = WWWRequestHelper.SendRequest2<PvpRankResponse>(WWWURL.getPeakArenaTopPlayer, delegate(PvpRankResponse response2)
            {
                ui.btn_refresh.gameObject.SetActive(false);
                peakrankresponse = response2;
                PeakrankRequestCallback(response2);
            });
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void UpdateTopArena()
    {
        WWWRequestHelper.SendRequest2<PvpRankResponse>(WWWURL.getPeakArenaTopPlayer, delegate(PvpRankResponse response2)
        {
            if (response2.player == null || response2.player.Count== 0)
            {
                ui.btn_peak_arena.gameObject.SetActive(false);
            }
            else
            {
                ui.btn_peak_arena.gameObject.SetActive(true);
            }
            worshipcount = response2.player == null ? 0 : response2.player.Count;
            UpdateWorshipHint();
        });
    }
    
    /// <summary>
    /// Picks the challenge panel's state. With no attempts left it offers a purchase. With a
    /// running cooldown it shows the time as mm:ss and the gem price to clear it. Otherwise it
    /// shows remaining/max attempts. In the worship view the reset button stays hidden.
    /// </summary>
    private void UpdateResetBtn()
    {
        GameObject btnReset = ui.btn_reset_cd.gameObject;
        if (GameRuntimeData.userinfo.arena_less_num <= 0)
        {
            if (Is_Warship == false)
            {
                btnReset.SetActive(true);
                ui.label_challenge_cd_title.text = MLString.Text00424;
                ui.label_challenge_cd.text = GameRuntimeData.userinfo.arena_less_num.ToString() + "/" + GameInfoDatabase.gameinfoConfig.baseConfig.pvpRankMaxDailyTimes;
                ui.label_reset.text = MLString.Text_GouMai;
                ui.label_reset_cost.gameObject.SetActive(false);
            }
            else
            {
                btnReset.SetActive(false);
                ui.label_challenge_cd_title.text = MLString.Text00424;
                ui.label_challenge_cd.text = GameRuntimeData.userinfo.arena_less_num.ToString() + "/" + GameInfoDatabase.gameinfoConfig.baseConfig.pvpRankMaxDailyTimes;
                ui.label_reset.text = MLString.Text_GouMai;
                ui.label_reset_cost.gameObject.SetActive(false);
            }
        }
        else if (GameRuntimeData.userinfo.arena_colling > 0)
        {//有cd
            if (Is_Warship == false)
            {
                btnReset.SetActive(true);
                ui.label_challenge_cd_title.text = MLString.Text00426;
                // Only the Minutes and Seconds parts of the TimeSpan are shown, so 125 s reads
                // "02:05" and 3700 s reads "01:40".
                System.TimeSpan timeSpan = new System.TimeSpan(0, 0, GameRuntimeData.userinfo.arena_colling);
                ui.label_challenge_cd.text = timeSpan.Minutes.ToString("D2") + ":" + timeSpan.Seconds.ToString("D2");
                ui.label_reset.text = MLString.Text00427;
                ui.label_reset_cost.gameObject.SetActive(true);
                ui.label_reset_cost.text = GameInfoDatabase.gameinfoConfig.baseConfig.clearPvpRankCdPrice.ToString();
            }
            else
            {
                btnReset.SetActive(false);
                ui.label_challenge_cd_title.text = MLString.Text00424;
                ui.label_challenge_cd.text = GameRuntimeData.userinfo.arena_less_num.ToString() + "/" + GameInfoDatabase.gameinfoConfig.baseConfig.pvpRankMaxDailyTimes;
                ui.label_reset.text = MLString.Text_GouMai;
                ui.label_reset_cost.gameObject.SetActive(false);
            }
        }
        else
        {//没有cd
            btnReset.SetActive(false);
            ui.label_challenge_cd_title.text = MLString.Text00424;
            ui.label_challenge_cd.text = GameRuntimeData.userinfo.arena_less_num.ToString() + "/" + GameInfoDatabase.gameinfoConfig.baseConfig.pvpRankMaxDailyTimes;
            ui.label_reset.text = MLString.Text_GouMai;
            ui.label_reset_cost.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the 2D and 3D roots; OnLeave calls this last, after the panel and models are gone.
    /// </summary>
    private void DestroyUI()
    {
        if (mUIRoot != null)
        {
            GameObject.Destroy(mUIRoot);
        }
        if (mUIRoot3D != null)
        {
            GameObject.Destroy(mUIRoot3D);
        }
    }

    /// <summary>
    /// With no attempts left it opens the purchase flow. With no cooldown it does nothing.
    /// Otherwise it sends the clear-cooldown request when gems cover clearPvpRankCdPrice, and
    /// offers a recharge dialog when they do not. The request's callback is empty, so nothing on
    /// this screen is updated from its reply.
    /// </summary>
    public void OnBtnResetCD(GameObject go)
    {
        if (GameRuntimeData.userinfo.arena_less_num <= 0)
        {
            isPopUp = true;
            StateArena.CheckBuy(BattleType.Arena, this.mUIRoot, () => isPopUp = false);
            return;
        }

        if (GameRuntimeData.userinfo.arena_colling == 0)
        {
            return;
        }

        int cost = GameInfoDatabase.gameinfoConfig.baseConfig.clearPvpRankCdPrice;
        if (GameRuntimeData.userinfo.gem >= cost)
        {
            // The gem spend is reported to UniCloudHelper only for the fenvevia third-party
            // setting.
            if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
            {
                int num = cost;
                UniCloudHelper.trackconsumecoin(MLString.Text00007, num, "consume_coin", "consume_coin");
            }
            WWWRequest request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.clearPvpChallengeCD, 
                delegate(PublicResponse response)
                {
                });
        }
        else
        {
            isPopUp = true;
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao,MLString.qubuzuan,null,
                delegate()
                {
                    WidgetStateRecharge.Create(this, mUIRoot, true, null, delegate(int x)
                    {
                        isPopUp = false;
                    });
                }, closePopUp);
        }

    }

    /// <summary>
    /// Hides this screen's UI and asks StateArena to open the team editor for the online PVP group.
    /// </summary>
    private void OnBtnGuard(GameObject go)
    {
        ui.gameObject.SetActive(false);
        StateArena.share.ToTeam(GroupType.group_pvponline, FromWhere.from_arena);
    }

    // static function.
    public void ShowUI()
    {
        StateArena.share.ToArenaPVP();
    }

    #endregion

    #region UIEventListener Callback

 
    /// <summary>
    /// In the worship view, back restores the mode buttons and cooldown title and runs Init to
    /// reload the previous mode. Otherwise it leaves for the main stage menu and opens its
    /// adventure menu if that stage exists.
    /// </summary>
    private void OnButBack(GameObject go)
    {
        if (Is_Warship == true)
        {
            ui.btn_normal_arena.gameObject.SetActive(true);
            ui.btn_peak_arena.gameObject.SetActive(true);
            ui.label_challenge_cd_title.gameObject.SetActive(true);
            UpdateWorshipHint();
            Init();
        }
        else
        {
            StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
            
            if (StateMainStage.share != null)
                StateMainStage.share.showAdventrueMenu();
        }
    }

    /// <summary>
    /// Ignores the click while the last rank request is running or the list is still loading, so
    /// repeated taps cannot stack requests. Otherwise it re-requests opponents for the current
    /// mode.
    /// </summary>
    public void OnButtonReflesh(GameObject go)
    {
        if (rankRequest != null && rankRequest.state == WWWRequestState.Running)
            return;
        if (m_pvpvtargetlist.IsLoading())
            return;
        if (null == playerList)
            playerList = new List<PlayerContainer>();
        else
            playerList.Clear();

        if (GameRuntimeData.IsTopArena)
        {//高阶
            rankRequest = WWWRequestHelper.SendRequest2<PeakArenaRankResponse>(WWWURL.GetPeakArenaUserinfo, PeakRequestCallback);
        }
        else
        {
            rankRequest = WWWRequestHelper.SendRequest2<PvpRankResponse>(WWWURL.getPvpUserInfo, RequestCallback);
        }
    }

    /// <summary>
    /// Each child screen opened from here disables the main widgets first; ToStateMain enables them
    /// again when a child returns.
    /// </summary>
    private void OnBtnRecord(GameObject go)
    {
        GenericHelper.SetEnableNGUIObjs(mainObj, false);
        ChangeState(mStateArenaPvpRecord);
    }

    private void OnButtonRank(GameObject go)
    {
        GenericHelper.SetEnableNGUIObjs(mainObj, false);
        ToArenaRank();
    }

    private void OnButtonShop(GameObject go)
    {
        GenericHelper.SetEnableNGUIObjs(mainObj, false);
        ToStore();
    }

    public void ToStateMain(GameObject go)
    {
        GenericHelper.SetEnableNGUIObjs(mainObj, true);
        ChangeState(null);
    }

    public void ToStore()
    {
        mPvpStore.setfrom(StateBaseShop.ShopBackState.StateArenaPVP);
        ChangeState(mPvpStore);
    }


    private void OnButtonRule(GameObject go)
    {
        GenericHelper.SetEnableNGUIObjs(mainObj, false);
        ChangeState(mStateArenaPvpRule);
    }

    // impl
    private void OnClickTarget(GameObject go)
    {
        int idx = int.Parse(go.name[go.name.Length - 1].ToString());
        OnPlayerSelect(idx);

    }

    private void OnClickWoship(GameObject go)
    {
        int idx = int.Parse(go.name[go.name.Length - 1].ToString());
        OnPlayerSelect(idx);
    }

    /// <summary>
    /// Returns early while the formation panel or player info is open, or when idx has no loaded
    /// player. Otherwise it sends the clear-cooldown request with an empty callback.
    /// </summary>
    public void Onwoship(int idx)
    {
        if (m_setuppanel.isShow || mStateArenaPlayerInfo.isshow)
            return;
        if (idx >= m_pvpvtargetlist.playerlist.Count)
            return;
        if (m_pvpvtargetlist.playerlist[idx] == null)
        {
            return;
        }
        WWWRequest request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.clearPvpChallengeCD,
             delegate(PublicResponse response)
             {
             });
    }
    /// <summary>
    /// In the worship view a click sends a worship request for that player's area and id. Error 1
    /// shows the reward, 2 and 3 show tips, and each refreshes the list. In other views it checks
    /// the index and the remaining attempts (opening the purchase flow when none are left), stores
    /// the target's area in GameRuntimeData.peakarenaarea and opens the player info screen.
    /// </summary>
    public void OnPlayerSelect(int idx)
    {
        if (m_setuppanel.isShow || mStateArenaPlayerInfo.isshow)
            return;
        if (Is_Warship == true)
        {
            isPopUp = true;
            WorshipForPeakArenaRequest request = new WorshipForPeakArenaRequest();
            request.area = m_pvpvtargetlist.playerlist[idx].area;
            request.user_id = m_pvpvtargetlist.playerlist[idx].id;
            WWWRequest worshipForPeakArena = WWWRequestHelper.SendRequest2<WorshipForPeakArenaRequest, WorshipForPeakArenaResponse>(WWWURL.worshipTopPlayerForPeakArena, request, delegate(WorshipForPeakArenaResponse response)
                {
                    if (response.error == 1)
                    {
                        RewardShow.Create(share.gameObject, false).Init(response.reward);
                        m_pvpvtargetlist.UpdateList();
                    }

                    else if (response.error == 2)
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.mobaiwuxiaotext, closePopUp, closePopUp);
                        m_pvpvtargetlist.UpdateList();
                    }
                    else if (response.error == 3)
                    {
                        MessageBoxMgr.instance.PopTip(string.Empty, MLString.alreadymobaiguole, closePopUp, closePopUp);
                        m_pvpvtargetlist.UpdateList();
                    }
                });
            return;
        }
        if (idx < m_pvpvtargetlist.playerlist.Count)
        {
            if (m_pvpvtargetlist.playerlist[idx] == null)
            {
                return;
            }

            if (GameRuntimeData.userinfo.arena_less_num <= 0)
            {
                isPopUp = true;
                StateArena.CheckBuy(BattleType.Arena, this.mUIRoot, delegate
                {
                    UpdateResetBtn();
                    isPopUp = false;
                });
                return;
            }
            GameRuntimeData.peakarenaarea = m_pvpvtargetlist.playerlist[idx].area;
            mStateArenaPlayerInfo.SetPlayerInfo(m_pvpvtargetlist.playerlist[idx]);
            GenericHelper.SetEnableNGUIObjs(mainObj, false);
            ChangeState(mStateArenaPlayerInfo);
            return;
        }


    }

    public void OnButtonSetupFormation(GameObject go)
    {
    }

    #region 3D model

    /// <summary>
    /// Starts loading the model bundles for the position-1 card of each of the first three listed
    /// players, then hands ShowPlayerModels to OnUpdate, which polls it until the bundles are
    /// ready.
    /// </summary>
    private void OnClickPlayerButton(GameObject go)
    {
        for (int i = 0; i < 3; ++i)
        {
            Card card = new Card();
            foreach (CardBaseInfo row in m_pvpvtargetlist.playerlist[i].userCard)
            {
                if (row.position == 1)
                {
                    CardBaseInfo pupetData = row;
                    card = GameInfoDatabase.FindCard(pupetData.card_id);
                    if (card == null)
                    {
                        Debug.LogError("can not find card " + pupetData.card_id);
                    }
                    AssetBundleManager.Get().Load(card.model);
                }
            }
        }

        m_playerButtonAction = ShowPlayerModels;
    }

    /// <summary>
    /// Runs from OnUpdate and returns at once until every bundle is loaded. It stops polling for
    /// good if the UI root is gone. Otherwise it clears the action so it runs only once, removes
    /// old models and places one model per player at the matching pivot on the player layer.
    /// </summary>
    private void ShowPlayerModels()
    {
        if (AssetBundleManager.Get().IsAllLoad() == false)
        {
            return;
        }
        if (this.mUIRoot == null)
        {
            m_playerButtonAction = null;
            return;
        }

        m_playerButtonAction = null;

        if (null == m_playermodellist)
            m_playermodellist = new List<GameObject>();

        ClearModel();

        Transform self = GenericHelper.FindChildByName(mUIRoot3D.transform, "pivot");
        for (int i = 0; i < 3; ++i)
        {
            Card card = new Card();
            foreach (CardBaseInfo row in m_pvpvtargetlist.playerlist[i].userCard)
            {
                if (row.position == 1)
                {
                    CardBaseInfo pupetData = row;
                    card = GameInfoDatabase.FindCard(pupetData.card_id);
                    if (card == null)
                    {
                        Debug.LogError("can not find card " + pupetData.card_id);
                    }

                }
            }
            GameObject model = BasePlayer.CreateAnimatedModel(card.model, card.attack_fx, string.Empty, m_pivotlist[i].transform.position, m_pivotlist[i].transform.eulerAngles);
            model.transform.eulerAngles = m_pivotlist[i].transform.transform.eulerAngles;
            m_playermodellist.Add(model);

            Vector3 pos = m_pivotlist[i].transform.position;
            model.transform.position = pos;

            GenericHelper.SetLayer(model, "player");
        }
    }

    /// <summary>
    /// Destroys every stored model and also clears the pending model action, so leaving the scene
    /// or redrawing cancels a display still waiting for bundles.
    /// </summary>
    public void ClearModel()
    {
        if (null == m_playermodellist)
            return;
        m_playerButtonAction = null;
        foreach (GameObject go in m_playermodellist)
        {
            if (go != null)
                GameObject.Destroy(go);
        }
        m_playermodellist.Clear();
    }

    #endregion

    #endregion
    /// <summary>
    /// True while a dialog, tip or request started here is pending; OnBackKey does not act while it
    /// is set.
    /// </summary>
    public bool isPopUp;
    public void closePopUp()
    {
        isPopUp = false;
    }

    private DelegateManager.VoidDelegate m_playerButtonAction;

    /// <summary>
    /// Back-key priority: an active child state of one of the listed types handles it, any other
    /// child is only logged, then an open formation panel is closed, and only with no popup pending
    /// does it act like the back button.
    /// </summary>
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        if (this.mCurrent != null)
        {


            if (this.mCurrent.GetType() == typeof(PvpStore) ||
               this.mCurrent.GetType() == typeof(StateArenaPvpRecord) ||
               this.mCurrent.GetType() == typeof(ArenaRank) ||
               this.mCurrent.GetType() == typeof(StateBattlePrepare) ||
               this.mCurrent.GetType() == typeof(StateArenaPvpRule) ||
               this.mCurrent.GetType() == typeof(StateArenaPlayerInfo))
            {
                this.mCurrent.OnBackKey(leftAction, rightAction);
            }
            else
            {
                Debug.Log("mCurrent:" + this.mCurrent.name);
            }
        }
        else if (m_setuppanel.isShow)//布阵
        {
            m_setuppanel.OnButtonClose(null);
        }
        else if (!isPopUp)
            OnButBack(null);

    }

    /// <summary>
    /// Order matters: ui must exist before InitUI reads it, InitUI must create the target list
    /// before Init's callbacks fill it, and the child states get mUIRoot from CreateUI.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;

        CreateUI();
        InitUI();
        AddStates();
        Init();
    }


    private void ToState()
    {
        ToNull();
    }

    public void ToArenaRank()
    {
        ChangeState(mArenaRank);
    }
    public void ToTeam()
    {
        ChangeState(mStateTeam);
    }
    public void ToPvpStore()
    {
        ChangeState(mPvpStore);
    }
    public void ToArenaPvpRecord()
    {
        ChangeState(mStateArenaPvpRecord);
    }
    public void ToArenaPvpRule()
    {
        ChangeState(mStateArenaPvpRule);
    }

    public void ToArenaPlayerInfo()
    {
        ChangeState(mStateArenaPlayerInfo);
    }

    public void ToNull()
    {
        ChangeState(null);
    }

    /// <summary>
    /// The record, rule and player-info states are parented to this scene's UI root, the others are
    /// not. ToState then leaves no child active, so the main view shows first.
    /// </summary>
    protected void AddStates()
    {
        mArenaRank = AddChild<ArenaRank>();
        mStateTeam = AddChild<StateTeam>();
        mPvpStore = AddChild<PvpStore>();
        mStateArenaPvpRecord = AddChild<StateArenaPvpRecord>(mUIRoot);
        mStateArenaPvpRule = AddChild<StateArenaPvpRule>(mUIRoot);
        mStateArenaPlayerInfo = AddChild<StateArenaPlayerInfo>(mUIRoot);
        ToState();
    }

    /// <summary>
    /// Loads the scene prefab as the UI root and keeps its ui_scene_arena_pvp component, which
    /// every other method uses to reach widgets.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/ui_scene_arena_pvp");
        ui = uiroot.GetComponent<ui_scene_arena_pvp>();
    }
}
