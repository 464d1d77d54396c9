/*
 * Drives a popup that shows either the first top-up gift or a carousel of time-limited gift
 * operations, chosen in CreateUI by GameRuntimeData.GotoRechargeOrTimeLimietedGift. CreateUI picks
 * CurrentOperation and calls UodateMainPanel, which toggles the two panels, fills the visible one
 * and rebuilds the star strip; the strip's last and next buttons move CurrentOperation through
 * WholeHuodongList and run the same refresh. Rewards are claimed through a server request or a
 * store purchase. For a card reward, setHero loads its 3D model, and once IsModelLoad is set,
 * OnUpdate starts a new looping animation cycle each time the previous one has finished. Closing
 * stops coroutines, destroys the model and the widget, and returns control to the main stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using System.Text.RegularExpressions;
using System;

public class WidgetStateFirstRecharge : WidgetState
{
    /// <summary>
    /// The reward card's 3D model under pivot; setHero replaces it and HideModel destroys it.
    /// </summary>
    private GameObject model;
    /// <summary>
    /// Set by setHero once the model exists; together with IsFinishAni it lets OnUpdate start the
    /// animation loop.
    /// </summary>
    private bool IsModelLoad = false;
    /// <summary>
    /// Card taken from the reward list; when it is set with an id above zero, the model and the
    /// skill buttons are shown.
    /// </summary>
    private Card rewardcard;
    /// <summary>
    /// Static flags written by Create before the widget exists and read in ShowHeroOrGongGao after
    /// closing; being static, they hold the values of the most recent Create call.
    /// </summary>
    private static bool IsFirst = false;
    private static bool IsLimit = false;

    private GameObject ObjTips;
    private UILabel Labeldesc;
    private Icons IconsTips;
    private GameObject ObjTipRewardIcon;
    private bool mToggleFirstRecharge = true;
    /// <summary>
    /// Reward whose tip is shown; Ontips picks it by icon name and keeps the previous value when no
    /// name matches.
    /// </summary>
    private RandRewardDetail mdetail;
    private ui_widget_first_recharge ui;
    /// <summary>
    /// Set in OnEnter, so share returns the most recently entered instance, or null before any
    /// entry.
    /// </summary>
    protected static WidgetStateFirstRecharge mshare;
    private Card currenthero;
    private SkillToolTip m_skillToolTip = null;
    /// <summary>
    /// First top-up operation, filled by InitOperation; in the time-limited branch of CreateUI it
    /// stays the empty Operation created here.
    /// </summary>
    private Operation opt = new Operation();
    /// <summary>
    /// Neighbours of CurrentOperation in WholeHuodongList, set by UpdateStarPanel and used by the
    /// last and next buttons.
    /// </summary>
    private Operation nextoperation, lastoperation;
    /// <summary>
    /// Operation currently on screen; every panel refresh reads it, and InitRechargeOptPanel
    /// replaces it with the copy found in userinfo.operations.
    /// </summary>
    public Operation CurrentOperation = new Operation();
    /// <summary>
    /// Store product found by getUserproduct for pay type 1; it is not cleared between lookups, so
    /// a failed lookup keeps the earlier product.
    /// </summary>
    private UserProduct mRechargeInfo;
    /// <summary>
    /// False while PlayModelDefaultAnimation runs, so OnUpdate does not start a second cycle on top
    /// of a running one.
    /// </summary>
    private bool IsFinishAni = true;
    private Animation m_animation;
    /// <summary>
    /// Four icon slots matching icon_1 to icon_4 in Rewardpanel.
    /// </summary>
    private Icons[] m_icon = new Icons[4];
    private CommonTip mTip;
    /// <summary>
    /// Seconds left on the current time-limited operation, set in InitRechargeOptPanel and rendered
    /// in Update.
    /// </summary>
    private CountdownTimer RechargeOptTimer = new CountdownTimer();
    /// <summary>
    /// Rewards of the first top-up gift in the order of icon_1 to icon_4; InitReward appends to it
    /// without clearing.
    /// </summary>
    private List<RandRewardDetail> detaillist = new List<RandRewardDetail>();
    /// <summary>
    /// Rewards of the time-limited operation, read through the gift panel icons icon1 to icon4.
    /// </summary>
    private List<RandRewardDetail> TimeLimitedRewardlist = new List<RandRewardDetail>();
    private List<Operation> TimeLimitedHuoDongList = new List<Operation>();
    /// <summary>
    /// Operations in the star carousel; GetWholeOptList appends to it.
    /// </summary>
    private List<Operation> WholeHuodongList = new List<Operation>();
    /// <summary>
    /// Star items cloned by UpdateStarPanel, kept so the next rebuild can destroy them.
    /// </summary>
    private List<GameObject> Objlist = new List<GameObject>();

    /// <summary>
    /// Anchor object for the 3D model, found again on each setHero call.
    /// </summary>
    public GameObject pivot { get; set; }

    public static WidgetStateFirstRecharge share
    {
        get
        {
            return mshare;
        }
    }
    private void Start()
    {

    }

    float m_anitimer = 3;
    /// <summary>
    /// Runs OnUpdate every frame and refreshes the countdown only for a time-limited operation with
    /// time left; once the timer reaches zero the label keeps its last text.
    /// </summary>
    private void Update()
    {
        OnUpdate();
        if ((CurrentOperation != null) && (CurrentOperation.id != (int)HuodongId.FirstTopupGift) && (RechargeOptTimer.Seconds > 0))
        {
            // The seconds become a TimeSpan so days, hours, minutes and seconds can be split out,
            // e.g. 93784 seconds gives 1 day, 2 hours, 3 minutes and 4 seconds.
            TimeSpan t_span = new TimeSpan(0, 0, RechargeOptTimer.Seconds);
            ui.label_left_tme.text = string.Format(MLString.TimeFormat,
                       t_span.Days,
                       t_span.Hours,
                       t_span.Minutes,
                       t_span.Seconds);
            ui.label_left_tme.transform.Find("Label").GetComponent<UILabel>().text = MLString.matchboxlefttitle;
        }
    }

    /// <summary>
    /// Tears down the UI root and the shared reward tip, then releases what ResManager holds.
    /// </summary>
    public override void OnLeave()
    {
        if (null != mUIRoot)
        {
            GameObject.Destroy(mUIRoot);
        }

        if (mTip != null)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }

        ResManager.ClearUp();
    }

    /// <summary>
    /// Starts one animation cycle once the model is ready; the coroutine clears IsFinishAni before
    /// its first yield, so later frames do not stack extra cycles until it sets the flag back.
    /// </summary>
    public override void OnUpdate()
    {
        if (IsModelLoad && IsFinishAni)
        {
            StartCoroutine(PlayModelDefaultAnimation());
        }
    }

    /// <summary>
    /// Registers the instance for share before building the UI, so anything CreateUI triggers can
    /// already reach it.
    /// </summary>
    public override void OnEnter()
    {
        mshare = this;
        CreateUI();
    }

    /// <summary>
    /// Looks up the first top-up operation in runtime data; callers re-run it before each use
    /// instead of relying on an earlier lookup.
    /// </summary>
    void InitOperation()
    {
        opt = GameRuntimeData.FindOperationById(HuodongId.FirstTopupGift);
    }

    /// <summary>
    /// Claims the first top-up reward from the server; a null response or a false status leaves the
    /// screen unchanged, and success goes on to showreward.
    /// </summary>
    void GetReward()
    {
        InitOperation();
        OnceActRewardRequest request = new OnceActRewardRequest();
        request.id = opt.id;
        WWWRequest www_request = WWWRequestHelper.SendRequest2<OnceActRewardRequest, OnceActRewardResponse>(WWWURL.getOncechargeReward, request, (response) =>
        {
            if (response == null || response.status == false)
                return;
            showreward(response);
        }, true, true, 100);
    }

    /// <summary>
    /// Stops the model animation, shows the reward popup whose close callback closes this widget,
    /// swaps the charge button's checkmark sprite and binds the button to OnbtnRechargeNodo, whose
    /// body is empty.
    /// </summary>
    void showreward(OnceActRewardResponse response)
    {
        StopAllCoroutines();
        RewardShow reward = RewardShow.Create(mUIRoot, false, false);
        reward.Init(response.reward, () =>
        {
            Close();
        });
        GameObject btn_recharge = GenericHelper.FindChildByName(mUIRoot, "btn_charge");
        UISprite mSprite = GenericHelper.FindChildWidgetByName<UISprite>(btn_recharge, "Checkmark", true);
        mSprite.spriteName = "new_all_zr_ann4";
        GenericHelper.NGUIOnClickSound(btn_recharge, new UIEventListener.VoidDelegate(OnbtnRechargeNodo));
    }

    void OnbtnRechargeNodo(GameObject go)
    {
    }

    /// <summary>
    /// Stores the two flags statically before creating the widget, so ShowHeroOrGongGao sees them
    /// when this popup closes.
    /// </summary>
    public static WidgetStateFirstRecharge Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null, bool isFirst = false, bool islimit = false)
    {
        IsFirst = isFirst;
        IsLimit = islimit;
        WidgetStateFirstRecharge state = WidgetState.CreateWidget<WidgetStateFirstRecharge>(state_parent, ui_parent, data, action_destroy_me);
        return state;
    }

    /// <summary>
    /// Fills detaillist from the first reward entry of the first top-up operation; when several
    /// card rewards exist, the last one becomes rewardcard.
    /// </summary>
    void InitReward()
    {
        InitOperation();
        List<RandRewardDetail> reward = new List<RandRewardDetail>();
        reward = RewardUtils.Convert(opt.reward_info[0].reward);
        foreach (RandRewardDetail item in reward)
        {
            if (item.type == (int)RewardType.Card)
            {
                rewardcard = GameInfoDatabase.FindCard(item.object_id);
            }
            detaillist.Add(item);
        }
    }

    /// <summary>
    /// For the first top-up gift only the titles change here; its icons and text are set once in
    /// CreateUI.
    /// </summary>
    void InitFirstRechargePanel()
    {
        ui.label_currentopttitleshadow.text = MLString.TextShouChongDaLiBao;
        ui.label_currentopttitle.text = MLString.TextShouChongDaLiBao;
    }

    /// <summary>
    /// Fills the gift panel for a time-limited operation; it returns early for null or for the
    /// first top-up operation, whose content lives in the main panel.
    /// </summary>
    void InitRechargeOptPanel()
    {
        if (CurrentOperation == null)
        {
            Debug.Log("CurrentOperation is null");
            return;
        }
        if (CurrentOperation.id == (int)HuodongId.FirstTopupGift)
        {
            Debug.Log("CurrentOperation.id:" + CurrentOperation.id + "+HuodongId.FirstTopupGift:" + HuodongId.FirstTopupGift);
            return;
        }
        ui.label_currentopttitle.text = TStateChatNotice.onNoticeChange(CurrentOperation.title);
        ui.label_currentopttitleshadow.text = TStateChatNotice.onNoticeChange(CurrentOperation.title);

        UISprite sprite_button_chargegift = GenericHelper.FindChildWidgetByName<UISprite>(ui.btn_charge_gift.gameObject, "Checkmark", true);

        //判断限时礼包是否领取 领取后修改按钮图片
        sprite_button_chargegift.spriteName =
            CurrentOperation.reward_info[0].current_times < CurrentOperation.reward_info[0].times ? "new_all_ann_zc2" : "new_all_ann_zc4";
        Debug.Log("conditon_config.pay:" + CurrentOperation.reward_info[0].conditon_config.pay);
        // Pay type 1 is priced through a store product found by getUserproduct; pay type 2 is
        // priced in gems, which is why the gem sprites show only in that branch.
        if (CurrentOperation.reward_info[0].conditon_config.pay == 1)
        {
            getUserproduct();
            if (mRechargeInfo != null)
            {
                ui.label_charge_gift.text = mRechargeInfo.cost_name;
                // The first run of digits in the product's cost_name gives a multiplier for
                // original_price, e.g. a cost_name containing 6 with original_price 300 shows the
                // currency symbol followed by 300 / 100 * 6 = 18.
                string pattern = @"(\d+)";

                Match result = Regex.Match(mRechargeInfo.cost_name, pattern);

                int value = (int)float.Parse(result.Value);
                Debug.Log("cost_name:" + mRechargeInfo.cost_name + "+currency:" + mRechargeInfo.currency +
                    "+original_price:" + CurrentOperation.reward_info[0].original_price +
                    "+num:" + value);
                ui.label_gift_original_price.text = string.Format("{0}{1}", GetMoneyType(mRechargeInfo.currency), CurrentOperation.reward_info[0].original_price / 100 * value);
            }
            else
            {
                Debug.Log("mRechargeInfo is null");
            }

            ui.sprite_gem.gameObject.SetActive(false);
            ui.sprite_gem2.gameObject.SetActive(false);
        }
        else if (CurrentOperation.reward_info[0].conditon_config.pay == 2)
        {
            Debug.Log("now_price:" + CurrentOperation.reward_info[0].now_price + "+currency:" + (mRechargeInfo != null ? mRechargeInfo.currency : string.Empty) + "+original_price:" + CurrentOperation.reward_info[0].original_price);
            ui.label_charge_gift.text = CurrentOperation.reward_info[0].now_price.ToString();
            ui.label_gift_original_price.text = CurrentOperation.reward_info[0].original_price.ToString();
            ui.sprite_gem.gameObject.SetActive(true);
            ui.sprite_gem2.gameObject.SetActive(true);
        }

        // Remaining seconds are the operation's end time minus the server clock, e.g. 5000 - 4000
        // gives a 1000 second countdown.
        RechargeOptTimer.Seconds = CurrentOperation.endTime - GameRuntimeData.userinfo.now_server_time;

        // When the operation has no reward, the list from the previously shown operation stays in
        // place.
        if (CurrentOperation.reward_info[0].reward != null)
        {
            TimeLimitedRewardlist = RewardUtils.Convert(CurrentOperation.reward_info[0].reward);
        }

        // Ontips maps the object names icon1 to icon4 to indexes in TimeLimitedRewardlist, so
        // these names must stay in step with it. Each slot is filled only when the list is long
        // enough, and the pgo_reward containers are then shown by count, e.g. two rewards show
        // slots 1 and 2 and hide 3 and 4.
        if (TimeLimitedRewardlist != null && TimeLimitedRewardlist.Count > 0)
        {
            var CurrentGameObject = GenericHelper.FindChildByName(ui.pgo_reward_1, "icon1", true);
            Icons icons = Icons.Get(CurrentGameObject);
            icons.Init(TimeLimitedRewardlist[0]);
            icons.TipText = TimeLimitedRewardlist[0].object_num.ToString();
            icons.EnableCollider();
            UIEventListener.Get(CurrentGameObject).onPress = Ontips;
            if (TimeLimitedRewardlist.Count > 1)
            {
                var CurrentGameObject2 = GenericHelper.FindChildByName(ui.pgo_reward_2, "icon2", true);
                icons = Icons.Get(CurrentGameObject2);
                icons.Init(TimeLimitedRewardlist[1]);
                icons.EnableCollider();
                icons.TipText = TimeLimitedRewardlist[1].object_num.ToString();
                UIEventListener.Get(CurrentGameObject2).onPress = Ontips;
            }
            if (TimeLimitedRewardlist.Count > 2)
            {
                var CurrentGameObject3 = GenericHelper.FindChildByName(ui.pgo_reward_3, "icon3", true);
                icons = Icons.Get(CurrentGameObject3);
                icons.Init(TimeLimitedRewardlist[2]);
                icons.EnableCollider();
                icons.TipText = TimeLimitedRewardlist[2].object_num.ToString();
                UIEventListener.Get(CurrentGameObject3).onPress = Ontips;
            }
            if (TimeLimitedRewardlist.Count > 3)
            {
                var CurrentGameObject4 = GenericHelper.FindChildByName(ui.pgo_reward_4, "icon4", true);
                icons = Icons.Get(CurrentGameObject4);
                icons.Init(TimeLimitedRewardlist[3]);
                icons.TipText = TimeLimitedRewardlist[3].object_num.ToString();
                icons.EnableCollider();
                UIEventListener.Get(CurrentGameObject4).onPress = Ontips;
            }
            ui.pgo_reward_1.gameObject.SetActive(TimeLimitedRewardlist.Count > 0);
            ui.pgo_reward_2.gameObject.SetActive(TimeLimitedRewardlist.Count > 1);
            ui.pgo_reward_3.gameObject.SetActive(TimeLimitedRewardlist.Count > 2);
            ui.pgo_reward_4.gameObject.SetActive(TimeLimitedRewardlist.Count > 3);
        }

        // Re-reading the operation from userinfo.operations makes the remaining count and price
        // label reflect the latest runtime data rather than the object picked from the carousel.
        CurrentOperation = GameRuntimeData.userinfo.operations.Find(x => x.id == CurrentOperation.id);

        // Remaining claims are clamped at zero, e.g. times 3 and current_times 5 show 0/3 rather
        // than -2/3.
        int RewardLeft = CurrentOperation.reward_info[0].times - CurrentOperation.reward_info[0].current_times;
        RewardLeft = RewardLeft > 0 ? RewardLeft : 0;
        ui.label_gift_left_times.text = string.Format("{0}/{1}", RewardLeft, CurrentOperation.reward_info[0].times);
        // For pay type 1 original_price is shown directly as a percentage; otherwise it is
        // original over now price, truncated, e.g. 500 over 300 gives 166%.
        if (CurrentOperation.reward_info[0].conditon_config.pay == 1)
        {
            ui.label_sale_price.text = string.Format("{0}%", CurrentOperation.reward_info[0].original_price);
        }
        else
        {
            ui.label_sale_price.text = string.Format("{0}%", (int)((float)CurrentOperation.reward_info[0].original_price /
                 (float)CurrentOperation.reward_info[0].now_price * 100f));
        }


        ui.label_timelimitedgiftdesc.text = TStateChatNotice.onNoticeChange(CurrentOperation.reward_info[0].conditon_config.content);
        ui.label_timelimitedgiftdesc2.text = TStateChatNotice.onNoticeChange(CurrentOperation.reward_info[0].conditon_config.content);
        ui.texture_timelimitedgiftbackground.mainTexture = ResManager.LoadTexture(CurrentOperation.reward_info[0].conditon_config.img);
        // Handlers are rebound on every refresh so the claim button acts on whichever operation is
        // current.
        GenericHelper.NGUIOnClickSound(ui.btn_close_gift.gameObject, new UIEventListener.VoidDelegate(OnBtnClose));
        GenericHelper.NGUIOnClickSound(ui.btn_charge_gift.gameObject, new UIEventListener.VoidDelegate(OnBtnGetTimeLimitedOptReward));
    }

    /// <summary>
    /// Maps a currency code to its display symbol; any other code, null included, yields an empty
    /// string.
    /// </summary>
    string GetMoneyType(string money)
    {
        string result = string.Empty;
        if (money == "CNY")
        {
            result = "￥";
        }
        if (money == "USD")
        {
            result = "US$";
        }
        if (money == "TWD")
        {
            result = "NT$";
        }
        return result;
    }

    /// <summary>
    /// Sorts products by ascending priority and scans all of them without stopping, so among
    /// several matches the one with the highest priority value wins, e.g. matches with priorities 1
    /// and 3 leave the priority 3 product. A match needs a number equal to the condition's gem
    /// value and the MONEY type; the en and tc languages also require USD or TWD.
    /// </summary>
    void getUserproduct()
    {
        List<UserProduct> productlist = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
        productlist.Sort((lhs, rhs)
            =>
        { return lhs.priority - rhs.priority; });
        foreach (UserProduct item in productlist)
        {
            if (Config.Get().Language == LanguageType.en)
            {
                if (item.currency == "USD" && item.number == CurrentOperation.reward_info[0].conditon_config.gem && item.type == ResourceType.MONEY)
                {
                    mRechargeInfo = item;
                }
            }
            else if (Config.Get().Language == LanguageType.tc)
            {
                if (item.currency == "TWD" && item.number == CurrentOperation.reward_info[0].conditon_config.gem && item.type == ResourceType.MONEY)
                {
                    mRechargeInfo = item;
                }
            }
            else
            {
                Debug.Log("item.number:" + item.number + "gem:" + CurrentOperation.reward_info[0].conditon_config.gem + "+item.type:" + item.type);
                if (item.number == CurrentOperation.reward_info[0].conditon_config.gem && item.type == ResourceType.MONEY)
                {
                    mRechargeInfo = item;
                }
            }

        }
    }

    /// <summary>
    /// Opens the mail widget and closes this one; it is the confirm action of the dialog shown
    /// after a gift purchase.
    /// </summary>
    void GotoMailPanel()
    {
        WidgetStateMail.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true);
        OnBtnClose(null);
    }

    /// <summary>
    /// Checks remaining claims, player level and VIP level in that order, showing a tip and
    /// stopping at the first failure; only then does it pay with gems or real money according to
    /// the pay type.
    /// </summary>
    void OnBtnGetTimeLimitedOptReward(GameObject go)
    {
        if (CurrentOperation.reward_info[0].current_times >= CurrentOperation.reward_info[0].times)
        {
            MessageBoxMgr.instance.PopTip("", MLString.Text00100);
            return;
        }
        if (GameRuntimeData.userinfo.level < CurrentOperation.reward_info[0].conditon_config.lv)
        {
            MessageBoxMgr.instance.PopTip("", MLString.LevelTooLowToGetGift);
            return;
        }
        if (GameRuntimeData.userinfo.vip < CurrentOperation.reward_info[0].conditon_config.vip)
        {
            MessageBoxMgr.instance.PopTip("", MLString.VipTooLowToGetGift);
            return;
        }
        // A gem shortfall is caught locally and offers the recharge widget instead of sending a
        // request.
        if (CurrentOperation.reward_info[0].conditon_config.pay == 2)
        {
            if (GameRuntimeData.userinfo.gem < CurrentOperation.reward_info[0].now_price)
            {
                MessageBoxMgr.instance.PopDialog(MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.qubuzuan, () =>
                {
                    WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_2d_root, true);
                });
                return;
            }
            GetOperRewardRequest request = new GetOperRewardRequest();
            request.id = CurrentOperation.id;
            request.reward_key = 0;
            WWWRequestHelper.SendRequest2<GetOperRewardRequest, GetOperRewardResponse>(WWWURL.getOperReward, request, (r) =>
            {
                if (r != null && r.status)
                {
                    MessageBoxMgr.instance.PopDialog("", MLString.TextBuyGiftResponse, MLString.Text_QuXiao, MLString.Text_QueDing, null, GotoMailPanel, null);
                    UodateMainPanel();
                }
            }, true, true, 100);
        }
        else if (CurrentOperation.reward_info[0].conditon_config.pay == 1)
        {
            // The product is looked up again right before buying, so the purchase matches the
            // current operation's gem condition.
            getUserproduct();
            Store.Buy(mRechargeInfo, (r) =>
            {
                MessageBoxMgr.instance.PopDialog("", MLString.TextBuyGiftResponse, MLString.Text_QuXiao, MLString.Text_QueDing, null, GotoMailPanel, null);
                UodateMainPanel();
            }, CurrentOperation.id);
        }
    }

    /// <summary>
    /// Rebuilds the star strip: it destroys the old items, waits for the end of the frame so those
    /// destroys have taken effect, clones the hidden template once per operation, then sets the
    /// last and next neighbours.
    /// </summary>
    IEnumerator UpdateStarPanel()
    {
        ui.widget_starinfirstrecharge.gameObject.SetActive(false);
        foreach (var g in Objlist)
        {
            GameObject.Destroy(g);
        }
        Objlist.Clear();


        yield return new WaitForEndOfFrame();

        int starindex = 0;
        if (WholeHuodongList.Count > 0)
        {
            foreach (var item in WholeHuodongList)
            {
                var gameobj = NGUITools.AddChild(ui.pgo_star_panel, ui.widget_starinfirstrecharge);

                TimeLimitedHuodongStarItem starItem = gameobj.AddComponent<TimeLimitedHuodongStarItem>();
                starItem.InitItem(item);
                gameobj.SetActive(true);
                // Items are spaced 50 apart around x 400, e.g. four operations land at 325, 375,
                // 425 and 475, and three at 350, 400 and 450.
                if (WholeHuodongList.Count % 2 == 0)
                {
                    gameobj.gameObject.transform.localPosition = new Vector3(50 * (starindex - WholeHuodongList.Count / 2) + 425,
                        135, 0);
                }
                else
                {
                    gameobj.gameObject.transform.localPosition = new Vector3(50 * (starindex - (WholeHuodongList.Count - 1) / 2) + 400,
                        135, 0);
                }
                starindex++;
                Objlist.Add(gameobj);
            }
        }

        // Neighbours wrap around the ends, e.g. with three operations index 0 gets next 1 and last
        // 2, and index 2 gets next 0 and last 1; an index of -1 hides the strip.
        int index = WholeHuodongList.FindIndex(mopt => mopt.id == CurrentOperation.id);

        if (WholeHuodongList.Count > 1)
        {
            if (index == 0)
            {
                nextoperation = WholeHuodongList[index + 1];
                lastoperation = WholeHuodongList[WholeHuodongList.Count - 1];
            }
            else if (index == WholeHuodongList.Count - 1)
            {
                nextoperation = WholeHuodongList[0];
                lastoperation = WholeHuodongList[index - 1];
            }
            else if (index == -1)
            {
                ui.pgo_star_panel.gameObject.SetActive(false);
            }
            else
            {
                nextoperation = WholeHuodongList[index + 1];
                lastoperation = WholeHuodongList[index - 1];
            }
        }

        if (WholeHuodongList.Count == 0)
        {
            ui.pgo_star_panel.gameObject.SetActive(false);
        }
        // UodateMainPanel shows the strip only for more than one operation, and a missing index
        // hides it, so last and next are set whenever they are read here.
        if (ui.pgo_star_panel.activeSelf)
        {
            ui.texture_lastitemtex.mainTexture = ResManager.LoadTexture(lastoperation.desc);
            ui.label_lastitemname.text = TStateChatNotice.onNoticeChange(lastoperation.title);
            ui.label_nextitemname.text = TStateChatNotice.onNoticeChange(nextoperation.title);
        }
        GenericHelper.NGUIOnClickSound(ui.btn_nextitem.gameObject, new UIEventListener.VoidDelegate(OnBtnNextItem));
        GenericHelper.NGUIOnClickSound(ui.btn_lastitem.gameObject, new UIEventListener.VoidDelegate(OnBtnLastItem));
    }

    /// <summary>
    /// Shows the main panel for the first top-up gift or the gift panel otherwise, fills it, then
    /// rebuilds the star strip; the last and next buttons and successful purchases all refresh
    /// through here.
    /// </summary>
    void UodateMainPanel()
    {
        ui.pgo_main_panel.gameObject.SetActive(CurrentOperation.id == (int)HuodongId.FirstTopupGift);
        ui.pgo_gift_panel.gameObject.SetActive(CurrentOperation.id != (int)HuodongId.FirstTopupGift);
        ui.pgo_star_panel.gameObject.SetActive(WholeHuodongList.Count > 1);

        if (CurrentOperation.id == (int)HuodongId.FirstTopupGift)
        {
            InitFirstRechargePanel();
        }
        else
        {
            InitRechargeOptPanel();
        }
        StartCoroutine(UpdateStarPanel());
    }

    /// <summary>
    /// Collects every operation whose type is 15 or 16.
    /// </summary>
    void GetTimeLimitedGiftOpt()
    {
        TimeLimitedHuoDongList = GameRuntimeData.userinfo.operations.FindAll(op => op.type == 15 || op.type == 16);
    }


    /// <summary>
    /// Appends to WholeHuodongList without clearing it; CreateUI calls it once.
    /// </summary>
    void GetWholeOptList()
    {
        GetTimeLimitedGiftOpt();
        WholeHuodongList.AddRange(TimeLimitedHuoDongList);
    }

    /// <summary>
    /// Moves to the neighbour chosen by the latest UpdateStarPanel and refreshes everything for it.
    /// </summary>
    void OnBtnLastItem(GameObject go)
    {
        CurrentOperation = lastoperation;
        UodateMainPanel();
    }

    void OnBtnNextItem(GameObject go)
    {
        CurrentOperation = nextoperation;
        UodateMainPanel();
    }



    /// <summary>
    /// Creates the UI root and its ui component. Flag value 1 opens the first top-up gift and loads
    /// its rewards; any other value opens the first time-limited operation. The rest wires the main
    /// panel: intro text, image, close targets, charge button text, reward icons, skill buttons for
    /// a card reward and the skill tooltip.
    /// </summary>
    void CreateUI()
    {
        CreateUIRoot("ui_new/ui_widget_first_recharge");


        ui = mUIRoot.GetComponent<ui_widget_first_recharge>();
        if (GameRuntimeData.GotoRechargeOrTimeLimietedGift == 1)
        {
            InitOperation();
            InitReward();
            CurrentOperation = opt;
        }
        else
        {
            GetWholeOptList();
            // The time-limited list needs at least one entry for this index to exist.
            CurrentOperation = WholeHuodongList[0];
        }
        UodateMainPanel();
        UISprite sprite_bg = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Sprite_FirstRecharge_bg", true);
        UISprite sprite_words = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "Sprite_FirstRecharge_words", true);
        UILabel label_intro = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_intro1", true);
        // In the time-limited branch opt is still the empty Operation from the field initializer,
        // so this text comes from that object.
        label_intro.text = TStateChatNoticeNew.onNoticeChange(opt.reward_desc);
        if (!string.IsNullOrEmpty(CurrentOperation.img))
        {
            string imagepath = string.Format("activity/{0}", CurrentOperation.img);
            ui.texture_show.enabled = true;
            ui.texture_show.mainTexture = ResManager.LoadTexture(imagepath);
        }

        GameObject btnBack = GenericHelper.FindChildByName(mUIRoot, "btn_back", true);
        GenericHelper.NGUIOnClickSound(btnBack, new UIEventListener.VoidDelegate(OnBtnClose));
        GameObject go_mask = GenericHelper.FindChildByName(mUIRoot, "Mask", true);
        if (go_mask != null)
        {
            GenericHelper.NGUIOnClickSound(go_mask, new UIEventListener.VoidDelegate(OnBtnClose));
        }

        GameObject btnCharge = GenericHelper.FindChildByName(mUIRoot, "btn_charge", true);
        GenericHelper.NGUIOnClickSound(btnCharge, new UIEventListener.VoidDelegate(OnBtnCharge));
        UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(btnCharge, "label_charge", true);
        // A first_pay_reward of 2 turns the button into a claim; any other value sends the player
        // to recharge.
        if (GameRuntimeData.userinfo.oper_status.first_pay_reward != 2)
        {
            label.text = MLString.Text00309;
        }
        else
        {
            label.text = MLString.Text00310;
        }

        GameObject go_proppanel = GenericHelper.FindChildByName(mUIRoot, "proppanel", true);
        UILabel label_heroname = GenericHelper.FindChildWidgetByName<UILabel>(go_proppanel, "label_heroname", true);
        if (rewardcard != null && rewardcard.id > 0)
        {
            label_heroname.text = rewardcard.name();
        }

        GameObject Rewardpanel2 = GenericHelper.FindChildByName(mUIRoot, "Rewardpanel2", true);
        Rewardpanel2.SetActive(false);

        GameObject Rewardpanel = GenericHelper.FindChildByName(mUIRoot, "Rewardpanel", true);
        Rewardpanel.SetActive(true);

        // The first pass sets up one icon per reward; the second covers all four slots, attaches
        // the press tip and hides slots past the reward count, e.g. three rewards hide icon_4.
        for (int i = 0; i < detaillist.Count; ++i)
        {
            GameObject go_icon = GenericHelper.FindChildByName(Rewardpanel, "icon_" + (i + 1), true);
            m_icon[i] = Icons.Get(go_icon);
            m_icon[i].EnableCollider();
            if (detaillist[i] != null)
            {
                m_icon[i].Init(detaillist[i]);
                if (detaillist[i].type == (int)RewardType.Card)
                {
                    // Card rewards get an extra frame effect on their icon.
                    GameObject fx = GenericHelper.FindChildByName(go_icon, "fx_skill_kuang2", true);
                    fx.SetActive(true);
                }
                m_icon[i].ShowObjectNum();
            }
            else
            {
                m_icon[i].Init(new RewardInfo());

            }

        }
        for (int i = 1; i <= 4; ++i)
        {
            GameObject go_icon = GenericHelper.FindChildByName(Rewardpanel, "icon_" + i, true);
            m_icon[i - 1] = Icons.Get(go_icon);
            m_icon[i - 1].EnableCollider();
            UIEventListener.Get(go_icon).onPress = Ontips;
            if (i > detaillist.Count)
            {
                go_icon.SetActive(false);
            }
        }

        GameObject book_left = GenericHelper.FindChildByName(mUIRoot, "btn_skill1", false);
        GameObject book_middle = GenericHelper.FindChildByName(mUIRoot, "btn_skill2", false);
        GameObject book_right = GenericHelper.FindChildByName(mUIRoot, "btn_skill3", false);
        GameObject book_rr = GenericHelper.FindChildByName(mUIRoot, "btn_skill4", false);
        // Skill buttons are live only with a card reward, whose config becomes currenthero for
        // GetSkill; otherwise all four are hidden.
        if (rewardcard != null && rewardcard.id > 0)
        {
            StartCoroutine(setHero());
            currenthero = GameInfoDatabase.FindCard(rewardcard.id);
            UIEventListener.Get(book_left).onPress = OnWakeUpSkill;
            UIEventListener.Get(book_middle).onPress = OnWakeUpSkill;
            UIEventListener.Get(book_right).onPress = OnWakeUpSkill;
            UIEventListener.Get(book_rr).onPress = OnWakeUpSkill;
        }
        else
        {
            book_left.SetActive(false);
            book_middle.SetActive(false);
            book_right.SetActive(false);
            book_rr.SetActive(false);
        }

        // The tooltip starts disabled and only its own close button disables it again, since
        // releasing a skill button leaves it open.
        GameObject tooltippanel = GenericHelper.FindChildByName(mUIRoot, "tooltippanel", true);
        m_skillToolTip = SkillToolTip.Attach(tooltippanel);
        m_skillToolTip.SetDisable();

        GameObject skill_btn_close = GenericHelper.FindChildByName(tooltippanel, "skill_btn_close", true);
        GenericHelper.NGUIOnClickSound(skill_btn_close, o =>
        {
            m_skillToolTip.SetDisable();
        });
    }

    /// <summary>
    /// Maps the button name to a skill slot and shows the tooltip on press; a release does nothing,
    /// and an unknown name passes a null dataInfo.
    /// </summary>
    void OnWakeUpSkill(GameObject go, bool ispress)
    {
        SkillDataInfo dataInfo = null;
        if (go.name.Equals("btn_skill1"))
        {
            dataInfo = GetSkill(1);
        }
        else if (go.name.Equals("btn_skill2"))
        {
            dataInfo = GetSkill(2);
        }
        else if (go.name.Equals("btn_skill3"))
        {
            dataInfo = GetSkill(3);
        }
        else if (go.name.Equals("btn_skill4"))
        {

            dataInfo = GetSkill(4);
        }
        if (ispress == true)
        {
            m_skillToolTip.SetEnable2(m_skillToolTip.transform, dataInfo, 1);
        }

    }

    /// <summary>
    /// Maps slots 1 to 4 to the hero's skill ids, falls back to slot 1 for any other index, and
    /// resolves the id through the skill config.
    /// </summary>
    SkillDataInfo GetSkill(int skillIndex)
    {
        int skillId = 0;
        if (skillIndex == 1)
        {
            skillId = currenthero.skill_id_1;
        }
        else if (skillIndex == 2)
        {
            skillId = currenthero.skill_id_2;
        }
        else if (skillIndex == 3)
        {
            skillId = currenthero.skill_id_3;
        }
        else if (skillIndex == 4)
        {
            skillId = currenthero.skill_id_4;
        }
        else
        {
            skillId = currenthero.skill_id_1;
        }

        return SkillConfigInfo.Share().GetSkillDataInfo(skillId);
    }

    /// <summary>
    /// In time-limited mode a timed operation's first reward becomes rewardcard; the model is then
    /// rebuilt, or hidden when no valid card remains.
    /// </summary>
    void UpdateTimelimitedCard()
    {
        if (GameRuntimeData.GotoRechargeOrTimeLimietedGift == 2 && CurrentOperation != null)
        {
            if (CurrentOperation.endTime > 0)
            {
                List<RandRewardDetail> rewardlist = RewardUtils.Convert(CurrentOperation.reward_info[0].reward);
                if (rewardlist != null && rewardlist.Count > 0)
                {
                    rewardcard = GameInfoDatabase.FindCard(rewardlist[0].object_id);
                }
            }
        }
        if (rewardcard != null && rewardcard.id > 0)
        {
            StartCoroutine(setHero());
        }
        else
        {
            HideModel();
        }
    }

    /// <summary>
    /// With IsFirst or IsLimit set it calls ShowGonggao with huodongNil; otherwise it refreshes the
    /// main stage and shows the hero. Without a main stage it does nothing.
    /// </summary>
    void ShowHeroOrGongGao()
    {
        if (StateMainStage.share != null)
        {
            if (IsFirst)
            {
                StateMainStage.share.ShowGonggao(HuodongUIType.huodongNil);
            }
            else if (IsLimit)
            {
                StateMainStage.share.ShowGonggao(HuodongUIType.huodongNil);
            }
            else
            {
                StateMainStage.share.UpdateUI();
                StateMainStage.share.ShowHero();
            }
        }
    }

    /// <summary>
    /// Stops the animation loop and other coroutines, removes the model, plays the hide animation
    /// on Main, destroys the widget, then restores the main stage according to the static flags.
    /// </summary>
    void OnBtnClose(GameObject go)
    {
        StopAllCoroutines();
        HideModel();
        UIAnimationEvent.ScaleHide(GenericHelper.FindChildByName(mUIRoot, "Main", true));
        DestroyMe();
        ShowHeroOrGongGao();
    }

    /// <summary>
    /// Same teardown as OnBtnClose, but it always refreshes the main stage and shows the hero,
    /// ignoring IsFirst and IsLimit; it is the close callback of the reward popup.
    /// </summary>
    void Close()
    {
        StopAllCoroutines();
        HideModel();
        UIAnimationEvent.ScaleHide(GenericHelper.FindChildByName(mUIRoot, "Main", true));
        DestroyMe();
        StateMainStage.share.UpdateUI();
        StateMainStage.share.ShowHero();
    }

    /// <summary>
    /// Until first_pay_reward reaches 2 the popup gives way to the recharge widget, which shows the
    /// hero again when destroyed; at 2 it claims the reward instead.
    /// </summary>
    void OnBtnCharge(GameObject go)   //充值
    {
        StopAllCoroutines();
        if (GameRuntimeData.userinfo.oper_status.first_pay_reward != 2)
        {
            DestroyMe();
            WidgetStateRecharge.Create(StateMainStage.share, StateMainStage.share.uiroot, true, null, n => { StateMainStage.share.ShowHero(); });
        }
        else
        {
            GetReward();
        }
    }

    /// <summary>
    /// Waits 0.1 seconds, replaces any previous model, then polls each frame until the asset
    /// bundles are loaded before building the new one; IsModelLoad then lets OnUpdate start the
    /// animation loop.
    /// </summary>
    IEnumerator setHero()
    {
        // config is captured before the wait, while the model name is read from rewardcard after
        // it.
        Card config = rewardcard;
        pivot = GenericHelper.FindChildByName(mUIRoot, "pivot3d", true);

        yield return new WaitForSeconds(0.1f);
        string modelStr = rewardcard.model;
        if (null != model)
        {
            Destroy(model);
        }

        AssetBundleManager.Get().Load(modelStr);
        while (!AssetBundleManager.Get().IsAllLoad())
        {
            yield return new WaitForEndOfFrame();
        }
        model = setConstellationModel(config, modelStr);
        if (model != null)
            m_animation = model.gameObject.GetComponent<Animation>();
        IsModelLoad = true;
    }
    /// <summary>
    /// Returns null without a card or pivot; otherwise spawns the model turned 180 degrees on Y at
    /// the pivot, parents it, and sets its layer, name and collider.
    /// </summary>
    private GameObject setConstellationModel(Card config, string modelStr)
    {
        if (config == null || pivot == null)
        {
            return null;
        }
        model = BasePlayer.CreateAnimatedModel(modelStr, pivot.transform.position, new Vector3(0, 180, 0));

        if (model == null)
        {
            return null;
        }

        // Assigning transform.parent keeps the world transform, so the scale is read beforehand
        // and reapplied as a uniform local scale, with the position reset to the pivot's origin.
        float scale = model.transform.localScale.x;
        model.transform.parent = pivot.transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localScale = new Vector3(scale, scale, scale);
        GenericHelper.SetLayer(model, "ngui");
        model.name = "player_model";

        // The box is 1 by 2 by 1 with its centre 1 unit up, so it spans from the model's origin to
        // 2 units above it.
        BoxCollider b = model.AddComponent<BoxCollider>();
        b.size = new Vector3(1, 2, 1);
        b.center = new Vector3(0, 1, 0);

        GameObject run_smoke = GenericHelper.FindChildByName(model, "run_smoke");
        if (run_smoke != null)
        {
            run_smoke.SetActive(false);
        }

        GameObject Bip = GenericHelper.FindChildByName(model, "Bip01");
        if (Bip != null)
        {
            Bip.SetActive(false);
            Bip.SetActive(true);
        }
        return model;
    }

    /// <summary>
    /// Plays idle, attack, skill_1, skill_2, skill_3 and run in turn, each followed by 5 seconds of
    /// idle, so one cycle lasts the clip lengths plus 30 seconds. With no model the flag is set
    /// back at once.
    /// </summary>
    IEnumerator PlayModelDefaultAnimation()
    {
        IsFinishAni = false;
        Animation animation = model != null ? model.GetComponent<Animation>() : null;
        if (model != null)
        {
            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(ClipLength(animation, "idle"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);

            if (animation != null)
            {
                animation.CrossFade("attack");
            }
            yield return new WaitForSeconds(ClipLength(animation, "attack"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);

            if (animation != null)
            {
                animation.CrossFade("skill_1");
            }
            yield return new WaitForSeconds(ClipLength(animation, "skill_1"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);

            if (animation != null)
            {
                animation.CrossFade("skill_2");
            }
            yield return new WaitForSeconds(ClipLength(animation, "skill_2"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);

            if (animation != null)
            {
                animation.CrossFade("skill_3");
            }
            yield return new WaitForSeconds(ClipLength(animation, "skill_3"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);

            if (animation != null)
            {
                animation.CrossFade("run");
            }
            yield return new WaitForSeconds(ClipLength(animation, "run"));

            if (animation != null)
            {
                animation.CrossFade("idle");
            }
            yield return new WaitForSeconds(5);
        }
        IsFinishAni = true;
    }

    /// <summary>
    /// Length of the named clip, or 0 without an Animation, so the clip waits collapse to nothing
    /// when the model has no animation component.
    /// </summary>
    private float ClipLength(Animation animation, string clip)
    {
        return animation != null ? animation[clip].length : 0f;
    }

    void HideModel()
    {
        if (null != model)
        {
            Destroy(model);
        }
    }

    /// <summary>
    /// Creates the shared tip on first use and reuses it afterwards; a null reward leaves the tip
    /// as it is.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null)
        {
            return;
        }

        if (mTip == null)
        {
            mTip = CommonTip.Create();
        }

        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }

    /// <summary>
    /// Only hides the tip; OnLeave destroys it.
    /// </summary>
    public void HideTip()
    {
        if (mTip != null)
        {
            mTip.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Names icon_1 to icon_4 read detaillist and icon1 to icon4 read TimeLimitedRewardlist; the
    /// chosen reward is shown while pressed and the tip is hidden on release.
    /// </summary>
    private void Ontips(GameObject go, bool ispressed)
    {
        if (go.name.Equals("icon_1"))
        {
            mdetail = detaillist[0];
        }
        else if (go.name.Equals("icon_2"))
        {
            mdetail = detaillist[1];
        }
        else if (go.name.Equals("icon_3"))
        {
            mdetail = detaillist[2];
        }
        else if (go.name.Equals("icon_4"))
        {
            mdetail = detaillist[3];
        }
        else if (go.name.Equals("icon1"))
        {
            mdetail = TimeLimitedRewardlist[0];
        }
        else if (go.name.Equals("icon2"))
        {
            mdetail = TimeLimitedRewardlist[1];
        }
        else if (go.name.Equals("icon3"))
        {
            mdetail = TimeLimitedRewardlist[2];
        }
        else if (go.name.Equals("icon4"))
        {
            mdetail = TimeLimitedRewardlist[3];
        }
        RewardInfo reward = new RewardInfo(mdetail);
        if (ispressed)
        {
            ShowTip(reward);
        }
        else
        {
            HideTip();
        }
    }
}
