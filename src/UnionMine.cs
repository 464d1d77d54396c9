/*
 * Runs the union mine battle screen as a scene state. On entering it builds the UI and fetches
 * every mine cart from the server. From OnUpdate it then re-polls the cart list at a configured
 * interval, spawning, moving and removing cart objects on four lanes of a draggable map. Players
 * pick a mode on a six-slot cannon turntable and click a cart to scout, attack, bomb or encourage
 * it through the carAttack request; scouting opens an info panel whose buttons send the other
 * actions. Launching one's own cart goes through a server draw, an optional paid refresh and a
 * three-hero driver pick, while vigor, its recovery countdown, the end countdown and the top-four
 * ranking are recomputed from server data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Card2pb;
using System;
using DG.Tweening;

/// <summary>
/// Scene state keeping all screen state in instance fields. The static mShare points at the
/// instance last entered, so other code reaches it through share. ui is set in CreateUI and nulled
/// in OnLeave, and several request callbacks test it before touching widgets, because answers can
/// arrive after the player has left.
/// </summary>
public class UnionMine : SceneState
{
    /// <summary>
    /// Pairs a turntable slot's cannon component with the mode that slot currently shows. Being a
    /// struct, it is copied when GetCannonBtn returns it and when it is passed to
    /// UpdateCannon(CannonBtn). Mode changes must therefore be written to the cannonbtn1 to
    /// cannonbtn6 fields themselves, which is what UpdateCannon() does.
    /// </summary>
    public struct CannonBtn
    {
        public cannon cannon;
        public CannnonType type;
        public CannonBtn(cannon cannon, CannnonType type)
        {
            this.cannon = cannon;
            this.type = type;
        }
    }

    //枚举  
    public enum CannnonType
    {
        /// <summary>
        /// The integer values 0 to 3 double as the entries of CurrentCannonTypeList and as the
        /// carAttack request type, except Observe, which is sent as 4 because 0 is replaced before
        /// sending.
        /// </summary>
        Observe, //侦查
        Normal,  //普攻
        Bomb,    //炸弹
        Heal     //鼓舞
    }

    /// <summary>
    /// Holds the vigor cooling seconds read from the server, plus one when that value is positive;
    /// OnUpdate takes the extra second back with its (vigorcolling - 1) steps.
    /// </summary>
    readonly CountdownTimer active_refresh_colling_countdown_timer = new CountdownTimer();
    /// <summary>
    /// Whole-second view of the cooling timer. Every writer in this class sets it from
    /// mine_vigor_cooling and adds one when that value is above zero.
    /// </summary>
    public int active_refresh_colling
    {
        get { return active_refresh_colling_countdown_timer.Seconds; }
        set { active_refresh_colling_countdown_timer.Seconds = value; }
    }

    /// <summary>
    /// Instance last entered; it is not cleared in OnLeave.
    /// </summary>
    protected static UnionMine mShare = null;

    /// <summary>
    /// Widget bindings of the screen prefab, set by CreateUI in OnEnter and set to null in OnLeave,
    /// so guarded callbacks that arrive after leaving return early.
    /// </summary>
    protected uiroot_union_mine ui;
    /// <summary>
    /// Mode of the selected slot. It decides the carAttack type in OnBtnClickTruck, which slots
    /// stay unmasked, and the price shown under the turntable.
    /// </summary>
    private CannnonType CurrentCannonType = CannnonType.Observe;
    private GameObject CurrentCannonObj;
    /// <summary>
    /// Three mode values as ints. Index 1 is the selected slot, index 0 its previous neighbour and
    /// index 2 its next neighbour in ring order; the fourth mode, absent from the list, is found by
    /// GetMissCannonType.
    /// </summary>
    private List<int> CurrentCannonTypeList = new List<int>();

    /// <summary>
    /// Cleared by OnUpdate while the turntable is still turning, so OnBtnCannon ignores clicks
    /// until RotateAngle is back to zero.
    /// </summary>
    private bool IsClickAvailable = true;
    /// <summary>
    /// Map units per second, cached by Init from GetTruckSpeed; GetCarLocalPosition calls
    /// GetTruckSpeed itself rather than reading this field.
    /// </summary>
    public float TruckSpeed = 0f;
    /// <summary>
    /// Heroes picked as drivers, in slot order. OnBtnChooseHero caps the list at three, and slot
    /// heroitem_N in the driver panel shows entry N.
    /// </summary>
    List<UserCardData> ListUserCardData = new List<UserCardData>();
    /// <summary>
    /// Hero rows built by InitHeroScrollView; they are destroyed and rebuilt whenever the filter or
    /// the picks change.
    /// </summary>
    List<GameObject> ListCardItemObj = new List<GameObject>();
    List<UnionMineHeroItem> ListUnionHeroItem = new List<UnionMineHeroItem>();


    /// <summary>
    /// Degrees of turntable rotation still to play. OnBtnCannon sets it to +60 or -60, and OnUpdate
    /// moves it one step toward zero per frame.
    /// </summary>
    private int RotateAngle = 0;

    /// <summary>
    /// Cart template from the last draw or refresh; its skill_id is used when currentskill is not
    /// positive.
    /// </summary>
    SociatyMineCar CurrentTruck = new SociatyMineCar();
    /// <summary>
    /// Hero filter of the driver panel: 0 lists every card, 1 to 4 list only cards whose
    /// Card.vocation_id matches.
    /// </summary>
    int CurrentVocation = 0;

    /// <summary>
    /// Cart list from the latest cart answer. It is used for the own-cart countdown and for the
    /// info panel's lookup by order.
    /// </summary>
    List<GetSociatyMineInfoResponse> currentresponse = new List<GetSociatyMineInfoResponse>();

    /// <summary>
    /// Spawned cart GameObjects, destroyed in OnLeave.
    /// </summary>
    List<GameObject> ListCarItemObj = new List<GameObject>();
    /// <summary>
    /// Cart components, searched by minecar.order when a poll or an action result comes back.
    /// </summary>
    List<UnionMineTruck> ListCarItem = new List<UnionMineTruck>();

    /// <summary>
    /// Orders of carts already spawned this visit; an order found here is updated instead of
    /// spawned. Orders stay in it when their cart expires and are cleared only in OnEnter and
    /// OnLeave, so each order is spawned at most once per visit.
    /// </summary>
    List<int> ListCarid = new List<int>();

    /// <summary>
    /// Seconds since the last poll, compared each frame with update_http_offset_time.
    /// </summary>
    float timedelay = 0;
    /// <summary>
    /// Set once the round is judged over: an empty ranking, a union at or above mine_win_score, or
    /// the end timer at zero while is_start is 0. After that, polls destroy carts instead of moving
    /// them. Only OnEnter resets it.
    /// </summary>
    bool IsUnionMineEnd = false;
    /// <summary>
    /// Cart last clicked on the map; info panel actions target its owner and area.
    /// </summary>
    UnionMineTruck CurrentMineTruck = new UnionMineTruck();
    /// <summary>
    /// Seconds until the player's own cart arrives, set by UpdateMoveTruckCarBut. While it is above
    /// zero the launch button shows its busy sprite and OnBtnOpenMineTruck refuses to start.
    /// </summary>
    CountdownTimer CountdownTimer = new CountdownTimer();
    /// <summary>
    /// Seconds left in the round, set by InitTime and shown in label_left_time.
    /// </summary>
    CountdownTimer endTimer = new CountdownTimer();

    /// <summary>
    /// Skill id returned by the last draw or refresh; when positive it overrides the template's
    /// default skill in UpdateDriverSkillInfo.
    /// </summary>
    int currentskill = 0;

    /// <summary>
    /// Whether carts of other members of the player's union in the same area are shown. The
    /// player's own cart and carts from other unions or areas are not affected by it.
    /// </summary>
    bool IsShowSelfUnionTruck = true;

    CBuyItemBox mBuyVigor;
    /// <summary>
    /// Vigor derived each frame from the cooling timer; it decides whether the recovery countdown
    /// label is visible.
    /// </summary>
    public int mCurVigor = 0;

    GameObject chat_info;
    ChatScroll chatscroll;
    ChatPanelNew chatPanelNew;
    /// <summary>
    /// The six turntable slots in ring order: slot 1 follows slot 6 in the neighbour logic of
    /// UpdateCannon.
    /// </summary>
    CannonBtn cannonbtn1, cannonbtn2, cannonbtn3, cannonbtn4, cannonbtn5, cannonbtn6;

    /// <summary>
    /// Lets the round-over tip appear once; nothing in this class sets it back to true.
    /// </summary>
    bool isShowBattleResult = true;

    /// <summary>
    /// True when the last poll listed no cart owned by the player. A new cart can be launched only
    /// while it is true.
    /// </summary>
    bool IsCarTruelyArrive = true;

    /// <summary>
    /// Event texts of the latest poll that carried events, each stamped with that poll's server
    /// time. The list is rebuilt, not appended, on each such poll.
    /// </summary>
    public List<UnionMineNotice> noticelist = new List<UnionMineNotice>();

    public UnionMineCarEndNotice Currentnotice;

    /// <summary>
    /// Server copy of the cart last scouted; it supplies cheer_time and the hp figures for the
    /// checks in OnBtnClickTruckInfo.
    /// </summary>
    GetSociatyMineInfoResponse currentminecar = new GetSociatyMineInfoResponse();

    /// <summary>
    /// Registers this instance as share, builds the UI, resets the end flag and the spawned-cart
    /// bookkeeping, then requests the cart list. The rest of the setup (InitTime, Init, spawning)
    /// runs in GetResponse's callback.
    /// </summary>
    public override void OnEnter()
    {
        mShare = this;
        CreateUI();

        IsUnionMineEnd = false;

        // Clearing ListCarid lets every cart still on the road be spawned again for this visit.
        ListCarid.Clear();
        ListCarItem.Clear();

        GetResponse();
        GenericHelper.NGUIOnClickSound(ui.but_back.gameObject, OnBtnBack);
    }

    /// <summary>
    /// Tears down per-visit state. Dropping ui makes later guarded callbacks bail out, both timers
    /// are zeroed, and the spawned cart objects are destroyed.
    /// </summary>
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
        chatPanelNew = null;
        CountdownTimer.Seconds = 0;
        endTimer.Seconds = 0;
        ListCarid.Clear();
        ListCarItem.Clear();

        currentresponse.Clear();

        foreach (GameObject addcItem in ListCarItemObj)
        {
            if (addcItem != null)
            {
                UnityEngine.Object.Destroy(addcItem);
            }
        }

        ListCarItemObj.Clear();
    }

    /// <summary>
    /// Per-frame driver. It advances the turntable animation and polls the server every
    /// update_http_offset_time seconds. It then refreshes the launch button and end countdown,
    /// recomputes vigor and its recovery countdown, and reapplies the hide-own-union filter.
    /// </summary>
    public override void OnUpdate()
    {
        if (current)
            current.OnUpdate();

        float z = ui.pgo_cannon_turntable.transform.localEulerAngles.z;

        // Moves z one degree per frame while RotateAngle is non-zero. A positive RotateAngle
        // lowers z, so a +60 from OnBtnCannon takes 60 frames and blocks slot clicks meanwhile.
        if (RotateAngle > 0)
        {
            RotateAngle --;
            z --;
            IsClickAvailable = false;
        }
        else if(RotateAngle < 0)
        {
            RotateAngle ++;
            z ++;
            IsClickAvailable = false;
        }
        else
        {
            IsClickAvailable = true;
        }

        ui.pgo_cannon_turntable.transform.localEulerAngles = new Vector3(ui.pgo_cannon_turntable.transform.localEulerAngles.x, ui.pgo_cannon_turntable.transform.localEulerAngles.y, z);

        // Accumulates frame time; once it passes the configured offset, it is reset and one poll
        // is sent.
        timedelay = timedelay + UnityEngine.Time.deltaTime;

        if (timedelay > GameRuntimeData.userinfo.update_http_offset_time)
        {

            timedelay = 0;

            // The poll reuses the cart-list endpoint. Its callback runs some frames later, so it
            // first checks ui and returns if the state has been left.
            WWWRequest wr = WWWRequestHelper.SendRequest2<GetAllCarResponse>
                (WWWURL.getallCarinfo, (GetAllCarResponse response) =>
                {
                    if (ui == null)
                    {
                        return;
                    }

                    // A round that has not started and is not due today switches to the closed
                    // view and reinitialises, skipping the rest of the callback.
                    if (response.is_start == 0 && !IsMineBattleOpen())
                    {
                        HideUI();
                        Init();

                        return;
                    }

                    UnityEngine.Debug.Log("response.@event.Count=" + response.@event.Count);

                    // Notices are replaced only when the poll carries at least one event; an
                    // event-free poll keeps the previous notices.
                    if (response.@event != null && response.@event.Count > 0)
                    {
                        noticelist.Clear();

                        int now_server_time = GameRuntimeData.userinfo.now_server_time;

                        foreach (SociatyEvent even in response.@event)
                        {
                            if (even != null)
                            {
                                if (!even.text.Equals(string.Empty))
                                {
                                    UnionMineNotice newnotice = new UnionMineNotice(now_server_time, even.text);

                                    Debug.Log("noticetext==  " + even.text);

                                    noticelist.Add(newnotice);
                                }
                            }
                        }
                    }

                    // A reward comes back when the player's cart finishes. Only a two-entry reward
                    // is formatted, first amount then second, into both a popup and Currentnotice;
                    // any other entry count shows nothing.
                    if (response.reward != null)
                    {
                        string noticeText = string.Empty;
                        List<RandRewardDetail> rewardlist = new List<RandRewardDetail>();
                        rewardlist = RewardUtils.Convert(response.reward);

                        if (rewardlist.Count == 2)
                        {
                            noticeText = string.Format(MLString.TextUnioMineFinish, rewardlist[0].object_num, rewardlist[1].object_num);
                        }

                        if (noticeText != string.Empty)
                        {
                            MessageBoxMgr.instance.PopTip(string.Empty, noticeText, null, null, null);
                        }

                        if (rewardlist.Count == 2)
                        {
                            int now_server_time = GameRuntimeData.userinfo.now_server_time;

                            Currentnotice = new UnionMineCarEndNotice(now_server_time, string.Format(MLString.TextUnionMineFinishNotic, rewardlist[0].object_num, rewardlist[1].object_num));
                        }
                    }


                    // Once the round is over, carts are removed rather than moved.
                    if (!IsUnionMineEnd)
                    {
                        UpdateAllTruckinfo(response.allCar);
                    }
                    else
                    {
                        DestroyAllCar();
                    }

                    mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
                    // Cooling is stored plus one, matching the other writers of
                    // active_refresh_colling.
                    active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling;
                    if (GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling > 0)
                    {
                        active_refresh_colling = active_refresh_colling + 1;
                    }

                    // The round ends when the local end timer has run out and the server reports
                    // is_start 0; the closed view and the one-time tip follow.
                    if (endTimer.Seconds <= 0 && response.is_start == 0)
                    {
                        IsUnionMineEnd = true;
                    }

                    if (IsUnionMineEnd)
                    {
                        HideUI();
                        ShowBattleResult();
                    }

                    //判断自己的车是否到达
                    IsCarTruelyArrive = response.allCar.Find(x => x.user_id == GameRuntimeData.userinfo.id) == null;

                }, false, false, 100f);

             // The ranking request goes out on every poll, right after the cart request and
             // without waiting for its answer.
             UpdateUnionPanel();
        }

        // IsCarTruelyArrive comes from the latest poll, so before the first poll answers it keeps
        // its initial true.
        UpdateCarTimer(IsCarTruelyArrive);

        int vigorcolling = active_refresh_colling;

        int DecVigorNum;
        int leftvigor;

        if (vigorcolling > 0)
        {

            // Counts missing vigor by rounding the remaining cooling up to whole recovery periods.
            // With mine_vigor_cd 300 and a stored 651, 650 / 300 = 2 with remainder 50, so 3
            // points are missing and mCurVigor becomes max_mine_vigor - 3.
            DecVigorNum = ((vigorcolling - 1) / GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd);
            leftvigor = ((vigorcolling - 1) % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd);
            if (leftvigor > 0)
            {
                DecVigorNum++;
            }

            mCurVigor = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor - DecVigorNum;
        }

        // Time to the next point is the remainder of the cooling over one period: 650 % 300 = 50
        // s. An exact multiple such as 600 gives 0, which is replaced by a full 300 s period. With
        // no cooling, diftime stays 0 and the label shows zero.
        int cd = 0;
        int diftime = vigorcolling - 1;
        if (diftime < 0)
        {
            diftime = 0;
        }

        if (diftime > 0)
        {
            cd = diftime % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            if (cd == 0)
            {
                cd = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            }
        }

        // TimeSpan splits the seconds into hours, minutes and seconds for the
        // MLString.vigorcolling format.
        TimeSpan t = new TimeSpan(0, 0, cd);
        ui.label_jinglirecover.text = string.Format(MLString.vigorcolling, t.Hours, t.Minutes, t.Seconds);

        // The numerator is the server's mine_vigor, while the countdown's visibility uses the
        // locally derived mCurVigor.
        ui.label_jingli.text = GameRuntimeData.userinfo.mine_vigor + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
        ui.label_jinglirecover.gameObject.SetActive(mCurVigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);

        if (chatscroll != null)
        {
            chatscroll.OnUpdate();
        }

        UpdateTruckCondition();

    }

    /// <summary>
    /// Hides every cart, destroys its UnionMineTruck component and empties ListCarItem. The
    /// GameObjects stay in ListCarItemObj until OnLeave, and ListCarid keeps their orders.
    /// </summary>
    void DestroyAllCar()
    {
        foreach (UnionMineTruck Car in ListCarItem)
        {
            if (Car != null)
            {
                Car.gameObject.SetActive(false);
                UnityEngine.Object.Destroy(Car);
            }
        }

        ListCarItem.Clear();
    }

    /// <summary>
    /// Switches the screen to its finished look. It hides the launch, driver and cart panels, the
    /// turntable and its price, the union info, the jingli_panel vigor bar and the time label. It
    /// then shows label_union_mine_over with the over text. Carts are not touched here.
    /// </summary>
    void HideUI()
    {
        ui.pgo_cart_driver.SetActive(false);
        ui.pgo_cart_info.SetActive(false);
        ui.pgo_select_cart.SetActive(false);
        ui.pgo_hide_friends.SetActive(false);
        ui.btn_start.gameObject.SetActive(false);
        ui.pgo_cannon_turntable.SetActive(false);
        ui.sprite_cannon_price.gameObject.SetActive(false);
        ui.label_cannon_prcie.gameObject.SetActive(false);
        ui.pgo_union_info.gameObject.SetActive(false);
        GameObject bar = GenericHelper.FindChildByName(mUIRoot, "jingli_panel", true);
        bar.SetActive(false);
        ui.label_left_time.gameObject.SetActive(false);

        ui.label_union_mine_over.gameObject.SetActive(true);
        ui.label_union_mine_over.text = MLString.TextUnionMineIsOver;

        ui.mltext_shengyushijian.gameObject.SetActive(false);
        ui.mltext_mzesl210.gameObject.SetActive(true);
    }

    //判断是否开启
    bool IsMineBattleOpen()
    {
        // True only when today's weekday (DayOfWeek, Sunday = 0) is in battle_start_day and
        // today's battle_start_time hour, on the hour, is at or after the current server time,
        // that is, the round has not begun yet today. Example: start hour 20 on a listed day gives
        // true at 18:30 and false at 20:05.
        bool IsMineOpen = false;

        int now_server_time = GameRuntimeData.userinfo.now_server_time;
        DateTime date = MyTime.ConvertUnixTimeToDateTime(now_server_time);

        if (GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_start_day.Contains((int)date.DayOfWeek))
        {
            DateTime startdate = new DateTime(date.Year, date.Month, date.Day, GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_start_time, 0, 0);
            int timelong = MyTime.ConvertDateTimeToUnixTime(startdate);
            if (timelong >= GameRuntimeData.userinfo.now_server_time)
            {
                IsMineOpen = true;
            }
        }

        return IsMineOpen;
    }

    /// <summary>
    /// Binds every handler, builds the turntable, caches cart speed and vigor cooling, creates the
    /// chat panel and scroll, and requests the ranking. GetResponse calls it, and calls it again
    /// when a closed round is detected, so all of this is redone on each call.
    /// </summary>
    void Init()
    {
        // Hides the union lobby so only this screen is shown.
        StateUnionLobby.share.Hide();

        InitCannon();
        TruckSpeed = GetTruckSpeed();

        ui.label_prepare_title.text = MLString.SelectPartner;
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_01.gameObject, OnBtnCannon);
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_02.gameObject, OnBtnCannon);
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_03.gameObject, OnBtnCannon);
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_04.gameObject, OnBtnCannon);
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_05.gameObject, OnBtnCannon);
        GenericHelper.NGUIOnClickSound(ui.widget_cannon_06.gameObject, OnBtnCannon);

        GenericHelper.NGUIOnClickSound(ui.btn_rank.gameObject, OnBtnRank);
        GenericHelper.NGUIOnClickSound(ui.btn_start.gameObject, OnBtnOpenMineTruck);
        GenericHelper.NGUIOnClickSound(ui.btn_go.gameObject, OnBtnClickGo);
        GenericHelper.NGUIOnClickSound(ui.btn_refresh_truck.gameObject, OnBtnRefreshMineTruck);
        GenericHelper.NGUIOnClickSound(ui.btn_close_truckpanel.gameObject, OnBtnCloseSelectTruckPanel);
        GenericHelper.NGUIOnClickSound(ui.btn_truckskillinfo.gameObject, OnBtnClickInfo);

        GenericHelper.NGUIOnClickSound(ui.button_confirmdriver.gameObject, OnBtnConfirmDrive);

        GenericHelper.NGUIOnClickSound(ui.toggle_hero.gameObject, OnBtnSelectAll);
        GenericHelper.NGUIOnClickSound(ui.toggle_magic.gameObject, OnBtnSelectNightElf);
        GenericHelper.NGUIOnClickSound(ui.toggle_phsic.gameObject, OnBtnSelectHuman);
        GenericHelper.NGUIOnClickSound(ui.toggle_roudun.gameObject, OnBtnSelectOrc);
        GenericHelper.NGUIOnClickSound(ui.toggle_supply.gameObject, OnBtnUnDead);

        GenericHelper.NGUIOnClickSound(ui.but_closedriverpanel.gameObject, OnBtnCloseDriverPanel);

        GenericHelper.NGUIOnClickSound(ui.btn_hide_mycar.gameObject, OnBtnHideSelfUnionTruck);
        // Dragging the map background pans it horizontally within the limits in OnDragBackground.
        UIEventListener.Get(ui.pgo_unionminemainmap).onDrag = OnDragBackground;

        GenericHelper.NGUIOnClickSound(ui.btn_buyvigor.gameObject, OnBtnBuyvigor);

        GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, OnBtnHelp);

        GenericHelper.NGUIOnClickSound(ui.btn_chat.gameObject, OnBtnChat);

        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, OnBtnCLoseCartinfo);
        GenericHelper.NGUIOnClickSound(ui.btn_close_cart_info.gameObject, OnBtnCLoseCartinfo);

        // Recomputes the own-cart countdown from whatever currentresponse holds at this point.
        UpdateMoveTruckCarBut();

        // Cooling is stored plus one, as OnUpdate expects.
        active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling;
        if (GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling > 0)
        {
            active_refresh_colling = active_refresh_colling + 1;
        }

        chat_info = GenericHelper.FindChildByName(mUIRoot, "chat_info", true);

        // A new chat panel is created on every Init call and handed to the scroll attached to
        // chat_info.
        chatPanelNew = ChatPanelNew.Create();

        chatscroll = ChatScroll.Attach(chat_info, 3);
        chatscroll.SetChatPanel(chatPanelNew);


        // Clicking the chat preview opens the same chat as the chat button.
        GenericHelper.NGUIOnClickSound(chat_info, OnBtnChat);

        UpdateUnionPanel();
    }
    /// <summary>
    /// Set by ToPrivateChat so that the next OnBtnChat opens no channel and leaves the private
    /// conversation to ToPrivateChat.
    /// </summary>
    bool isPrivate = false;

    /// <summary>
    /// Opens the union channel normally. After ToPrivateChat it opens Channel.None once and clears
    /// the flag.
    /// </summary>
    private void OnBtnChat(GameObject go)
    {
        if (isPrivate)
        {
            isPrivate = false;
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.None);
        }
        else
        {
            ChatPanelNew.Share.Show(ChatPanelNew.Channel.Union);
        }

    }

    /// <summary>
    /// Raises the chat button's OnClick through SendMessage so the normal open path runs with
    /// isPrivate set, then switches the shared panel to a private conversation with the given user.
    /// DontRequireReceiver keeps SendMessage from raising an error when nothing on the button
    /// handles OnClick.
    /// </summary>
    public void ToPrivateChat(string name, long userId)
    {
        isPrivate = true;
        ui.btn_chat.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        ChatPanelNew.Share.ToPrivateChat(name, userId);
    }

    /// <summary>
    /// Coroutine for the matchmaking animation. It asks for the ranking, waits 1.5 s, reveals up to
    /// three rival names 0.5 s apart, holds 2.5 s and hides the panel, then loads the carts through
    /// GetResponse. The labels are read after the first wait, so names arriving later are not
    /// revealed this time.
    /// </summary>
    IEnumerator UnionMineShow()
    {
        GetMineRankRequest request = new GetMineRankRequest();
        request.type = 1;

        ui.pgo_enemy1.SetActive(false);
        ui.pgo_enemy2.SetActive(false);
        ui.pgo_enemy3.SetActive(false);

        WWWRequest wr = WWWRequestHelper.SendRequest2<GetMineRankRequest, GetMineRankResponse>
        (WWWURL.game_url + "SociatyMineBattle/getMineRank", request, (GetMineRankResponse response) =>
        {
            int i = 0;

            if (response.rank.Count == 0)
            {
                return;
            }

            foreach (var unionmine in response.rank)
            {
                // A row counts as a rival only when both its union name and its area differ from
                // the player's. The first three rivals fill the three labels; later rivals only
                // advance i.
                if (!unionmine.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && unionmine.area != GameRuntimeData.AreaId)
                {
                    if (i == 0)
                    {
                        ui.label_enemy_text01.text = unionmine.sociaty_name;
                        UnityEngine.Debug.Log(unionmine.sociaty_name);
                    }
                    else if (i == 1)
                    {
                        ui.label_enemy_text02.text = unionmine.sociaty_name;
                    }
                    else if (i == 2)
                    {
                        ui.label_enemy_text03.text = unionmine.sociaty_name;
                    }
                    i++;       
                }
            }

            ui.pgo_pipei_ani_panel.SetActive(true);


        }, true, true, 100f);

        yield return new WaitForSeconds(1.5f); 

        // The second and third names are revealed only when the first label is non-empty;
        // otherwise the panel is left as the callback set it and GetResponse runs at once.
        if (!ui.label_enemy_text01.text.Equals(string.Empty))
        {
            ui.pgo_enemy1.SetActive(true);

            if (!ui.label_enemy_text02.text.Equals(string.Empty))
            {
                yield return new WaitForSeconds(0.5f);
                ui.pgo_enemy2.SetActive(true);
            }

            if (!ui.label_enemy_text03.text.Equals(string.Empty))
            {
                yield return new WaitForSeconds(0.5f);
                ui.pgo_enemy3.SetActive(true);
            }

            yield return new WaitForSeconds(2.5f);
            ui.pgo_pipei_ani_panel.SetActive(false);
        }

        GetResponse();
    }

    /// <summary>
    /// Requests the ranking, sorts it by rank ascending and fills rows one to four of the
    /// scoreboard. It also refreshes the count of item 200076 in label_minegem.
    /// </summary>
    void UpdateUnionPanel()
    {

        {

            GetMineRankRequest request = new GetMineRankRequest();
            request.type = 1;

            WWWRequest wr = WWWRequestHelper.SendRequest2<GetMineRankRequest, GetMineRankResponse>
            (WWWURL.game_url + "SociatyMineBattle/getMineRank", request, (GetMineRankResponse response) =>
            {
                if (response == null)
                {
                    return;
                }

                // Sorting by the rank field makes the row order independent of the order the
                // server sends.
                response.rank.Sort((MineRank x, MineRank y) =>
                {
                    return x.rank.CompareTo(y.rank);
                }
               );

                // An empty ranking is treated as the round being over.
                if (response.rank.Count == 0)
                {
                    IsUnionMineEnd = true;
                    return;
                }

                MineRank myunion = response.rank.Find(x => x.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && x.area == GameRuntimeData.AreaId);
                int gemnum = GameRuntimeData.GetItemCount(200076);
                ui.label_minegem.text = string.Format(MLString.MineBattleShopText + ": {0}",gemnum);

                int i = 0;

                foreach (var unionmine in response.rank)
                {
                    // Any union at or above mine_win_score marks the round over, checked for every
                    // row, not only the four shown.
                    int Str = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_win_score;

                    if (unionmine.score >= Str)
                    {
                        IsUnionMineEnd = true;
                    }

                    // The four branches differ only in target labels. Names longer than three
                    // characters are cut to three plus an ellipsis and prefixed with S and the
                    // area, so a name Dragons in area 12 becomes S12-Dra…. The player's own union
                    // is wrapped in one NGUI colour tag and every other union in another.
                    if (i == 0)
                    {
                        string marginscorestr = unionmine.score.ToString();
                        string unionname = unionmine.sociaty_name;
                        if (unionname.Length > 3)
                        {
                            unionname = unionname.Substring(0, 3);
                            unionname = string.Format("{0}{1}", unionname, "…");
                        }


                        if (unionmine.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && unionmine.area == GameRuntimeData.AreaId)
                        {
                            unionname = "[0096ff]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[0096ff]" + marginscorestr + "[-]";
                        }
                        else
                        {
                            unionname = "[ff0000]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[ff0000]" + marginscorestr + "[-]";
                        }

                        ui.label_score_01.text = marginscorestr;
                        ui.label_name_01.text = unionname;

                        // Row numbers are positions after sorting, written as fixed text rather
                        // than from the rank field.
                        ui.label_rank_01.text = "1";
                    }
                    else if (i == 1)
                    {
                        string marginscorestr = unionmine.score.ToString();

                        string unionname = unionmine.sociaty_name;
                        if (unionname.Length > 3)
                        {
                            unionname = unionname.Substring(0, 3);
                            unionname = string.Format("{0}{1}", unionname, "…");
                        }

                        if (unionmine.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && unionmine.area == GameRuntimeData.AreaId)
                        {
                            unionname = "[0096ff]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[0096ff]" + marginscorestr + "[-]";
                        }
                        else
                        {
                            unionname = "[ff0000]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[ff0000]" + marginscorestr + "[-]";
                        }

                        ui.label_score_02.text = marginscorestr;
                        ui.label_name_02.text = unionname;

                        ui.label_rank_02.text = "2";
                    }
                    else if (i == 2)
                    {
                        string marginscorestr = unionmine.score.ToString();

                        string unionname = unionmine.sociaty_name;
                        if (unionname.Length > 3)
                        {
                            unionname = unionname.Substring(0, 3);
                            unionname = string.Format("{0}{1}", unionname, "…");
                        }

                        if (unionmine.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && unionmine.area == GameRuntimeData.AreaId)
                        {
                            unionname = "[0096ff]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[0096ff]" + marginscorestr + "[-]";
                        }
                        else
                        {
                            unionname = "[ff0000]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[ff0000]" + marginscorestr + "[-]";
                        }

                        ui.label_score_03.text = marginscorestr;
                        ui.label_name_03.text = unionname;

                        ui.label_rank_03.text = "3";
                    }
                    else if (i == 3)
                    {
                        string marginscorestr = unionmine.score.ToString();

                        string unionname = unionmine.sociaty_name;
                        if (unionname.Length > 3)
                        {
                            unionname = unionname.Substring(0, 3);
                            unionname = string.Format("{0}{1}", unionname, "…");
                        }

                        if (unionmine.sociaty_name.Equals(GameRuntimeData.GameUserInfo.userSociaty.name) && unionmine.area == GameRuntimeData.AreaId)
                        {
                            unionname = "[0096ff]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[0096ff]" + marginscorestr + "[-]";
                        }
                        else
                        {
                            unionname = "[ff0000]" + "S" + unionmine.area + "-" + unionname + "[-]";
                            marginscorestr = "[ff0000]" + marginscorestr + "[-]";
                        }

                        ui.label_score_04.text = marginscorestr;
                        ui.label_name_04.text = unionname;

                        ui.label_rank_04.text = "4";
                    }

                    // Rows beyond the fourth are only scanned for the win-score check.
                    i++;
                }

            }, false, false, 100f);

        }

    }


    /// <summary>
    /// Finds the player's cart in currentresponse and sets the countdown to its remaining travel
    /// time, mine_time + start_time - now; for example, 3600 + 1000 - 2800 = 1800 s. With no own
    /// cart, or before any cart answer, it stays 0.
    /// </summary>
    void UpdateMoveTruckCarBut()
    {
        CountdownTimer.Seconds = 0;

        foreach (GetSociatyMineInfoResponse car in currentresponse)
        {
            UnityEngine.Debug.Log(GameRuntimeData.userinfo.now_server_time - car.start_time);
            if (car.user_id == (int)GameRuntimeData.userinfo.id)
            {
                CountdownTimer.Seconds = (GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time + car.start_time) - GameRuntimeData.userinfo.now_server_time;
            }
        }
    }

    /// <summary>
    /// While the own cart is travelling, shows the busy sprite and the remaining time under the
    /// travelling text; otherwise it shows the ready sprite only when isarrive is true. The end
    /// countdown label is written only while endTimer is positive, so at zero it keeps its last
    /// text.
    /// </summary>
    void UpdateCarTimer(bool isarrive)
    {
        if (CountdownTimer.Seconds > 0)
        {
            ui.btn_start.GetComponent<UISprite>().spriteName = "new_all_zr_ann2";

            TimeSpan t = new TimeSpan(0, 0, CountdownTimer.Seconds);

            // The custom TimeSpan format prints hours, minutes and seconds: 3725 s gives 01:02:05.
            // hh is the hours component, so a span of a day or more drops the whole days.
            string timestr = string.Format("{0:hh\\:mm\\:ss}", t);

            ui.label_minetruckstart.text = string.Format(MLString.TextYunSongZhong + "\n" + timestr, new object[] { });
        }
        else
        {
            ui.btn_start.GetComponent<UISprite>().spriteName = isarrive ? "new_all_zr_ann1" : "new_all_zr_ann2";

            ui.label_minetruckstart.text = MLString.TextYunKuang;
        }

        if (endTimer.Seconds > 0)
        {
            int Seconds = endTimer.Seconds;
            ui.label_left_time.alpha = 1;

            TimeSpan t = new TimeSpan(0, 0, Seconds);

            string timestr = string.Format("{0:hh\\:mm\\:ss}", t);

            ui.label_left_time.text = timestr;
        }
    }

    /// <summary>
    /// Sets the end countdown from today's start hour. elapsed = now - start; if elapsed is below
    /// battle_duration_time, the timer gets the difference. Example: start 20:00, now 20:30,
    /// duration 3600 gives 1800. Before the start hour elapsed is negative, so the timer exceeds
    /// the duration; once the duration has passed, the timer is left as it was.
    /// </summary>
    void InitTime()
    {
        int now_server_time = GameRuntimeData.userinfo.now_server_time;

        DateTime date = MyTime.ConvertUnixTimeToDateTime(now_server_time);

        DateTime enddate = new DateTime(date.Year, date.Month, date.Day, GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_start_time, 0, 0);

        // date comes from userinfo and now from GameUserInfo.userInfo; both are read as the
        // current server time.
        DateTime now = MyTime.ConvertUnixTimeToDateTime(GameRuntimeData.GameUserInfo.userInfo.now_server_time);

        TimeSpan t_end = now - enddate;

        if ((int)t_end.TotalSeconds < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_duration_time)
        {
            endTimer.Seconds = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.battle_duration_time - (int)t_end.TotalSeconds;
        }

        UnityEngine.Debug.Log("endTimer.Seconds=" + endTimer.Seconds);
    }

    /// <summary>
    /// First load of a visit. After the cart list arrives it sets the end timer, runs Init, spawns
    /// the carts and sets the own-cart countdown, and only then decides whether to show the closed
    /// view. IsUnionMineEnd may already be set by the ranking answer requested inside Init, if that
    /// answer came first.
    /// </summary>
    void GetResponse()
    {
        WWWRequest wr = WWWRequestHelper.SendRequest2<GetAllCarResponse>
            (WWWURL.getallCarinfo, (GetAllCarResponse response) =>
            {
                if (ui == null)
                {
                    return;
                }

                InitTime();
                Init();

                UpdateAllTruckinfo(response.allCar);
                UpdateMoveTruckCarBut();

                // In the closed case Init runs a second time, after the carts have already been
                // spawned.
                if (response.is_start == 0 && !IsMineBattleOpen())
                {
                    HideUI();
                    Init();
                    return;
                }

                // true is passed because IsCarTruelyArrive has not been updated by a poll yet at
                // this point.
                UpdateCarTimer(true);

                if (endTimer.Seconds <= 0 && response.is_start == 0)
                {
                    IsUnionMineEnd = true;
                }

                if (IsUnionMineEnd)
                {
                    HideUI();
                }

                // Vigor label and recovery visibility here both use the server's mine_vigor,
                // before OnUpdate's own calculation takes over.
                ui.label_jingli.text = GameRuntimeData.userinfo.mine_vigor + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
                ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.userinfo.mine_vigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);

            }, false, false, 100f);
    }

    //初始化炮台

    void InitCannon()
    {
        // Gives each slot a starting mode, seeds the list with Bomb, Normal and Heal, selects slot
        // 02, and lets UpdateCannon rewrite modes around it. CurrentCannonType starts as Observe,
        // so the first cart click sends a scout request.
        cannonbtn1 = new CannonBtn(ui.widget_cannon_01.GetComponent<cannon>(), CannnonType.Bomb);
        cannonbtn2 = new CannonBtn(ui.widget_cannon_02.GetComponent<cannon>(), CannnonType.Normal);
        cannonbtn3 = new CannonBtn(ui.widget_cannon_03.GetComponent<cannon>(), CannnonType.Heal);
        cannonbtn4 = new CannonBtn(ui.widget_cannon_04.GetComponent<cannon>(), CannnonType.Observe);
        cannonbtn5 = new CannonBtn(ui.widget_cannon_05.GetComponent<cannon>(), CannnonType.Observe);
        cannonbtn6 = new CannonBtn(ui.widget_cannon_06.GetComponent<cannon>(), CannnonType.Bomb);

        CurrentCannonTypeList.Clear();
        CurrentCannonTypeList.Add((int)CannnonType.Bomb);
        CurrentCannonTypeList.Add((int)CannnonType.Normal);
        CurrentCannonTypeList.Add((int)CannnonType.Heal);

        CurrentCannonType = CannnonType.Observe;
        CurrentCannonObj = cannonbtn2.cannon.gameObject;

        UpdateCannon();
    }
    /// <summary>
    /// Rewrites modes around the selected slot. The selected slot gets list[1], the next slot in
    /// ring order list[2] and the previous one list[0]. The missing mode goes to the slots beyond
    /// those two, and the opposite slot keeps its mode. It then refreshes every slot's icons and
    /// mask and the price under the turntable.
    /// </summary>
    void UpdateCannon()
    {
        if (CurrentCannonObj == ui.widget_cannon_01)
        {
            cannonbtn1.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn2.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn6.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn5.type = GetMissCannonType();
            cannonbtn3.type = GetMissCannonType();
        }
        else if (CurrentCannonObj == ui.widget_cannon_02)
        {
            cannonbtn2.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn3.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn1.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn6.type = GetMissCannonType();
            cannonbtn4.type = GetMissCannonType();
        }
        else if (CurrentCannonObj == ui.widget_cannon_03)
        {
            cannonbtn3.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn4.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn2.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn1.type = GetMissCannonType();
            cannonbtn5.type = GetMissCannonType();
        }
        else if (CurrentCannonObj == ui.widget_cannon_04)
        {
            cannonbtn4.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn5.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn3.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn2.type = GetMissCannonType();
            cannonbtn6.type = GetMissCannonType();
        }
        else if(CurrentCannonObj == ui.widget_cannon_05)
        {
            cannonbtn5.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn6.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn4.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn1.type = GetMissCannonType();
            cannonbtn3.type = GetMissCannonType();
        }
        else if(CurrentCannonObj == ui.widget_cannon_06)
        {
            cannonbtn6.type = (CannnonType)CurrentCannonTypeList[1];
            cannonbtn1.type = (CannnonType)CurrentCannonTypeList[2];
            cannonbtn5.type = (CannnonType)CurrentCannonTypeList[0];

            cannonbtn2.type = GetMissCannonType();
            cannonbtn4.type = GetMissCannonType();

        }

        UpdateCannon(cannonbtn1);
        UpdateCannon(cannonbtn2);
        UpdateCannon(cannonbtn3);
        UpdateCannon(cannonbtn4);
        UpdateCannon(cannonbtn5);
        UpdateCannon(cannonbtn6);

        // Observe hides the price. Other modes show a price of 1 with one sprite for Bomb and
        // another for the rest, which the Bomb branch below may override.
        ui.sprite_cannon_price.spriteName = (CurrentCannonType != CannnonType.Bomb) ? "morale_red" : "main_icon_zs";

        ui.sprite_cannon_price.gameObject.SetActive(!(CurrentCannonType == CannnonType.Observe));
        ui.label_cannon_prcie.gameObject.SetActive(!(CurrentCannonType == CannnonType.Observe));
        ui.label_cannon_prcie.text = "1";

        // For Bomb, a bomb_time above original_bomb_count shows the surplus as a bomb count, for
        // example 5 - 3 = 2. Otherwise the price from GetBombPrice is shown.
        if(CurrentCannonType == CannnonType.Bomb)
        {
            int bombtime = GameRuntimeData.GameUserInfo.userInfo.bomb_time - GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.original_bomb_count;
            ui.sprite_cannon_price.spriteName = (bombtime > 0) ? "bomb" : "main_icon_zs" ;
            ui.label_cannon_prcie.text = (bombtime > 0) ? bombtime.ToString() : GetBombPrice().ToString();
        }
    }

    /// <summary>
    /// Indexes buy_bomb_diamond by original_bomb_count - bomb_time, floored at 0 and capped at the
    /// last entry. original_bomb_count 3 and bomb_time 1 give index 2; 5 and 0 give index 5, which
    /// falls back to the last entry when the list is shorter. The list must hold at least one
    /// entry.
    /// </summary>
    int GetBombPrice()
    {
        int boombtime = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.original_bomb_count - GameRuntimeData.GameUserInfo.userInfo.bomb_time;

        boombtime = boombtime <= 0 ? 0 : boombtime;

        int priceconfignum = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond.Count;

        int cost = boombtime <= priceconfignum - 1 ? GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond[boombtime] : GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.buy_bomb_diamond[priceconfignum - 1];

        return cost;
    }

    /// <summary>
    /// Selects a slot and, when it is a neighbour of the current one, shifts the mode list and
    /// starts a 60-degree turn. Example: list [Bomb, Normal, Heal] with Normal selected and Observe
    /// missing. Clicking the Bomb neighbour (list[0]) gives [Observe, Bomb, Normal] and +60;
    /// clicking the Heal neighbour (list[2]) gives [Normal, Heal, Observe] and -60. Clicking any
    /// other slot only changes the mode, without rotating.
    /// </summary>
    void OnBtnCannon(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        // Clicks are dropped while a turn is still playing, so the list cannot shift twice during
        // one animation.
        if (!IsClickAvailable)
        {
            return;
        }

        CurrentCannonObj = go;

        // Misstype is read before the list changes, so it is the mode about to come into view on
        // the far side.
        CannnonType Misstype = GetMissCannonType();
        CannonBtn btn = GetCannonBtn(go);

        if ((int)btn.type == CurrentCannonTypeList[0])
        {
            CurrentCannonTypeList.Clear();
            CurrentCannonTypeList.Add((int)Misstype);
            CurrentCannonTypeList.Add((int)GetCannonBtn(go).type);
            CurrentCannonTypeList.Add((int)CurrentCannonType);

            RotateAngle = 60;
        }
        else
        {
            CannonBtn btn2 = GetCannonBtn(go);
            if ((int)btn2.type == CurrentCannonTypeList[2])
            {
                CurrentCannonTypeList.Clear();
                CurrentCannonTypeList.Add((int)CurrentCannonType);
                CurrentCannonTypeList.Add((int)GetCannonBtn(go).type);
                CurrentCannonTypeList.Add((int)Misstype);

                RotateAngle = -60;
            }
        }

        // The selected mode is taken from the slot as it was before UpdateCannon rewrites the slot
        // modes.
        CurrentCannonType = GetCannonBtn(go).type;

        UpdateCannon();
    }

    /// <summary>
    /// Maps a clicked object back to its slot by comparing GameObjects; anything unmatched yields
    /// slot 1. The result is a copy of the struct.
    /// </summary>
    CannonBtn GetCannonBtn(GameObject go)
    {
        if (go == cannonbtn1.cannon.gameObject)
        {
            return cannonbtn1;
        }
        else if (go == cannonbtn2.cannon.gameObject)
        {
            return cannonbtn2;
        }
        else if (go == cannonbtn3.cannon.gameObject)
        {
            return cannonbtn3;
        }
        else if (go == cannonbtn4.cannon.gameObject)
        {
            return cannonbtn4;
        }
        else if (go == cannonbtn5.cannon.gameObject)
        {
            return cannonbtn5;
        }
        else if (go == cannonbtn6.cannon.gameObject)
        {
            return cannonbtn6;
        }
        else
            return cannonbtn1;
    }

    /// <summary>
    /// Shows only the icon matching the slot's mode, and masks every slot whose mode differs from
    /// CurrentCannonType, so several slots can be unmasked at once.
    /// </summary>
    void UpdateCannon(CannonBtn cannonbtn)
    {
        cannonbtn.cannon.sprite_bomb.gameObject.SetActive(cannonbtn.type == CannnonType.Bomb);
        cannonbtn.cannon.sprite_oberserve.gameObject.SetActive(cannonbtn.type == CannnonType.Observe);
        cannonbtn.cannon.texture_encourage.gameObject.SetActive(cannonbtn.type == CannnonType.Heal);
        cannonbtn.cannon.sprite_sword.gameObject.SetActive(cannonbtn.type == CannnonType.Normal);
        cannonbtn.cannon.pgo_mask.gameObject.SetActive(!(cannonbtn.type == CurrentCannonType));
    }

    /// <summary>
    /// Returns the lowest mode value from 0 to 3 that is absent from CurrentCannonTypeList; with
    /// three distinct entries, that is the one unused mode. If every value were present, it would
    /// fall back to Observe.
    /// </summary>
    CannnonType GetMissCannonType()
    {
        CannnonType misstype = CannnonType.Observe;

        for (int i = 0; i < 4; i++)
        {
            if ((!CurrentCannonTypeList.Contains(i)))
            {
                misstype = (CannnonType)i;
                break;
            }
        }

        return misstype;
    }

    /// <summary>
    /// Fills the launch panel from the cart template and the drawn skill, including the refresh
    /// cost. Quality 1 to 5 picks a background sprite; any other quality leaves the previous one in
    /// place.
    /// </summary>
    void UpdateSelectTruckPanel(SociatyMineCar truck, int skill_Id)
    {
        ui.label_truckname.text = truck.name();
        ui.label_truckblood.text = truck.hp.ToString();
        SociatyMineSkill skill = GameInfoDatabase.info.sociatyMineSkill.Find(x => x.id == skill_Id);
        ui.label_skillname.text = skill.name();

        ui.label_select_skill_info.text = skill.name() + ":" + skill.desc() + "\n" + MLString.TextShengXiaoTiaoJian + "\n" + skill.condition_desc();
        ui.label_refresh_num.text = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.refresh_card_cost.ToString();

        ui.sprite_selectcardpanel_cart.spriteName = GetCartSpriteName(truck.icon);

        if (truck.quality == 1)
        {
            ui.sprite_truck_color.spriteName = "bg_1";
        }
        else if (truck.quality == 2)
        {
            ui.sprite_truck_color.spriteName = "bg_2";
        }
        else if (truck.quality == 3)
        {
            ui.sprite_truck_color.spriteName = "bg_4";
        }
        else if (truck.quality == 4)
        {
            ui.sprite_truck_color.spriteName = "bg_7";
        }
        else if (truck.quality == 5)
        {
            ui.sprite_truck_color.spriteName = "bg_11";
        }
    }

    void OnBtnCloseSelectTruckPanel(GameObject go)
    {
        ui.pgo_select_cart.SetActive(false);
    }

    void OnBtnClickInfo(GameObject go)
    {
        ui.pgo_select_cart_skill_info.SetActive(!ui.pgo_select_cart_skill_info.activeSelf);
    }

    /// <summary>
    /// Checks gems against refresh_card_cost locally and offers the recharge dialog when short.
    /// Otherwise it asks the server for a new cart and skill and redraws the already open panel.
    /// </summary>
    void OnBtnRefreshMineTruck(GameObject go)
    {

        if (GameRuntimeData.userinfo.gem < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.refresh_card_cost)
        {
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, GotoRecharge, null);
            return;
        }

        WWWRequest wr = WWWRequestHelper.SendRequest2<GetSociatyMineInfoResponse>
        (WWWURL.refreshminecard, (GetSociatyMineInfoResponse response) =>
        {
            if (response == null)
            {
                return;
            }
            SociatyMineCar truck = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == response.car_id);

            if (truck == null)
            {
                UnityEngine.Debug.LogError("the truck is null");
                return;
            }

            CurrentTruck = truck;
            currentskill = response.skill;

            UpdateSelectTruckPanel(truck, response.skill);

        }, true, true, 100f);
    }

    /// <summary>
    /// Launching is refused while the own cart's countdown runs or while the last poll still listed
    /// an own cart. Otherwise the server draws a cart and skill, which are stored before the
    /// selection panel opens.
    /// </summary>
    void OnBtnOpenMineTruck(GameObject go)
    {
        if (CountdownTimer.Seconds > 0)
        {
            return;
        }

        if(!IsCarTruelyArrive)
        {
            return;
        }

        WWWRequest wr = WWWRequestHelper.SendRequest2<GetSociatyMineInfoResponse>
            (WWWURL.getminecard, (GetSociatyMineInfoResponse response) =>
            {
                if (response == null)
                {
                    return;
                }
                SociatyMineCar truck = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == response.car_id);

                if (truck == null)
                {
                    UnityEngine.Debug.LogError("the truck is null");
                    return;
                }

                CurrentTruck = truck;
                currentskill = response.skill;

                UpdateSelectTruckPanel(truck, response.skill);

                ui.pgo_select_cart.SetActive(true);

            }, true, true, 100f);
    }

    /// <summary>
    /// Moves from cart selection to driver selection with a fresh state: picks cleared, filter
    /// reset to all, the three slots blanked and the hero list rebuilt.
    /// </summary>
    void OnBtnClickGo(GameObject go)
    {
        if (ListUserCardData != null && ListUserCardData.Count > 0)
        {
            ListUserCardData.Clear();
        }

        CurrentVocation = 0;

        GameObject slot01 = GenericHelper.FindChildByName(ui.pgo_cart_driver,"heroitem_0",true);
        GameObject slot02 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_1", true);
        GameObject slot03 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_2", true);

        ClearDriverSlot(slot01);
        ClearDriverSlot(slot02);
        ClearDriverSlot(slot03);

        InitHeroScrollView(CurrentVocation);
        ui.pgo_cart_driver.SetActive(true);
        ui.pgo_select_cart.SetActive(false);

        UpdateDriverSkillInfo();
    }

    /// <summary>
    /// Shows the drawn skill, or the template's default when none was drawn, with its texts and
    /// whether the current picks satisfy it according to IsGetSkill.
    /// </summary>
    void UpdateDriverSkillInfo()
    {

        SociatyMineSkill skill1 = GameInfoDatabase.info.sociatyMineSkill.Find(x => x.id == CurrentTruck.skill_id);

        if (currentskill > 0)
        {
            skill1 = GameInfoDatabase.info.sociatyMineSkill.Find(x => x.id == currentskill);
        }

       ui.label_driverskillname.text = skill1.name();
       ui.label_driverskilldesc.text = skill1.desc();
       ui.label_need_condition.text = skill1.condition_desc();
       ui.label_istruckskilleffect.text = (IsGetSkill(skill1)) ? MLString.TextYiJiHuo : MLString.TextWeiJiHuo;
    }

    /// <summary>
    /// Each non-zero term (quality, race, star, vocation) needs at least term_num picked cards
    /// meeting it, and the first failing term returns false. A skill with no terms is always met,
    /// and a null pick list never is. Example: term_quliaty 3 and term_num 2 with card colours 4, 2
    /// and 3 counts 2 and passes.
    /// </summary>
    bool IsGetSkill(SociatyMineSkill skill)
    {
        bool IsSkillAvailable = true;

        int count = 0;

        if (ListUserCardData == null)
        {
            return false;
        }

        if (skill.term_quliaty > 0)
        {
            foreach (UserCardData usercard in ListUserCardData)
            {
                if (usercard.color >= skill.term_quliaty)
                {
                    count++;
                }
            }

            // After a passing term, count is reset so the next term counts from zero.
            if (count < skill.term_num)
            {
                return false;
            }
            else
            {
                count = 0;
            }
        }
        if (skill.term_race > 0)
        {
            foreach (UserCardData usercard in ListUserCardData)
            {
                if (usercard.Card.race == skill.term_race)
                {
                    count++;
                }
            }

            if (count < skill.term_num)
            {
                return false;
            }
            else
            {
                count = 0;
            }
        }

        if (skill.term_star > 0)
        {
            foreach (UserCardData usercard in ListUserCardData)
            {
                if (usercard.upgrade >= skill.term_star)
                {
                    count++;
                }
            }

            if (count < skill.term_num)
            {
                return false;
            }
            else
            {
                count = 0;
            }
        }

        if (skill.term_vocation > 0)
        {
            foreach (UserCardData usercard in ListUserCardData)
            {
                if (usercard.Card.vocation_id == skill.term_vocation)
                {
                    count++;
                }
            }

            if (count < skill.term_num)
            {
                return false;
            }
            else
            {
                count = 0;
            }
        }

        return IsSkillAvailable;
    }

    /// <summary>
    /// Destroys the old rows and builds one row per owned card whose vocation matches, or every
    /// card for 0, marking cards already picked. Each row's click goes to OnBtnChooseHero.
    /// </summary>
    void InitHeroScrollView(int vocation = 0)
    {

        if (ListCardItemObj != null && ListCardItemObj.Count > 0)
        {
            foreach (GameObject addcItem in ListCardItemObj)
            {
                if (addcItem != null)
                {
                    UnityEngine.Object.Destroy(addcItem.gameObject);
                }
            }

            ListCardItemObj.Clear();
        }

        if (ListUnionHeroItem != null && ListUnionHeroItem.Count > 0)
        {
            ListUnionHeroItem.Clear();
        }

        // Fresh lists replace the cleared ones before rebuilding.
        ListCardItemObj = new List<GameObject>();
        ListUnionHeroItem = new List<UnionMineHeroItem>();

        ui.pgo_carditem.SetActive(false);
        foreach (UserCardData carditem in GameRuntimeData.cardlist)
        {
            if (carditem.Card.vocation_id == vocation || vocation == 0)
            {
                GameObject addcItem = NGUITools.AddChild(ui.pgo_tablehero, ui.pgo_carditem);

                addcItem.SetActive(true);

                UnionMineHeroItem MineHeroItem = addcItem.AddComponent<UnionMineHeroItem>();

                bool IsCarditemExit = false;

                if (ListUserCardData != null && ListUserCardData.Count > 0)
                {
                    IsCarditemExit = ListUserCardData.Contains(carditem);
                }

                MineHeroItem.InitCardItem(carditem, IsCarditemExit);

                GenericHelper.NGUIOnClickSound(addcItem, OnBtnChooseHero);

                ListCardItemObj.Add(addcItem);
                ListUnionHeroItem.Add(MineHeroItem);
                // Setting repositionNow asks the NGUI table to lay out the new rows.
                ui.pgo_tablehero.GetComponent<UITable>().repositionNow = true;

            }
        }
   
    }
    void OnBtnSelectAll(GameObject go)
    {
        CurrentVocation = 0;
        InitHeroScrollView(0);
    }

    /// <summary>
    /// Through the handlers bound in Init, toggle_phsic selects 1, toggle_roudun 2, toggle_magic 3
    /// and toggle_supply 4.
    /// </summary>
    void OnBtnSelectHuman(GameObject go)
    {
        CurrentVocation = 1;
        InitHeroScrollView(CurrentVocation);
    }

    void OnBtnSelectOrc(GameObject go)
    {
        CurrentVocation = 2;
        InitHeroScrollView(CurrentVocation);
    }
    void OnBtnSelectNightElf(GameObject go)
    {
        CurrentVocation = 3;
        InitHeroScrollView(CurrentVocation);
    }
    void OnBtnUnDead(GameObject go)
    {
        CurrentVocation = 4;
        InitHeroScrollView(CurrentVocation);
    }

    /// <summary>
    /// Adds the clicked card unless it is already picked or three are chosen, then rebuilds the
    /// list, the slots and the skill status; a rejected click changes nothing.
    /// </summary>
    void OnBtnChooseHero(GameObject go)
    {
        UnionMineHeroItem itemcard = go.GetComponent<UnionMineHeroItem>();

        Card2pb.Card card = itemcard.card.Card;

        if (ListUserCardData == null)
        {
            ListUserCardData = new List<UserCardData>();
        }

        if (!ListUserCardData.Contains(itemcard.card) && ListUserCardData.Count < 3)
        {
            ListUserCardData.Add(itemcard.card);
        }
        else
        {
            return;
        }

        InitHeroScrollView(CurrentVocation);
        UpdateDriver();
        UpdateDriverSkillInfo();
    }

    /// <summary>
    /// Rebinds the three slot clicks to OnBtnCancelHero, blanks the slots, and fills slot i from
    /// pick i.
    /// </summary>
    void UpdateDriver()
    {
        int i = 0;

        GameObject slot01 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_0", true);
        GameObject slot02 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_1", true);
        GameObject slot03 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_2", true);

        GenericHelper.NGUIOnClickSound(slot01, OnBtnCancelHero);
        GenericHelper.NGUIOnClickSound(slot02, OnBtnCancelHero);
        GenericHelper.NGUIOnClickSound(slot03, OnBtnCancelHero);

        ClearDriverSlot(slot01);
        ClearDriverSlot(slot02);
        ClearDriverSlot(slot03);

        foreach (UserCardData usercard in ListUserCardData)
        {
            if (i == 0)
            {
                InitDriverSlot(slot01, usercard);
            }
            else if(i == 1)
            {
                InitDriverSlot(slot02, usercard);
            }
            else if(i == 2)
            {
                InitDriverSlot(slot03, usercard);
            }

            i++;
        }
    }

    /// <summary>
    /// Looks up a slot's parts by child name. Each slot has its own vocation background name,
    /// chosen from the slot's own name.
    /// </summary>
    void ClearDriverSlot(GameObject slot)
    {
        UITexture head = GenericHelper.FindChildWidgetByName<UITexture>(slot, "texture_image_normal", true);
        UISprite rim = GenericHelper.FindChildWidgetByName<UISprite>(slot, "sprite_rim_normal", true);
        UISprite star = GenericHelper.FindChildWidgetByName<UISprite>(slot, "sprite_star_normal", true);
        UILabel level = GenericHelper.FindChildWidgetByName<UILabel>(slot, "level", true);

        if (slot.name.Equals("heroitem_0"))
        {
            UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_0", true);
            vocationbg.spriteName = "empty";
        }
        else if (slot.name.Equals("heroitem_1"))
        {
            UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_1", true);
            vocationbg.spriteName = "empty";
        }
        else if (slot.name.Equals("heroitem_2"))
        {
            UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_2", true);
            vocationbg.spriteName = "empty";
        }

        head.mainTexture = ResManager.LoadTexture(string.Empty);
        rim.spriteName = "bg_1";
        star.spriteName = "empty";
        level.text = string.Empty;
    }

    /// <summary>
    /// Resets the filter to all and the toggles to match before hiding. Picks stay in
    /// ListUserCardData until Go clears them.
    /// </summary>
    void OnBtnCloseDriverPanel(GameObject go)
    {
        InitHeroScrollView(0);
        ui.toggle_hero.value = true;
        ui.toggle_magic.value = false;
        ui.toggle_roudun.value = false;
        ui.toggle_supply.value = false;
        ui.toggle_phsic.value = false;

        ui.pgo_cart_driver.SetActive(false);
    }
    /// <summary>
    /// Builds sprite names from card data: element_bg_ plus race, bg_ plus colour and star plus
    /// upgrade, so colour 4 gives bg_4.
    /// </summary>
    void InitDriverSlot(GameObject slot,UserCardData usercard)
    {
        UITexture head = GenericHelper.FindChildWidgetByName<UITexture>(slot, "texture_image_normal", true);
        UISprite rim = GenericHelper.FindChildWidgetByName<UISprite>(slot, "sprite_rim_normal", true);
        UISprite star = GenericHelper.FindChildWidgetByName<UISprite>(slot, "sprite_star_normal", true);
        UILabel level = GenericHelper.FindChildWidgetByName<UILabel>(slot, "level", true);

        if (slot.name.Equals("heroitem_0"))
        {
            UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_0", true);
            vocationbg.spriteName = "element_bg_" + usercard.Card.race;
        }
        else if(slot.name.Equals("heroitem_1"))
        {
           UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_1", true);
           vocationbg.spriteName = "element_bg_" + usercard.Card.race;
        }
        else if(slot.name.Equals("heroitem_2"))
        {
          UISprite vocationbg = GenericHelper.FindChildWidgetByName<UISprite>(slot, "Sprite_vocation_2", true);
          vocationbg.spriteName = "element_bg_" + usercard.Card.race;
        }

        head.mainTexture = ResManager.LoadTexture(usercard.Card.image);
        rim.spriteName = "bg_" + usercard.color;
        star.spriteName = "star" + usercard.upgrade;
        level.text = usercard.level.ToString();
        slot.SetActive(true);
    }

    /// <summary>
    /// Slot N removes pick N only when that many picks exist, so later picks shift up. Removing
    /// pick 0 of three moves picks 1 and 2 into heroitem_0 and heroitem_1.
    /// </summary>
    void OnBtnCancelHero(GameObject go)
    {
        GameObject slot01 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_0", true);
        GameObject slot02 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_1", true);
        GameObject slot03 = GenericHelper.FindChildByName(ui.pgo_cart_driver, "heroitem_2", true);

        if (go == slot01 && ListUserCardData.Count > 0)
        {
            ListUserCardData.RemoveAt(0);
            UpdateDriver();
        }
        else if (go == slot02 && ListUserCardData.Count > 1)
        {
            ListUserCardData.RemoveAt(1);
            UpdateDriver();
        }
        else if (go == slot03 && ListUserCardData.Count > 2)
        {
            ListUserCardData.RemoveAt(2);
            UpdateDriver();

        }

        InitHeroScrollView(CurrentVocation);
        UpdateDriverSkillInfo();
    }

    /// <summary>
    /// Needs three picks and shows a tip with fewer. It sends their ids as one comma-separated
    /// string and, on success, closes both panels and re-fetches all carts so the new cart and its
    /// countdown appear at once.
    /// </summary>
    void OnBtnConfirmDrive(GameObject go)
    {
        FormationDriverRequest request = new FormationDriverRequest();
        List<int> CardDataIdlist = new List<int>();

        foreach (UserCardData usercard in ListUserCardData)
        {
            CardDataIdlist.Add(usercard.id);
        }

        if (CardDataIdlist.Count < 3)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNotEnoughDriver, null, null, null);
            return;
        }

        string cardids = string.Empty;

        int i = 0;
        // Commas go between ids only, so ids 11, 25 and 37 become 11,25,37.
        foreach (var answer in CardDataIdlist)
        {
            if (i == CardDataIdlist.Count - 1)
            {
                cardids += answer.ToString();
            }
            else
            {
                cardids += answer.ToString() + ",";
            }

            i++;
        }

        request.card_ids = cardids;
        WWWRequest wr = WWWRequestHelper.SendRequest2<FormationDriverRequest, GetSociatyMineInfoResponse>
        (WWWURL.formationCard, request, (GetSociatyMineInfoResponse response) =>
        {
            if (response == null)
            {
                return;
            }

            SociatyMineCar truck = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == response.car_id);

            // A missing template is only logged; the panels still close and the carts are still
            // re-fetched.
            if (truck == null)
            {
                UnityEngine.Debug.LogError("the truck is null");
            }

            ui.pgo_select_cart.SetActive(false);
            ui.pgo_cart_driver.SetActive(false);

            WWWRequest wr2 = WWWRequestHelper.SendRequest2<GetAllCarResponse>
           (WWWURL.getallCarinfo, (GetAllCarResponse response2) =>
           {
               if (ui == null)
               {
                   return;
               }

               UpdateAllTruckinfo(response2.allCar);

               UpdateMoveTruckCarBut();

           }, true, true, 100f);


        }, true, true, 100f);
    }

    /// <summary>
    /// Action from the info panel against CurrentMineTruck: 1 attack, 2 bomb, 3 encourage, with 0
    /// sent as 4. Local checks run first: the encourage cap against the scouted cheer_time, gems
    /// against the bomb price when bomb_time exceeds original_bomb_count, and remaining hp for
    /// attack and bomb. The type is kept in fxtype for UpdateTouchCar.
    /// </summary>
    void OnBtnClickTruckInfo(int type)
    {
        CarAttackRequest request = new CarAttackRequest();

        request.type = type;
        request.player = CurrentMineTruck.minecar.user_id;

        if (type == 0)
        {
            request.type = 4;
        }

        request.player_area = CurrentMineTruck.minecar.area;

        fxtype = type;

        if (type == 3 && currentminecar.cheer_time >= GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_cheer_time)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextUnionMineMaxEncourageTimes, null, null, null);
            return;
        }

        int boombtime = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.original_bomb_count - GameRuntimeData.GameUserInfo.userInfo.bomb_time;

        if(boombtime < 0 && type == 2 && GameRuntimeData.userinfo.gem < GetBombPrice())
        {
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, GotoRecharge, null);
            return;
        }

        SociatyMineCar CarDetails = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == currentminecar.car_id);
        // Remaining hp is base hp plus skill_hp minus attack_hp; for example, 1000 + 200 - 1250 =
        // -50 blocks attack and bomb.
        int Cureentblood = CarDetails.hp + currentminecar.skill_hp - currentminecar.attack_hp;

        if (type == 1 || type == 2)
        {
            if ( Cureentblood <= 0)
            { 
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNoBlood, null, null, null);
                return;
            }
        }

        WWWRequest wr = WWWRequestHelper.SendRequest2<CarAttackRequest, CarAttackResponse>
        (WWWURL.carAttack, request, (CarAttackResponse response) =>
        {
            if (response == null)
            {
                return;
            }

            // The server's cheer_time is checked again on the answer before any result is shown.
            if (response.player_car.cheer_time > GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_cheer_time && type == 3)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextUnionMineMaxEncourageTimes, null, null, null);
                return;
            }

            // Status 0 applies the result. Status 1 offers to use item 200113 when it is held,
            // otherwise the buy box. Statuses 2 to 4 show fixed tips and stop.
            if (response.status == 0)
            {
                ui.pgo_cart_info.SetActive(false);
                UpdateTouchCar(response.player_car, response.score_reward, response.attack, response.score);
            }
            else if (response.status == 1)
            {
                int itemcount = GameRuntimeData.GetItemCount(200113);

                if (itemcount > 0)
                {
                    TopbarPanel.PopupDialog(string.Empty, MLString.TextNoHuoLiYaoShui, MLString.Text_QuXiao, MLString.Text_QueDing, () => { }, () => { SupplyVigor(type); }, null);
                }
                else
                {
                    TopbarPanel.PopupDialog(string.Empty, MLString.TexthuoLiBzSFGM, MLString.Text_QuXiao, MLString.Text_QueDing, () => { }, () => { OnBtnBuyvigor(null); }, null);
                }

                return;
            }
            else if (response.status == 2)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextDiFangCheYiDaoDa, null, null, null);
                return;
            }
            else if (response.status == 3)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNoBlood, null, null, null);
                return;
            }
            else if (response.status == 4)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextWuFaQiangKuang, null, null, null);
                return;
            }

            ui.label_jingli.text = GameRuntimeData.userinfo.mine_vigor + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
            ui.label_jinglirecover.gameObject.SetActive(mCurVigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);

        }, true, true, 100f);
    }


    /// <summary>
    /// Spends enough of item 200113 to refill vigor, rounded to the nearest whole item. The item's
    /// exp counts as vigor per item and need is max minus current: need 25 with exp 10 gives 2.5 +
    /// 0.5, truncated to 3 items. The count is capped by the items held. An item missing from the
    /// table, or with exp 0, aborts.
    /// </summary>
    void SupplyVigor(int type)
    {
        int item_exp = 0;

        foreach (var item in GameInfoDatabase.info.item)
        {
            if (item.id == 200113)
            {
                item_exp = item.exp;
                break;
            }
        }

        if (item_exp == 0)
        {
            return;
        }

        int itemcount = GameRuntimeData.GetItemCount(200113);

        int mineViourNeed = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor - GameRuntimeData.GameUserInfo.userInfo.mine_vigor;

        int request_item_num = (int)(mineViourNeed * 1.0f / item_exp + 0.5f);

        if (request_item_num > itemcount)
        {
            request_item_num = itemcount;
        }

        UseItemRequest request = new UseItemRequest();
        string companyshopId = string.Empty;
        // The use list is one bracketed entry built from two StateBackpack.requestStringProp
        // pairs.
        companyshopId += "[";
        companyshopId += "{";
        companyshopId += StateBackpack.requestStringProp("item_id", "200113");
        companyshopId += ",";
        companyshopId += StateBackpack.requestStringProp("item_num", request_item_num.ToString());
        companyshopId += "}";
        companyshopId += "]";

        request.uselist = companyshopId;

        WWWRequest wr = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>
        (WWWURL.UseItem, request, (UseItemResponse response) =>
        {
            // On success the cooling is reloaded and stored plus one, as elsewhere.
            if (response.status == true)
            {
                ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.mine_vigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);
                active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling;
                if (active_refresh_colling > 0)
                {
                    active_refresh_colling = active_refresh_colling + 1;
                }
                TopbarPanel.PopupTip(string.Empty, MLString.TextShiyongHhuoLiAoShuiChengGong, null, null);
            }

        }, true, true, 100f);
    }

    /// <summary>
    /// Click on a map cart. Observe sends type 4 and opens the info panel; the other modes send
    /// their enum value and show the result at once. Normal and Bomb are refused on carts whose
    /// sociaty_id matches the player's; Heal is refused on anyone else's cart.
    /// </summary>
    void OnBtnClickTruck(GameObject go)
    {
        CarAttackRequest request = new CarAttackRequest();

        if (CurrentCannonType == 0)
        {
            request.type = 4;
        }
        else
        {
            request.type = (int)CurrentCannonType;
        }

        CurrentMineTruck = go.GetComponent<UnionMineTruck>();

        if (CurrentCannonType == CannnonType.Normal || CurrentCannonType == CannnonType.Bomb)
        {
            if (GameRuntimeData.userinfo.sociaty_id == CurrentMineTruck.minecar.sociaty_id)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextCannotAtkSelfUnionCar, null, null, null);
                return;
            }
        }

        if (CurrentCannonType == CannnonType.Heal && GameRuntimeData.userinfo.id != CurrentMineTruck.minecar.user_id)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextCannotEcgOtherUnionCar, null, null, null);
            return;
        }

        ui.label_cartinfo_reward.text = MLString.TextYunSongJiangLi;
        request.player = CurrentMineTruck.minecar.user_id;

        WWWRequest wr = WWWRequestHelper.SendRequest2<CarAttackRequest, CarAttackResponse>
        (WWWURL.carAttack, request, (CarAttackResponse response) =>
        {
            if (response == null)
            {
                return;
            }

            if (response.status == 0)
            {
                if (CurrentCannonType == 0)
                {
                    // The scouted cart is kept in currentminecar for the panel actions' checks.
                    currentminecar = response.player_car;
                    InitGetCartInfoPanel(response.player_car, response.score_reward);
                }
                else
                {
                    // UpdateTouchCar picks its effect from fxtype, which is written only in
                    // OnBtnClickTruckInfo.
                    UpdateTouchCar(response.player_car, response.score_reward, response.attack, response.score);
                }
            }
            else if (response.status == 1)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNotEnoughViour, null, null, null);
                return;
            }
            else if (response.status == 2)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextDiFangCheYiDaoDa, null, null, null);
                return;
            }
            else if (response.status == 3)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextNoBlood, null, null, null);
                return;
            }
            else if (response.status == 4)
            {
                MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextWuFaQiangKuang, null, null, null);
                return;
            }

            ui.label_jingli.text = GameRuntimeData.userinfo.mine_vigor + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
            ui.label_jinglirecover.gameObject.SetActive(mCurVigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);

        }, true, true, 100f);
    }

    /// <summary>
    /// Action type of the last info-panel action: 1 attack, 2 bomb, 3 encourage.
    /// </summary>
    int fxtype = 0;

    /// <summary>
    /// Shows an action result on the cart object found by order; if that cart is not spawned,
    /// nothing happens. hp now is hp - attack_hp + skill_hp, floored at 0, and hp before adds atk
    /// back. For example, 1000 - 1100 + 200 gives 100 now and 250 before, shown as 100/1200. At 0
    /// the smoke effect turns on; bomb and hit effects need hp before above 0.
    /// </summary>
    void UpdateTouchCar(GetSociatyMineInfoResponse truck, RandReward reward, int atk, int mark)
    {
        SociatyMineCar CarDetails = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == truck.car_id);
        int Cureentblood = CarDetails.hp - truck.attack_hp + truck.skill_hp + atk;
        int nowblood = CarDetails.hp - truck.attack_hp + truck.skill_hp;
        int totalblood = CarDetails.hp + truck.skill_hp;

        if (nowblood < 0)
        {
            nowblood = 0;
        }

        GameObject untruck = null;

        UnionMineTruck UnionCar = ListCarItem.Find(x => x.minecar.order == truck.order);

        if (UnionCar != null)
        {
            untruck = UnionCar.gameObject;
        }
        else
        {
            return;
        }

        if (untruck == null)
        {
            return;
        }

        untruck.GetComponent<union_mine>().label_blood.text = nowblood + "/" + totalblood;

        if (nowblood == 0)
        {
            GameObject damageNumber = GenericHelper.FindChildByName(untruck, "fx_smoke", true);
            damageNumber.SetActive(true);
        }

        if (fxtype == 2 && Cureentblood > 0)
        {
            GameObject damageNumber = GenericHelper.FindChildByName(untruck, "fx_boom", true);
            // Switching the effect off and on re-enables its object even when it was already
            // active.
            damageNumber.SetActive(false);
            damageNumber.SetActive(true);
        }
        else if (fxtype == 1 && Cureentblood > 0)
        {
            GameObject damageNumber = GenericHelper.FindChildByName(untruck, "fx_hit", true);
            damageNumber.SetActive(false);
            damageNumber.SetActive(true);
        }
        else if (fxtype == 3)
        {
            GameObject damageNumber = GenericHelper.FindChildByName(untruck, "fx_guwu", true);
            damageNumber.SetActive(false);
            damageNumber.SetActive(true);
        }

        // Non-encourage results show damage and score, plus the first reward entry's name and
        // amount when the reward has entries.
        if (reward != null && fxtype != 3)
        {

            List<RandRewardDetail> rewardlist = RewardUtils.Convert(reward);

            if (rewardlist.Count > 0)
            {
                RewardInfo reward_details = new RewardInfo(rewardlist[0]);

                untruck.GetComponent<union_mine>().label_damage.text = MLString.TextBlood + "-" + atk.ToString();
                untruck.GetComponent<union_mine>().label_reward.text = MLString.Score + "+" + mark + "  " + reward_details.ObjectName + "+" + rewardlist[0].object_num;

                untruck.GetComponent<union_mine>().pgo_damage.SetActive(false);
                untruck.GetComponent<union_mine>().pgo_reward.SetActive(false);

                untruck.GetComponent<union_mine>().pgo_reward.SetActive(true);
                untruck.GetComponent<union_mine>().pgo_damage.SetActive(true);
            }
            else
            {
                untruck.GetComponent<union_mine>().label_damage.text = MLString.TextBlood + "-" + atk.ToString();
                untruck.GetComponent<union_mine>().label_reward.text = MLString.Score + "+" + mark;

                untruck.GetComponent<union_mine>().pgo_damage.SetActive(false);
                untruck.GetComponent<union_mine>().pgo_reward.SetActive(false);

                untruck.GetComponent<union_mine>().pgo_reward.SetActive(true);
                untruck.GetComponent<union_mine>().pgo_damage.SetActive(true);
            }

        }

        // Encourage shows its own text in the reward label instead of damage.
        if (fxtype == 3)
        {
            untruck.GetComponent<union_mine>().label_reward.text = MLString.TextUnionMineChanLiang;

            untruck.GetComponent<union_mine>().pgo_reward.SetActive(false);
            untruck.GetComponent<union_mine>().pgo_reward.SetActive(true);
        }

    }

    /// <summary>
    /// Returns to the union lobby.
    /// </summary>
    void OnBtnBack(GameObject go)
    {
        StateUnionLobby.share.ToNull();
        StateUnionLobby.share.Show();
    }

    void OnBtnRank(GameObject go)
    {
        StateMineWarRank.Create(uiroot).Init();
    }

    /// <summary>
    /// Flips the filter and shows the checkmark while union mates' carts are hidden; the player's
    /// own cart and other unions' carts are never affected.
    /// </summary>
    void OnBtnHideSelfUnionTruck(GameObject go)
    {
        IsShowSelfUnionTruck = !IsShowSelfUnionTruck;

        ui.sprite_gou.gameObject.SetActive(!IsShowSelfUnionTruck);

        foreach (UnionMineTruck Car in ListCarItem)
        {
            if (Car.minecar.sociaty_id == GameRuntimeData.userinfo.sociaty_id && Car.minecar.user_id != GameRuntimeData.userinfo.id && Car.minecar.area == GameRuntimeData.AreaId)
            {
                Car.gameObject.SetActive(IsShowSelfUnionTruck);
            }
        }
    }

    /// <summary>
    /// Runs every frame, so carts spawned or updated since the toggle follow it.
    /// </summary>
    void UpdateTruckCondition()
    {
        ui.sprite_gou.gameObject.SetActive(!IsShowSelfUnionTruck);

        foreach (UnionMineTruck Car in ListCarItem)
        {
            if (Car.minecar.sociaty_id == GameRuntimeData.userinfo.sociaty_id && Car.minecar.user_id != GameRuntimeData.userinfo.id && Car.minecar.area == GameRuntimeData.AreaId)
            {
                if (Car.gameObject != null)
                {
                    Car.gameObject.SetActive(IsShowSelfUnionTruck);
                }
            }
        }
    }

    void GotoRecharge()
    {
        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false);
    }


    /// <summary>
    /// Clamps the map's x between -1000 and 0: at -950, a drag of -100 would reach -1050 and stops
    /// at -1000.
    /// </summary>
    void OnDragBackground(GameObject go, Vector2 delta)
    {
        Vector3 pos = ui.pgo_unionminemainmap.transform.localPosition;

        float x = pos.x + delta.x;

        float aa = 0;
        float bb = -1000;

        if (x > aa)
        {
            x = aa;
        }

        if (x < bb)
        {
            x = bb;
        }

        ui.pgo_unionminemainmap.transform.localPosition = new Vector3(x, pos.y, pos.z);
    }

    /// <summary>
    /// Lane 01's length from start marker to end marker divided by mine_time: 1800 units over 3600
    /// s gives 0.5 per second. All lanes use this one speed.
    /// </summary>
    public float GetTruckSpeed()
    {
        float Speed = 0;

        float length = ui.pgo_end_pos01.transform.localPosition.x - ui.pgo_start_pos01.transform.localPosition.x;

        float time = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time;

        Speed = length / time;

        return Speed;
    }

    /// <summary>
    /// Reconciles the map with the server list by order. New orders within mine_time are spawned
    /// from the template onto lane order % 4 and registered. Known orders are moved, or hidden and
    /// destroyed once older than mine_time. Spawned carts missing from the new list are left as
    /// they are. The list is then kept as currentresponse.
    /// </summary>
    void UpdateAllTruckinfo(List<GetSociatyMineInfoResponse> ResponseCarList)
    {

        foreach (GetSociatyMineInfoResponse car in ResponseCarList)
        {
            if (!ListCarid.Contains(car.order))
            {

                // A cart whose travel time has already passed is not spawned at all.
                if ((GameRuntimeData.userinfo.now_server_time - car.start_time) > GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time)
                {
                    continue;
                }

                GameObject prefab = UnityEngine.Object.Instantiate(ui.widget_union_mine_truck.gameObject);

                UnionMineTruck scripts = prefab.AddComponent<UnionMineTruck>();

                prefab.transform.parent = ui.pgo_unionminemainmap.transform;
                // The clone is parented first, then zeroed and set to unit scale; its real
                // position is set after InitCar.
                prefab.transform.localPosition = Vector3.zero;
                prefab.transform.localScale = new Vector3(1f, 1f, 1f);

                GameObject go = ui.pgo_end_pos01;

                // Lane index 0 to 3 picks the end marker passed to InitCar; pos01 is the default.
                int line = GetLine(car);

                if (line == 0)
                {
                    go = ui.pgo_end_pos01;
                }
                else if (line == 1)
                {
                    go = ui.pgo_end_pos02;
                }
                else if (line == 2)
                {
                    go = ui.pgo_end_pos03;
                }
                else if (line == 3)
                {
                    go = ui.pgo_end_pos04;
                }

                ListCarItemObj.Add(prefab);
                ListCarItem.Add(scripts);
                ListCarid.Add(car.order);

                scripts.InitCar(car, go, GetCarLocalPosition(car));

                GenericHelper.NGUIOnClickSound(prefab, OnBtnClickTruck);
                prefab.transform.localPosition = GetCarLocalPosition(car);

                // New union-mate carts start hidden when the filter is off.
                if (car.sociaty_id == GameRuntimeData.userinfo.sociaty_id && car.user_id != GameRuntimeData.userinfo.id && car.area == GameRuntimeData.AreaId)
                {
                    prefab.SetActive(IsShowSelfUnionTruck);
                }
            }
            else
            {
                UnionMineTruck Car = ListCarItem.Find(x => x.minecar.order == car.order);

                if (Car != null)
                {
                    // Expired carts are hidden, removed from ListCarItem and destroyed; their
                    // order stays in ListCarid.
                    if ((GameRuntimeData.userinfo.now_server_time - car.start_time) > GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time)
                    {
                        Car.gameObject.SetActive(false);
                        ListCarItem.Remove(Car);
                        ListCardItemObj.Remove(Car.gameObject);
                        UnityEngine.Object.Destroy(Car.gameObject);

                        continue;
                    }

                    UnityEngine.Debug.Log("UpdateCar Car name=" + car.name + "    time=" + (GameRuntimeData.userinfo.now_server_time - car.start_time));

                    Car.transform.localPosition = GetCarLocalPosition(car);
                    Car.UpdateCar(car);
            

                    if (car.sociaty_id == GameRuntimeData.userinfo.sociaty_id && car.user_id != GameRuntimeData.userinfo.id && car.area == GameRuntimeData.AreaId)
                    {

                        UnityEngine.Debug.Log(car.sociaty_name);
                        UnityEngine.Debug.Log(car.sociaty_id);
                        UnityEngine.Debug.Log(car.user_id);
                        UnityEngine.Debug.Log(car.area);

                        Car.gameObject.SetActive(IsShowSelfUnionTruck);
                    }
                }
            }
        }

        currentresponse = ResponseCarList;
    }

    /// <summary>
    /// Spawns an object for every cart in currentresponse that is within mine_time, using the same
    /// lane, position and visibility rules as UpdateAllTruckinfo but without checking ListCarid.
    /// </summary>
    void UpdateAllCarInfo()
    {
        if (ListCarItemObj == null)
        {
            ListCarItemObj = new List<GameObject>();
        }

        if (ListCarItem == null)
        {
            ListCarItem = new List<UnionMineTruck>();
        }

        for (int i = 0; i < currentresponse.Count; i++)
        {
            if ((GameRuntimeData.userinfo.now_server_time - currentresponse[i].start_time) > GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time)
            {
                continue;
            }

            GameObject prefab = UnityEngine.Object.Instantiate(ui.widget_union_mine_truck.gameObject);

            foreach (UnionMineTruck Car in ListCarItem)
            {
                if (Car.minecar == currentresponse[i])
                {
                    UnionMineTruck objcar = ListCarItem.Find( x => x.gameObject == prefab);
                    objcar.UpdateCar(currentresponse[i]);
                }

            }

            UnionMineTruck scripts = prefab.AddComponent<UnionMineTruck>();

            prefab.transform.parent = ui.pgo_unionminemainmap.transform;
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = new Vector3(1f, 1f, 1f);

            GameObject go = ui.pgo_end_pos01;

            int line = GetLine(currentresponse[i]);

            if (line == 0)
            {
                go = ui.pgo_end_pos01;
            }
            else if (line == 1)
            {
                go = ui.pgo_end_pos02;
            }
            else if (line == 2)
            {
                go = ui.pgo_end_pos03;
            }
            else if (line == 3)
            {
                go = ui.pgo_end_pos04;
            }

            ListCarItemObj.Add(prefab);
            ListCarItem.Add(scripts);
            scripts.InitCar(currentresponse[i], go, GetCarLocalPosition(currentresponse[i]));

            GenericHelper.NGUIOnClickSound(prefab, OnBtnClickTruck);
            prefab.transform.localPosition = GetCarLocalPosition(currentresponse[i]);

            if (currentresponse[i].sociaty_id == GameRuntimeData.userinfo.sociaty_id && currentresponse[i].user_id != GameRuntimeData.userinfo.id && currentresponse[i].area == GameRuntimeData.AreaId)
            {
                prefab.SetActive(IsShowSelfUnionTruck);
            }
        }
    }

    /// <summary>
    /// order % 4 picks one of four lanes: order 7 gives 3, order 8 gives 0. The C# remainder keeps
    /// the sign, so a negative order gives a negative lane that matches no branch in the callers,
    /// which then use lane 01.
    /// </summary>
    int GetLine(GetSociatyMineInfoResponse car)
    {
        int line = 0;
        line = car.order % 4;

        UnityEngine.Debug.Log(car.name + "'s line is " + line + "     order=" +car.order);
        return line;
    }

    /// <summary>
    /// y comes from the lane's start marker. x is elapsed seconds times speed while 0 &lt; elapsed
    /// &lt; mine_time, otherwise 0; for example, 1200 s at 0.5 gives x 600. x is counted from the
    /// map origin, not from the start marker.
    /// </summary>
    Vector3 GetCarLocalPosition(GetSociatyMineInfoResponse car)
    {
        float y = 0;

        int line = GetLine(car);

        if (line == 0)
        {
            y = ui.pgo_start_pos01.transform.localPosition.y;
        }
        else if(line == 1)
        {
            y = ui.pgo_start_pos02.transform.localPosition.y;
        }
        else if(line == 2)
        {
            y = ui.pgo_start_pos03.transform.localPosition.y;
        }
        else if(line == 3)
        {
            y = ui.pgo_start_pos04.transform.localPosition.y;
        }

        float x = 0;

        int timeinterval = (GameRuntimeData.userinfo.now_server_time - car.start_time);

        if (timeinterval < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_time && timeinterval > 0)
        {
            x = timeinterval * GetTruckSpeed();
        }

        return new Vector3(x, y, 0);
    }


    /// <summary>
    /// Maps the five known icon ids to their sprites; any other icon gets the first sprite.
    /// </summary>
    string GetCartSpriteName(string icon)
    {
        if (icon == "cart001")
        {
            return "cart01_01";
        }
        else if (icon == "cart002")
        {
            return "cart02_01";
        }
        else if (icon == "cart003")
        {
            return "cart03_01";
        }
        else if (icon == "cart004")
        {
            return "cart04_01";
        }
        else if (icon == "cart005")
        {
            return "cart05_01";
        }

        return "cart01_01";
    }

    /// <summary>
    /// Shows the round-over tip the first time it is called.
    /// </summary>
    void ShowBattleResult()
    {
        if (isShowBattleResult)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextMineOver, null, null, null);
            isShowBattleResult = false;
        }
    }

    /// <summary>
    /// Opens the scouting panel and fills it with name, owner, level, hp as base + skill_hp -
    /// attack_hp, and the skill of the cached cart with the same order. For a two-entry reward it
    /// also fills both amounts and icons. Rival union or area gets the attack and bomb group, the
    /// player's own cart gets encourage, and a union mate's cart gets neither. The action buttons
    /// are rebound on each opening.
    /// </summary>
    void InitGetCartInfoPanel(GetSociatyMineInfoResponse truck, RandReward reward = null, int score = 0)
    {

        ui.pgo_cart_info.SetActive(true);

        if (truck == null)
        {
            return;
        }

        SociatyMineCar CarDetails = GameInfoDatabase.info.sociatyMineCar.Find(x => x.id == truck.car_id);

        // If the cart is missing from the last poll, the panel stays open with only its earlier
        // contents.
        GetSociatyMineInfoResponse nowGetCar = currentresponse.Find(x => x.order == truck.order);

        if (nowGetCar == null)
        {
            return;
        }

        SociatyMineSkill skill = GameInfoDatabase.info.sociatyMineSkill.Find(x => x.id == nowGetCar.skill);

        ui.label_unionname_info.text = "S" + truck.area.ToString() + truck.sociaty_name;
        ui.label_truckname_info.text = CarDetails.name();

        int blood = (CarDetails.hp - truck.attack_hp);

        blood = truck.skill_hp + CarDetails.hp - truck.attack_hp;
        ui.label_truckblood_info.text = blood.ToString();
        ui.label_skillname_info.text = skill.name();

        ui.sprite_cart_info.spriteName = GetCartSpriteName(CarDetails.icon);

        ui.label_level_info.text = "Lv." + truck.level;
        ui.label_playername_info.text = truck.name;

        if (CarDetails.quality == 1)
        {
            ui.sprite_truck_color_info.spriteName = "bg_1";
        }
        else if (CarDetails.quality == 2)
        {
            ui.sprite_truck_color_info.spriteName = "bg_2";
        }
        else if (CarDetails.quality == 3)
        {
            ui.sprite_truck_color_info.spriteName = "bg_4";
        }
        else if (CarDetails.quality == 4)
        {
            ui.sprite_truck_color_info.spriteName = "bg_7";
        }
        else if (CarDetails.quality == 5)
        {
            ui.sprite_truck_color_info.spriteName = "bg_11";
        }

        if (reward != null)
        {

            List<RandRewardDetail> rewardlist = RewardUtils.Convert(reward);

            if (rewardlist.Count == 2)
            {
                ui.label_mark_info.text = rewardlist[0].object_num.ToString();
                ui.label_reward_info.text = rewardlist[1].object_num.ToString();

                // An empty icon name keeps the previous sprite; if that is empty too, jifen is
                // used.
                if ((new RewardInfo(rewardlist[1])).ImageName != string.Empty)
                {
                    ui.sprite_reward_2.spriteName = (new RewardInfo(rewardlist[1])).ImageName;
                }

                if(ui.sprite_reward_2.spriteName == string.Empty)
                {
                    ui.sprite_reward_2.spriteName = "jifen";
                }

                if ((new RewardInfo(rewardlist[0])).ImageName != string.Empty)
                {
                    ui.sprite_reward_1.spriteName = (new RewardInfo(rewardlist[0])).ImageName;
                }

                if(ui.sprite_reward_1.spriteName == string.Empty)
                {
                    ui.sprite_reward_1.spriteName = "jifen";
                }
            }
    
        }

        ui.label_encouragetime.text = MLString.encourage + ":   " + truck.cheer_time + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_cheer_time;

        // Bonus percent is cheer_add_value times cheer_time, so 5 × 3 shows +15%; it is hidden at
        // zero.
        int label_reward_bonusnum = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.cheer_add_value * truck.cheer_time;
        ui.label_reward_bonus.gameObject.SetActive((label_reward_bonusnum > 0));
        ui.label_reward_bonus.text = "+" + label_reward_bonusnum + "%";

        if (truck.sociaty_id != GameRuntimeData.userinfo.sociaty_id || truck.area != GameRuntimeData.AreaId)
        {
            ui.pgo_panel_atk.SetActive(true);
            ui.pgo_panel_donothing.SetActive(false);
            ui.pgo_panel_encourage.SetActive(false);

            // Here a positive original_bomb_count - bomb_time shows the bomb icon with that count;
            // otherwise the price from GetBombPrice is shown, both in the panel and under the
            // turntable.
            int boombtime = GameInfoDatabase.gameinfoConfig.sociatyBattleConfig.original_bomb_count - GameRuntimeData.GameUserInfo.userInfo.bomb_time;

            ui.sprite_cannon_price.spriteName = (boombtime > 0) ? "bomb" : "main_icon_zs";
            ui.label_cannon_prcie.text = (boombtime > 0) ? boombtime.ToString() : GetBombPrice().ToString();

            ui.label_bomb_num_info.text = (boombtime > 0) ? (boombtime).ToString() : GetBombPrice().ToString();
            ui.sprite_bomb_info.spriteName = (boombtime > 0) ? "bomb" : "main_icon_zs" ;
        }
        else if (truck.user_id == GameRuntimeData.userinfo.id)
        {
            ui.pgo_panel_atk.SetActive(false);
            ui.pgo_panel_donothing.SetActive(false);
            ui.pgo_panel_encourage.SetActive(true);
        }
        else
        {
            ui.pgo_panel_atk.SetActive(false);
            ui.pgo_panel_donothing.SetActive(true);
            ui.pgo_panel_encourage.SetActive(false);
        }

        GenericHelper.NGUIOnClickSound(ui.btn_bombatk_info.gameObject, delegate (GameObject go)
        {
            OnBtnClickTruckInfo(2);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_normalatk_info.gameObject, delegate (GameObject go)
        {
            OnBtnClickTruckInfo(1);
        });
        GenericHelper.NGUIOnClickSound(ui.btn_encourage_info.gameObject, delegate (GameObject go)
        {
            OnBtnClickTruckInfo(3);
        });
    }
    void OnBtnCLoseCartinfo(GameObject go)
    {
        ui.pgo_cart_info.SetActive(false);
    }

    #region 零活补充药水购买
    /// <summary>
    /// Opens the use box when the vigor item is held. Otherwise it opens the purchase box for item
    /// 200113 with UpdateAtkTimes as its callback.
    /// </summary>
    void OnBtnBuyvigor(GameObject go)
    {
        InitmItem();

        if (mItem != null && mItem.number > 0)
        {
            InitUseBox();
        }
        else
        {
            mBuyVigor = new CBuyItemBox();
            mBuyVigor.Init(this, mUIRoot, 200113, 1, 10, UpdateAtkTimes);
            mBuyVigor.Open();
        }
    }

    /// <summary>
    /// Reloads mCurVigor from the server values after a purchase.
    /// </summary>
    public void UpdateAtkTimes()
    {
        mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
    }


    /// <summary>
    /// Shows the chosen amount over the held count, with a negative count shown as 0.
    /// </summary>
    void UpdateUI()
    {
        UILabel lblnum = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "label_sell_num", true);

        int maxSellNum = mItem.number;

        if (mItem.number < 0)
            maxSellNum = 0;

        lblnum.text = sellNum + "/" + maxSellNum;

        UILabel itemnumber = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "item_number", true);
        itemnumber.text = mItem.number.ToString();
    }

    /// <summary>
    /// Held stack of item 200113. InitmItem sets it to null when none is held, which InitUseBox
    /// checks.
    /// </summary>
    UserItem mItem = new UserItem();

    void InitmItem()
    {
        UserItem useItem = GameRuntimeData.FindUserItem(200113);
        if (useItem != null)
        {
            mItem = useItem;
        }
        else
        {
            mItem = null;
        }

        // Every opening starts at an amount of 1.
        sellNum = 1;
    }

    int lastsellNum;
    int sellNum;
    /// <summary>
    /// Hold-to-repeat for the plus and minus buttons. The repeat interval starts at 0.3 s and
    /// shrinks by 0.03 s per step taken since the press began, down to 0.01 s, so after 5 steps it
    /// is 0.15 s. Releasing both buttons resets lastsellNum, so the next hold starts slow again.
    /// </summary>
    void UpdateUsePanel()
    {
        if (isIncreasePress)
        {
            pressDelay += Time.deltaTime;
            float interval = Mathf.Max(0.3f - 0.03f * (sellNum - lastsellNum), 0.01f);

            if (pressDelay > interval)
            {
                pressDelay = 0;
                if (sellNum < mItem.number)
                {
                    sellNum++;
                }
                UpdateUI();
            }
        }
        else if (isReducePress)
        {
            pressDelay += Time.deltaTime;
            float interval = Mathf.Max(0.3f - 0.03f * (lastsellNum - sellNum), 0.01f);
            if (pressDelay > interval)
            {
                pressDelay = 0;
                if (sellNum > 1)
                {
                    sellNum--;
                }
                UpdateUI();
            }
        }
        else
        {
            lastsellNum = sellNum;
        }
    }

    bool isIncreasePress;
    bool isReducePress;
    float pressDelay;
    #region 商店
    /// <summary>
    /// A press steps once at once and starts repeating; a release clears pressDelay. Increasing
    /// stops at mItem.number.
    /// </summary>
    void OnIncreaseBtnPress(GameObject go, bool state)
    {
        if (state)
        {
            if (sellNum < mItem.number)
            {
                sellNum++;
            }
            UpdateUI();
        }
        else
        {
            pressDelay = 0;
        }

        isIncreasePress = state;
    }

    /// <summary>
    /// A press steps down once at once; decreasing stops at 1.
    /// </summary>
    void OnReduceBtnPress(GameObject go, bool state)
    {
        if (state)
        {
            if (sellNum > 1)
            {
                sellNum--;
            }
            UpdateUI();
        }
        else
        {
            pressDelay = 0;
        }
        isReducePress = state;
    }

    /// <summary>
    /// Jumps to the whole held stack.
    /// </summary>
    void OnMaxBtn(GameObject go)
    {
        sellNum = mItem.number;
        UpdateUI();
    }


    /// <summary>
    /// Opens the use box for the held stack, binds its buttons and press listeners, fills the name
    /// and icon from the item table and shows the counts. A null mItem returns without opening.
    /// </summary>
    void InitUseBox()
    {
        if (mItem == null)
        {
            return;
        }

        //选择界面
        ui.pgo_use_box.SetActive(true);

        GenericHelper.NGUIOnClickSound(ui.btn_max.gameObject, OnMaxBtn);
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_cancel_use.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_use_confirm.gameObject, OnBtnConfirmUseItem);
        UIEventListener.Get(ui.btn_increase.gameObject).onPress = OnIncreaseBtnPress;
        UIEventListener.Get(ui.btn_reduce.gameObject).onPress = OnReduceBtnPress;

        GameObject icon = GenericHelper.FindChildByName(mUIRoot, "icon", true);
        Icons iconInstance = Icons.Get(icon);

        //使用界面
        UILabel itemname = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "item_name", true);

        if (itemname != null)
        {
            Item itembase = GameInfoDatabase.FindItem(mItem.item_id);
            itemname.text = itembase.name();

            RewardInfo rewardinfo = new RewardInfo(itembase);
            iconInstance.Init(rewardinfo);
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
        UnityEngine.Debug.Log("sellNum=" + sellNum);
    }

    /// <summary>
    /// Clamps useNum to the held count and sends one use request. On success it refreshes counts,
    /// vigor and cooling, and closes the box when the stack is used up.
    /// </summary>
    void OnUseBtn(UserItem item, int useNum)
    {

        // Asking for 7 with 4 held uses 4.
        useNum = useNum >= item.number ? item.number : useNum;
        UseItemRequest request = new UseItemRequest();
        string companyshopId = string.Empty;
        companyshopId += "[";
        companyshopId += "{";
        companyshopId += StateBackpack.requestStringProp("item_id", item.item_id.ToString());
        companyshopId += ",";
        companyshopId += StateBackpack.requestStringProp("item_num", useNum.ToString());
        companyshopId += "}";
        companyshopId += "]";

        request.uselist = companyshopId;

        WWWRequest wr = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>
        (WWWURL.UseItem, request, (UseItemResponse response) =>
        {
            if (response.status == true)
            {
                UpdateUI();
                ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.mine_vigor < GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);
                mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
                active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling;
                if (GameRuntimeData.GameUserInfo.userInfo.mine_vigor_cooling > 0)
                {
                    active_refresh_colling = active_refresh_colling + 1;
                }
                if (mItem.number <= 0)
                {
                    ui.pgo_use_box.SetActive(false);
                }
            }

        }, true, true, 100f);
    }
    #endregion



    #endregion

    /// <summary>
    /// Opens the help widget with the mine rules text.
    /// </summary>
    void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.TextKuangdongRule);
    }



    #region 公共方法
    /// <summary>
    /// Static access to the instance last entered. It is not cleared in OnLeave, so it can refer to
    /// a state whose ui is null.
    /// </summary>
    public static UnionMine share
    {
        get { return mShare; }
    }

    /// <summary>
    /// Loads the screen prefab as the UI root and caches its widget bindings in ui; OnEnter calls
    /// it before anything reads ui.
    /// </summary>
    protected void CreateUI()
    {
        CreateUIRoot("ui_new/uiroot_union_mine");
        ui = uiroot.GetComponent<uiroot_union_mine>();
    }
    #endregion
}
