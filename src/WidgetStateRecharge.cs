/*
 * Runs a recharge and VIP panel with two pages: a list of purchasable products, and a per-level
 * view of VIP privileges with daily and special gift entries. Create checks the recharge config
 * flag and spawns the widget. OnEnter reads the passed data to choose the starting page, and
 * CreateUI caches the widgets, wires the buttons and shows that page. The UpdateRecharge coroutine
 * rebuilds the product list. SetVIPInfo rebuilds the privilege rows, progress slider and gift
 * buttons for the level held in mVIPIndex. Gift claims and purchases send a request and, on
 * success, show the reward and then call SetVIPInfo through the static share field to refresh.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class WidgetStateRecharge : WidgetState
{
    /// <summary>
    /// Set by Create and cleared in OnLeave. The reward-popup callbacks in OnBtnGet and OnBtnBuy
    /// reach the open panel through this field.
    /// </summary>
    public static WidgetStateRecharge share;

    /// <summary>
    /// Holds the RechargeItem components built by UpdateRecharge. Each rebuild destroys their
    /// objects and clears the list first.
    /// </summary>
    List<RechargeItem> rechargeItemList = new List<RechargeItem>();
    Dictionary<int, GameObject> mVIPPrivilegeItemDic = new Dictionary<int, GameObject>();
    /// <summary>
    /// Holds the privilege rows cloned by SetVIPInfo. Every call destroys and refills them, so only
    /// the rows for the level being browsed exist.
    /// </summary>
    List<GameObject> mVIPInfo_ItemList = new List<GameObject>();
    /// <summary>
    /// Four fixed reward slots named Item_0 to Item_3 in the reward popup. ShowReward fills the
    /// slots that have a detail, and Ontips maps a slot's name back to its index in detail.
    /// </summary>
    GameObject[] mRewardItem = new GameObject[4];
    GameObject mVIPInfo_GridObj;
    GameObject mVIPInfo_ItemPrefab;
    GameObject mRecharge_TableObj;
    GameObject mRecharge_ItemPrefab;
    UIScrollView mRechargeScrollView;
    GameObject mBtnLeftArrow;
    GameObject mBtnRightArrow;
    GameObject mRecharge_VipReward;
    UILabel mVipRewardTitle;
    GameObject mRewardTable;
    GameObject mRewardScrollView;

    private GameObject pgo_recharge;
    private GameObject pgo_vip;
    /// <summary>
    /// Reward details of the gift last opened by ShowReward. Ontips indexes into it by slot
    /// position.
    /// </summary>
    private List<Card2pb.RandRewardDetail> detail = new List<Card2pb.RandRewardDetail>();
    /// <summary>
    /// The detail last picked by Ontips. It keeps its old value when a pressed object's name
    /// matches no slot.
    /// </summary>
    private Card2pb.RandRewardDetail mdetail;

    GameObject btnTab;
    GameObject btnTab2;
    ui_widget_recharge ui;

    GameObject mVIPMaxTextObj;
    GameObject mVIPStateTextObj;
    GameObject vipSliderObj;
    UISlider mVIPSlider;
    UISlider mVIPInfoSlider;

    UILabel mLabelTitle;
    UILabel mLabelBtnTab;
    UILabel mLabelVipTitle;
    UILabel mLabelVipCurrent;
    UILabel mLabelTipLeft;
    UILabel mLabelTipRight;
    UILabel mLabelVIPLv;
    UILabel mLabelVIPLv1;
    UILabel mLabelVIPProgress;
    UIGrid mVIPInfo_Grid;
    UITable mRecharge_Table;
    UICenterOnChild mVIPInfo_ScrollViewCenter;
    UIScrollView mVIPInfo_ScrollView;
    DynamicSlider mDynamicSlider;
    DynamicSlider mDynamicInfoSlider;

    /// <summary>
    /// Guards OnUpdate so that its body runs only on the first frame.
    /// </summary>
    bool mFirstUpdate = false;
    /// <summary>
    /// mMinVIPLv and mMaxVIPLv bound arrow browsing. The browsed level is clamped into the range
    /// from 0 to GameInfoDatabase.MaxVIPLv.
    /// </summary>
    int mMinVIPLv = 0;
    int mMaxVIPLv = GameInfoDatabase.MaxVIPLv;
    /// <summary>
    /// True selects the recharge page in CreateUI. OnEnter sets it to false when the data is a
    /// nonzero int.
    /// </summary>
    bool mToggleRecharge = true;
    /// <summary>
    /// The VIP level shown on the VIP page, and -1 until that page is first opened.
    /// UpdateVIPHeadInfo and SetVIPInfo use it as a lower bound for the target level, so while it
    /// is -1 the target is the next level above the player's current one.
    /// </summary>
    int mVIPIndex = -1;

    public static WidgetStateRecharge Create(
       SceneState state_parent, GameObject ui_parent,
       bool mask_exsit = false,
       object data = null,
       System.Action<int> action_destroy_me = null,
       bool isBackKey = false)
    {
        // When recharge is disabled in the config, a tip pops up and null is returned instead of a
        // widget, so callers must handle null.
        if (!Config.Get().Recharge)
        {
            MessageBoxMgr.instance.PopTip(string.Empty, MLString.Text_CZGNZWKF, null, null, null);  //充值功能暂未开放敬请期待！
            return null;
        }
        share = WidgetState.CreateWidget<WidgetStateRecharge>(
            state_parent, ui_parent, data, action_destroy_me);
        // With isBackKey set, the back key is routed to OnBackKey, which closes the panel or the
        // help popup above it.
        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }
        return share;
    }

    private void Update()
    {
        // Forwards every frame to OnUpdate, where only the first call does anything.
        OnUpdate();
    }

    public override void OnEnter()
    {
        if (m_data != null)
        {
            // Casts the data to int, so non-null data must be a boxed int or the cast throws. Any
            // nonzero value opens the VIP page first.
            var toggle = (int)m_data;
            if (toggle != 0)
            {
                mToggleRecharge = false;
            }
        }
        this.CreateUI();
    }

    public override void OnLeave()
    {
        base.OnLeave();
        // Destroys the item tip created lazily by ShowTip, then clears share so that later lookups
        // through it see no open panel.
        if (null != mTip)
        {
            GameObject.Destroy(mTip.gameObject);
            mTip = null;
        }
        share = null;
        ResManager.ClearUp();
    }

    public override void OnUpdate()
    {
        // Runs once, after CreateUI has already shown a page. OnBtnTab(null) matches neither tab
        // button when both were found, so the page chosen in CreateUI stays as it is.
        if (!mFirstUpdate)
        {
            mFirstUpdate = true;
            mToggleRecharge = !mToggleRecharge;
            OnBtnTab(null);
        }
    }

    void CreateUI()
    {
        // Loads the prefab into mUIRoot. Every cached widget below is searched under it, so this
        // must come first.
        CreateUIRoot("ui_new/ui_widget_recharge");
        ui = mUIRoot.GetComponent<ui_widget_recharge>();

        var btnClose = GenericHelper.FindChildByName(mUIRoot, "Btn_Close");
        GenericHelper.NGUIOnClickSound(btnClose, OnBtnClose);
        //set pgo
        pgo_recharge = GenericHelper.FindChildByName(mUIRoot, "pgo_recharge");
        pgo_vip = GenericHelper.FindChildByName(mUIRoot, "pgo_vip");
        //set rechargetab
        btnTab = GenericHelper.FindChildByName(mUIRoot, "Btn_Tab");
        // Both tabs share OnBtnTab, which tells them apart by comparing the clicked object with
        // btnTab and btnTab2.
        GenericHelper.NGUIOnClickSound(btnTab, OnBtnTab);
        //set vipinfotab
        btnTab2 = GenericHelper.FindChildByName(mUIRoot, "Btn_Tab2");
        GenericHelper.NGUIOnClickSound(btnTab2, OnBtnTab);
        mLabelBtnTab = GenericHelper.FindChildWidgetByName<UILabel>(btnTab, "label_vip_privilege");
        //set help
        var btn_tokutei = GenericHelper.FindChildByName(mUIRoot, "btn_tokutei");  // 商取法
        GenericHelper.NGUIOnClickSound(btn_tokutei, OnHelpDealings);
        var btn_help = GenericHelper.FindChildByName(mUIRoot, "btn_help");  // 充值帮助
        GenericHelper.NGUIOnClickSound(btn_help, OnHelpVip);

        mVIPMaxTextObj = GenericHelper.FindChildByName(mUIRoot, "mltext_vipmax");
        mVIPStateTextObj = GenericHelper.FindChildByName(mUIRoot, "VIPStateTextObj");
        mLabelVipTitle = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "Label_VIP_Title", false);
        mLabelVipCurrent = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_vip_current");
        if (null != mLabelVipCurrent)
            mLabelVipCurrent.text = string.Format(
                MLString.Text_VIP0TeQuan, GameRuntimeData.userinfo.vip);
        // Two objects are named VIPExpSlider, one under pgo_recharge and one under pgo_vip. The
        // search root decides which one each field gets.
        vipSliderObj = GenericHelper.FindChildByName(pgo_recharge, "VIPExpSlider");
        mVIPSlider = vipSliderObj.GetComponent<UISlider>();
        mLabelVIPLv = GenericHelper.FindChildWidgetByName<UILabel>(pgo_vip, "VIPLevel");
        mLabelVIPProgress = GenericHelper.FindChildWidgetByName<UILabel>(vipSliderObj, "VIPProgress");
        mLabelVIPLv1 = GenericHelper.FindChildWidgetByName<UILabel>(pgo_vip, "VIPLevel1");
        var vipInfoSliderObj = GenericHelper.FindChildByName(pgo_vip, "VIPExpSlider");
        mVIPInfoSlider = vipInfoSliderObj.GetComponent<UISlider>();

        mRecharge_TableObj = GenericHelper.FindChildByName(mUIRoot, "Table_Recharge");
        mRecharge_Table = mRecharge_TableObj.GetComponent<UITable>();
        GameObject tmpScrollRecharge = GenericHelper.FindChildByName(mUIRoot, "ScrollView_Recharge");
        if( tmpScrollRecharge !=null )
        {
            mRechargeScrollView = tmpScrollRecharge.GetComponent<UIScrollView>();
        }
        mRecharge_ItemPrefab = GenericHelper.FindChildByName(mRecharge_TableObj, "Item");
        // The product template is kept inactive so that clones start hidden. UpdateRecharge
        // activates them only after the whole list is built.
        mRecharge_ItemPrefab.SetActive(false);

        GameObject mVIPInfoObj = GenericHelper.FindChildByName(mUIRoot, "VIPInfoObj");
        GameObject mVIPInfo_ScrollViewObj = GenericHelper.FindChildByName(mVIPInfoObj, "ScrollView_VIPInfo");
        mVIPInfo_ScrollView = mVIPInfo_ScrollViewObj.GetComponent<UIScrollView>();
        mVIPInfo_GridObj = GenericHelper.FindChildByName(mVIPInfo_ScrollViewObj, "Grid_VIPInfo", false);
        // This template is not deactivated here. SetVIPInfo activates each clone explicitly.
        mVIPInfo_ItemPrefab = GenericHelper.FindChildByName(mVIPInfo_GridObj, "Item");

        mBtnLeftArrow = GenericHelper.FindChildByName(pgo_vip, "Btn_LeftArrow");
        GenericHelper.NGUIOnClickSound(mBtnLeftArrow, OnBtnLeftArrow);
        mLabelTipLeft = GenericHelper.FindChildWidgetByName<UILabel>(mBtnLeftArrow, "Tip_Left");

        mBtnRightArrow = GenericHelper.FindChildByName(pgo_vip, "Btn_RightArrow");
        GenericHelper.NGUIOnClickSound(mBtnRightArrow, OnBtnRightArrow);
        mLabelTipRight = GenericHelper.FindChildWidgetByName<UILabel>(mBtnRightArrow, "Tip_Right");

        mRecharge_VipReward = GenericHelper.FindChildByName(mVIPInfoObj, "VIPRewardObj");
        mVipRewardTitle = ui.label_viptitle;
        // Clicking the mask behind the reward popup closes the popup.
        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, OnBtnShowRewardClose);
        // The loop bound of 4 matches the size of mRewardItem. Every slot starts hidden until
        // ShowReward fills it.
        for (int ii = 0; ii < 4; ++ii)
        {
            mRewardItem[ii] = GenericHelper.FindChildByName(mRecharge_VipReward, "Item_" + ii);
            mRewardItem[ii].SetActive(false);
        }

        // Runs while mVIPIndex is still -1, so the header targets the level just above the
        // player's current VIP.
        this.UpdateVIPHeadInfo();
        // Started by name, so the string must match the coroutine's method name. The list fills in
        // over later frames because of its waits.
        StartCoroutine("UpdateRecharge");
       
        UISprite tabBackground1 = GenericHelper.FindChildWidgetByName<UISprite>(btnTab, "Background");
        UISprite tabBackground2 = GenericHelper.FindChildWidgetByName<UISprite>(btnTab2, "Background");
        // Opens the VIP page directly. The browsed level starts at the player's VIP, clamped to at
        // least mMinVIPLv: VIP 3 gives index 3, and a negative VIP gives 0.
        if (!mToggleRecharge)
        {
            ui.label_title.text = MLString.Text00032;
            mVIPIndex = Mathf.Max(mMinVIPLv, GameRuntimeData.userinfo.vip);
            mLabelVIPLv.text = mVIPIndex.ToString();
            SetVIPInfo(mVIPIndex);
            // The two tab backgrounds get opposite sprite names. The recharge branch below uses
            // the reverse pair.
            tabBackground1.spriteName = "new_all_ann2";
            tabBackground2.spriteName = "new_all_ann1";

            pgo_recharge.SetActive(false);
            pgo_vip.SetActive(true);
        }
        else
        {
            ui.label_title.text = MLString.Text00320;
            tabBackground1.spriteName = "new_all_ann1";
            tabBackground2.spriteName = "new_all_ann2";
            pgo_recharge.SetActive(true);
            pgo_vip.SetActive(false);
        }

        // These elements are hidden on both pages: the second tab, VIPInfoObj (which holds the
        // privilege scroll view and the reward popup), the recharge slider and the header labels.
        btnTab2.SetActive(false);
        mVIPInfoObj.SetActive(false);
        vipSliderObj.SetActive(false);
        mVIPMaxTextObj.SetActive(false);
        mLabelVipTitle.gameObject.SetActive(false);
        mLabelVipCurrent.gameObject.SetActive(false);
        mVIPSlider.gameObject.SetActive(false);
        ui.label_free_dia_title.gameObject.SetActive(false);
        ui.label_diamond_charged.gameObject.SetActive(false);
    
    }
    /// <summary>
    /// True while the help popup opened by OnHelpDealings is up. OnBackKey then forwards the key to
    /// that popup instead of closing this panel.
    /// </summary>
    public bool isPopUP=false;
    void OnBtnClose(GameObject go)
    {
        // After the panel is destroyed, the main stage is asked to show its hero again if it
        // exists.
        DestroyMe();
        if( StateMainStage.share != null )
        {
            StateMainStage.share.ShowHero();
        }
    }
    public void OnHelpDealings(GameObject go)
    {
        string txt = string.Empty;
        // Passes along the text of the first UILabel under the clicked button, inactive ones
        // included. An empty string is passed when the button has none.
        var labels = go.GetComponentsInChildren<UILabel>(true);
        if(labels != null && labels.Length>0)
        {
            txt = labels[0].text;
        }
        isPopUP =true;
        // Opens the help prefab with that text. The close callback clears isPopUP, so the back key
        // closes this panel again.
        WidgetStateHelp.CreateByPrefab(this, "help_law",obj => {

            isPopUP = false;
        }, txt);
    }
    void OnHelpVip(GameObject go)
    {

    }
    /// <summary>
    /// Switches pages by comparing the clicked object to each tab. Any other object, null included,
    /// changes nothing.
    /// </summary>
    void OnBtnTab(GameObject go)
    {
        UISprite tabBackground1 = GenericHelper.FindChildWidgetByName<UISprite>(btnTab, "Background");
        UISprite tabBackground2 = GenericHelper.FindChildWidgetByName<UISprite>(btnTab2, "Background", true);
        if (go == btnTab)
        {
            ui.label_title.text = MLString.Text00320;
            tabBackground1.spriteName = "new_all_ann1";
            tabBackground2.spriteName = "new_all_ann2";

            pgo_recharge.SetActive(true);
            pgo_vip.SetActive(false);
        }
        else if (go == btnTab2)
        {
            ui.label_title.text = MLString.Text00032;
            // Each switch to the VIP tab resets the browsed level to the player's own VIP, so the
            // position reached with the arrows is lost.
            mVIPIndex = Mathf.Max(mMinVIPLv, GameRuntimeData.userinfo.vip);
            mLabelVIPLv.text = mVIPIndex.ToString();
            SetVIPInfo(mVIPIndex);
            tabBackground1.spriteName = "new_all_ann2";
            tabBackground2.spriteName = "new_all_ann1";

            pgo_recharge.SetActive(false);
            pgo_vip.SetActive(true);
        }

    }
    /// <summary>
    /// optsp and optday are set by SetVIPInfo from operations 35 and 63. ShowReward compares its
    /// argument with optday to choose which cached entry to show.
    /// </summary>
    private Card2pb.Operation optsp;
    private Card2pb.Operation optday;
    /// <summary>
    /// Checks without any UI whether the player's current VIP level has a gift to act on. It builds
    /// the entry lists of operation 63 (daily) and operation 35 (special), skipping null entries,
    /// and takes the entry at the player's level. It returns true when the daily entry is
    /// Receivable, or when the special entry has a positive original price and a status other than
    /// 0 or 2. A negative VIP is clamped to 0 for indexing, but then differs from cur_vip, so a
    /// negative VIP can never make the daily gift count.
    /// </summary>
    public static bool hasVIPGift()
    {
        var cur_vip = GameRuntimeData.userinfo.vip;
        int vipLv = Mathf.Max(0, GameRuntimeData.userinfo.vip);
        {  //daygift
            Card2pb.Operation opt = WidgetStateHuodong.FindOperationById(63);
            if (opt != null)
            {
                List<HuodongItem.RewardData> dayitems = new List<HuodongItem.RewardData>();
                for (int i = 0; i < opt.reward_info.Count; ++i)
                {
                    if (opt.reward_info[i] == null)
                    {
                        continue;
                    }
                    HuodongItem.RewardData huodongData = new HuodongItem.RewardData(i, opt.id,
                        opt.reward_info[i]);
                    dayitems.Add(huodongData);
                }
                // Example: at VIP 2 with no null entries, this takes the third entry, whose idx is
                // 2.
                var digData = dayitems[vipLv];
                if (digData.receive == HuodongItem.ReceiveStatus.Receivable && cur_vip == vipLv) //show
                    return true;
            }
            Card2pb.Operation opt2 = WidgetStateHuodong.FindOperationById(35);
            if (opt2 != null)
            {
                List<HuodongItem.RewardData> spitems = new List<HuodongItem.RewardData>();

                for (int i = 0; i < opt2.reward_info.Count; ++i)
                {
                    if (opt2.reward_info[i] == null)
                    {
                        continue;
                    }
                    HuodongItem.RewardData huodongData = new HuodongItem.RewardData(i, opt2.id,
                        opt2.reward_info[i]);
                    spitems.Add(huodongData);
                }

                var data = spitems[vipLv];
                Card2pb.RewardInfo info = data.info;
                if (info != null && info.original_price > 0)
                {
                    if (info.status == 0)
                    {
                    }
                    else if (info.status == 2)
                    {
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    private HuodongItem.RewardData m_curSpReward;
    private HuodongItem.RewardData m_curDayReward;
    /// <summary>
    /// Titles the popup as the daily gift and shows the rewards of the daily entry cached by
    /// SetVIPInfo.
    /// </summary>
    void OnDayVipGift(GameObject go)
    {
        mVipRewardTitle.text = MLString.vipinfo_daygift_title;
        this.ShowReward(optday);
    }
    void OnBtnGet(GameObject go)
    {
        // Acts only on a Receivable daily entry. SetVIPInfo also disables the button's collider in
        // every other state.
        if (m_curDayReward.receive != HuodongItem.ReceiveStatus.Receivable)
        {
            return;
        }
        var request = new Card2pb.GetOperRewardRequest();
        // The request names the operation by its id and the entry by its position idx in
        // reward_info.
        request.id = m_curDayReward.huodongId;
        request.reward_key = m_curDayReward.idx;
        WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(
            WWWURL.getOperReward, request,
            (response) =>
            {
                if (response.status)
                {
                    // On success, records the new cards, shows them in a reward popup, and on
                    // close refreshes the VIP page through share at the level browsed at that
                    // time.
                    RewardShow.NoteOwnRewardCard(response.reward);
                    RewardShow reward_show = RewardShow.Create(share.uiroot);
                    reward_show.Init(response.reward, () =>
                    {
                        share.SetVIPInfo(mVIPIndex);
                    });
                }
            }, true, true, 100f);
    }
    void OnSpVipGift(GameObject go)
    {
        mVipRewardTitle.text = MLString.vipinfo_spgift_title;
        this.ShowReward(optsp);
    }

    /// <summary>
    /// Works only after SetVIPInfo has cached optday and the entries. Any operation other than
    /// optday is treated as the special gift. It fills at most four slots: six details show only
    /// the first four, and two details leave slots 2 and 3 hidden.
    /// </summary>
    void ShowReward(Card2pb.Operation opt)
    {
        if (opt == null) return;
        var cur = (opt == optday) ? m_curDayReward : m_curSpReward;
        if (cur.info == null) return;
        mRecharge_VipReward.SetActive(true);
        // This uses the same entry that SetVIPInfo picked for the gift being claimed.
        detail = RewardUtils.Convert(cur.info.reward);
        for (int ii = 0; ii < 4; ++ii)
        {
            mRewardItem[ii].SetActive(false);
            if (ii >= detail.Count) continue;
            // The handler is assigned, not added, so reopening the popup never stacks extra
            // handlers on a slot.
            UIEventListener.Get(mRewardItem[ii]).onPress = Ontips;
            InitVipReward(mRewardItem[ii], detail[ii]);
            mRewardItem[ii].SetActive(true);
        }

    }
    void OnBtnShowRewardClose(GameObject go)
    {
        mRecharge_VipReward.SetActive(false);
    }
    /// <summary>
    /// Expects a child named icon under the slot, and fills that icon from the detail along with
    /// the item count.
    /// </summary>
    void InitVipReward(GameObject go, Card2pb.RandRewardDetail detail)
    {
        var iconObj = GenericHelper.FindChildByName(go, "icon");
        Icons icon = Icons.Get(iconObj);
        icon.Init(detail);
        icon.ShowObjectNum();
    }

    void OnBtnBuy(GameObject go)
    {
        // Checks run in order: the entry must be Receivable; then, for a priced entry, the
        // player's VIP must be at least info.times and their gems at least now_price. Example: at
        // VIP 2 with times 3, the warning box shows and nothing is sent. Entries with an original
        // price of 0 skip both checks.
        if (m_curSpReward.receive != HuodongItem.ReceiveStatus.Receivable)
        {
            return;
        }
        if (m_curSpReward.info.original_price > 0)
        {
            if (GameRuntimeData.userinfo.vip < m_curSpReward.info.times)
            {
                var data = new WarningBoxData();
                data.body = MLString.TextVIPTooLow;
                TStateWarningBox.Create(data);
                return;
            }
            else if (GameRuntimeData.userinfo.gem < m_curSpReward.info.now_price)
            {
                // When gems are short, a dialog offers to switch to the recharge page through
                // GotoRecharge.
                MessageBoxMgr.instance.PopDialog(string.Empty,
                    MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan,
                    null, GotoRecharge, null);

                return;

            }
        }
        var request = new Card2pb.GetOperRewardRequest();
        request.id = m_curSpReward.huodongId;
        request.reward_key = m_curSpReward.idx;
        WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(
            WWWURL.getOperReward, request,
            (response) =>
            {
                if (response.status)
                {
                    RewardShow.NoteOwnRewardCard(response.reward);
                    RewardShow reward_show = RewardShow.Create(share.uiroot);
                    reward_show.Init(response.reward, () =>
                    {
                        // On success, refreshes the VIP page the same way OnBtnGet does, which
                        // updates the bought state and count.
                        share.SetVIPInfo(mVIPIndex);
                    });
                }
            }, true, true, 100f);
    }
    void GotoRecharge()
    {
        OnBtnTab(btnTab);
    }

    /// <summary>
    /// A negative prenum means there is no previous level, so only the current value is shown, as
    /// in "desc 5". Equal values show "desc 3---3". Different values show "desc 3---5", with 5
    /// wrapped in an NGUI green color tag and the new marker turned on.
    /// </summary>
    void InitVipInfoItem(GameObject itemobj, string desc, int prenum, int curnum)
    {
        GameObject NewIcon = GenericHelper.FindChildByName(itemobj, "new", true);
        UILabel mLabelVipInfo = GenericHelper.FindChildWidgetByName<UILabel>(itemobj, "desc", true);
        mLabelVipInfo.text = desc;
        NewIcon.SetActive(false);
        if (prenum < 0)
        {
            mLabelVipInfo.text = string.Format("{0} {1}", desc, curnum.ToString());
        }
        else
        {
            if (curnum == prenum)
            {
                mLabelVipInfo.text = string.Format("{0} {1}---{2}", desc, prenum, curnum);
            }
            else
            {
                NewIcon.SetActive(true);
                mLabelVipInfo.text = string.Format("{0} {1}---[00ff00]{2}[-]", desc, prenum, curnum);
            }
        }
    }
    /// <summary>
    /// Reads prices from m_curSpReward.info, so it must run after SetVIPInfo has set that entry.
    /// Each price label must have a child named Label, which gets the old or new price caption.
    /// </summary>
    void UpdateSpPrice(GameObject pricesale)
    {
        UILabel origin_priceLabel = GenericHelper.FindChildWidgetByName<UILabel>(pricesale, "origin_price");
        UILabel sale_priceLabel = GenericHelper.FindChildWidgetByName<UILabel>(pricesale, "sale_price");
        origin_priceLabel.text = m_curSpReward.info.original_price.ToString();
        sale_priceLabel.text = m_curSpReward.info.now_price.ToString();
        UILabel origin_label = origin_priceLabel.transform.Find("Label").GetComponent<UILabel>();
        origin_label.text = MLString.oldprice;
        UILabel sale_label = sale_priceLabel.transform.Find("Label").GetComponent<UILabel>();
        sale_label.text = MLString.nowprice;
    }

    void ResetArrowInfo(int index)
    {
        // Hides the left arrow at the lowest level and the right arrow at or above the top level.
        // Both are shown again only when a later index lies strictly between them.
        if (index < mMinVIPLv + 1)
        {
            mBtnLeftArrow.SetActive(false);
        }
        else if (index >= mMaxVIPLv)
        {
            mBtnRightArrow.SetActive(false);
        }
        else
        {
            mBtnLeftArrow.SetActive(true);
            mBtnRightArrow.SetActive(true);
        }

        if (index == 1)
        {
            mLabelTipLeft.text = index.ToString();
        }
        // The tips show the neighbouring levels, so index 4 gives 3 and 5.
        mLabelTipLeft.text = (index - 1).ToString();
        mLabelTipRight.text = (index + 1).ToString();
    }

    void OnBtnLeftArrow(GameObject go)
    {
        // Moves down one level, never below mMinVIPLv. The page and then the header are both
        // refreshed, since the header's target level depends on mVIPIndex.
        mVIPIndex = Mathf.Max(mMinVIPLv, mVIPIndex - 1);
        SetVIPInfo(mVIPIndex);
        UpdateVIPHeadInfo();
    }
    void OnBtnRightArrow(GameObject go)
    {
        // Moves up one level, never above mMaxVIPLv.
        mVIPIndex = Mathf.Min(mMaxVIPLv, mVIPIndex + 1);
        SetVIPInfo(mVIPIndex);
        UpdateVIPHeadInfo();
    }

    void HideMe()
    {
        // Looks up Anchor_Center on each call and does nothing when it is missing. ShowMe below
        // does the same.
        GameObject obj = GenericHelper.FindChildByName(this.mUIRoot, "Anchor_Center");
        if (obj)
        {
            obj.SetActive(false);
        }
    }
    void ShowMe()
    {
        GameObject obj = GenericHelper.FindChildByName(this.mUIRoot, "Anchor_Center");
        if (obj)
        {
            obj.SetActive(true);
        }
    }
    //VIP特权
    public void SetVIPInfo(int index)
    {
        // Rebuilds the VIP page for the given level in this order: arrows, privilege rows,
        // progress slider, daily gift, special gift. It is called on tab switches, arrow clicks
        // and after rewards, and each call destroys the previous rows first.
        this.ResetArrowInfo(index);
        foreach (GameObject obj in mVIPInfo_ItemList)
        {
            if (obj != null)
            {
                GameObject.Destroy(obj);
            }
        }
        mVIPInfo_ItemList.Clear();
        Card2pb.Vip preVip = null;
        Card2pb.Vip curVip = null;
        // The search stops at the current level's record, so preVip is set only if it comes
        // earlier in enumeration order. At level 0 no level -1 exists, so preVip stays null. The
        // rows below read curVip directly, so a record for the given level must exist.
        foreach (Card2pb.Vip item in GameInfoDatabase.VIPInfo.Values)
        {
            if (item.vip == index - 1)
            {
                preVip = item;
            }
            else if (item.vip == index)
            {
                curVip = item;
                break;
            }
        }
        // Creates one row per privilege in the switch below. A snum of -1 tells InitVipInfoItem
        // that there is no previous level to compare with.
        for (int i = 0; i < 10; ++i)
        {
            GameObject itemobj = NGUITools.AddChild(mVIPInfo_GridObj, mVIPInfo_ItemPrefab);
            itemobj.SetActive(true);
            mVIPInfo_ItemList.Add(itemobj);
            string sdesc = string.Empty;
            int snum = 0;
            int dnum = 0;
            switch (i)
            {
                case 0:
                    sdesc = MLString.vipinfo_desc_buy_action_point;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.buy_action_point;
                    }
                    dnum = curVip.buy_action_point;
                    break;
                case 1:
                    sdesc = MLString.vipinfo_desc_exchange_gold;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.exchange_gold;
                    }
                    dnum = curVip.exchange_gold;
                    break;
                case 2:
                    sdesc = MLString.vipinfo_desc_reset_elite_story;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.reset_elite_story;
                    }
                    dnum = curVip.reset_elite_story;
                    break;
                case 3:
                    sdesc = MLString.vipinfo_desc_buy_pm_match;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.buy_pm_match;
                    }
                    dnum = curVip.buy_pm_match;
                    break;
                case 4:
                    sdesc = MLString.vipinfo_desc_refresh_shop;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.refresh_shop;
                    }
                    dnum = curVip.refresh_shop;
                    break;
                case 5:
                    sdesc = MLString.vipinfo_desc_refresh_chall_match;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.refresh_chall_match;
                    }
                    dnum = curVip.refresh_chall_match;
                    break;
                case 6:
                    sdesc = MLString.vipinfo_desc_retroactive;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.retroactive;
                    }
                    dnum = curVip.retroactive;
                    break;
                case 7:
                    sdesc = MLString.vipinfo_desc_gold_rush_times;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.gold_rush_times;
                    }
                    dnum = curVip.gold_rush_times;
                    break;
                case 8:
                    sdesc = MLString.vipinfo_desc_reset_diff_story;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.reset_diff_story;
                    }
                    dnum = curVip.reset_diff_story;
                    break;
                case 9:
                    sdesc = MLString.vipinfo_desc_reset_tower;
                    snum = -1;
                    if (preVip != null)
                    {
                        snum = preVip.star_fortune;
                    }
                    dnum = curVip.star_fortune;
                    break;
            }
            InitVipInfoItem(itemobj, sdesc, snum, dnum);
        }
        UIGrid grid = mVIPInfo_GridObj.GetComponent<UIGrid>();
        // The grid lays the new rows out on its next update, and the scroll view is moved back to
        // its start.
        grid.repositionNow = true;
        mVIPInfo_ScrollView.ResetPosition();

        mLabelVIPLv1.text = index.ToString();
        int cur_vip = GameRuntimeData.userinfo.vip;
        // The target level is the higher of the next level and the browsed one, capped at the
        // maximum. With the player at VIP 2, browsing 5 targets 5 and browsing 1 targets 3; at the
        // maximum level 10, the next level 11 is capped to 10.
        int showVIPLv = Mathf.Max(cur_vip + 1, mVIPIndex);
        if (showVIPLv > mMaxVIPLv)
        {
            showVIPLv = mMaxVIPLv;
        }
        int showCurVIPLv = cur_vip;
        int RechargeNum = GameRuntimeData.userinfo.recharge_num;
        int reNum = GameInfoDatabase.VIPInfo[showVIPLv].recharge;

        // The first call creates the slider helper with the ratio of recharged amount to the
        // target's threshold, so 300 of 500 gives 0.6. Later calls below the maximum level set
        // OffsetValue to the new ratio minus that first one, so 0.8 now gives 0.2.
        if (null == mDynamicInfoSlider)
        {
            mDynamicInfoSlider = mVIPInfoSlider.gameObject.AddComponent<DynamicSlider>();
            mDynamicInfoSlider.Init(mVIPInfoSlider, ((float)RechargeNum / (float)reNum));
        }
        else if (showCurVIPLv != mMaxVIPLv)
        {
            if (cur_vip == mMaxVIPLv)
            {
                mDynamicInfoSlider.OffsetValue = 0.9999f - mDynamicInfoSlider.OrgValue;
            }
            else
            {
                float value = (float)RechargeNum / (float)reNum;
                float ot_value = value - mDynamicInfoSlider.OrgValue + (cur_vip - showCurVIPLv);
                mDynamicInfoSlider.OffsetValue = ot_value;
            }
        }
           
        GameObject vipInfoObj = GenericHelper.FindChildByName(pgo_vip, "VIPInfo");
        GameObject mltextTequan2Obj = GenericHelper.FindChildByName(vipInfoObj, "mltext_Tequan2");
        UILabel vipDiamondTxtLabel = GenericHelper.FindChildWidgetByName<UILabel>(mltextTequan2Obj, "label_num");
        UILabel vipTxtLabel = GenericHelper.FindChildWidgetByName<UILabel>(mltextTequan2Obj, "VIPLevel");
        // Shows how much is still needed to reach the target level, as in 500 - 300 = 200, next to
        // the target level.
        vipDiamondTxtLabel.text = (reNum - RechargeNum).ToString();
        vipTxtLabel.text = showVIPLv.ToString();


        GameObject mDayGiftObj = GenericHelper.FindChildByName(pgo_vip, "daygift");
        GameObject mVipGiftObj1 = GenericHelper.FindChildByName(mDayGiftObj, "vipgift");
        UISprite mGiftSprite1 = GenericHelper.FindChildWidgetByName<UISprite>(mVipGiftObj1, "giftbox");
        GameObject mBtnGet = GenericHelper.FindChildByName(mDayGiftObj, "Btn_get", true);
        UISprite mgetSprite = GenericHelper.FindChildWidgetByName<UISprite>(mBtnGet, "Background", true);
        UILabel mgetLabel = GenericHelper.FindChildWidgetByName<UILabel>(mBtnGet, "label_get", true);
        UILabel vipDescLabel = GenericHelper.FindChildWidgetByName<UILabel>(mDayGiftObj, "label_desc");
        UILabel vipNameLabel = GenericHelper.FindChildWidgetByName<UILabel>(mDayGiftObj, "label_name");
        GameObject mGetedObj = GenericHelper.FindChildByName(mDayGiftObj, "mltext_alreadget", true);

        // Builds the gift sprite name from the level padded to two digits, so level 3 gives
        // "vip0103".
        mGiftSprite1.spriteName = string.Format("vip01{0:D2}", index);
        GenericHelper.NGUIOnClickSound(mVipGiftObj1, OnDayVipGift);
        GenericHelper.NGUIOnClickSound(mBtnGet, OnBtnGet);
        vipDescLabel.text = string.Format(MLString.vipinfo_daygift_desc, index);
        vipNameLabel.text = MLString.vipinfo_daygift_title;
        //daygift

        GameObject mSpGiftObj = GenericHelper.FindChildByName(pgo_vip, "spgift");
        GameObject mVipGiftObj2 = GenericHelper.FindChildByName(mSpGiftObj, "vipgift");
        UISprite mGiftSprite2 = GenericHelper.FindChildWidgetByName<UISprite>(mVipGiftObj2, "giftbox");
        GameObject mBtnBuy = GenericHelper.FindChildByName(mSpGiftObj, "Btn_buy", true);
        UISprite mbuySprite = GenericHelper.FindChildWidgetByName<UISprite>(mBtnBuy, "Background", true);
        UILabel mBtnLabel = GenericHelper.FindChildWidgetByName<UILabel>(mBtnBuy, "label_buy", true);
        GameObject mPriceSaleObj = GenericHelper.FindChildByName(mSpGiftObj, "price_sale");
        UILabel vipNameLabel2 = GenericHelper.FindChildWidgetByName<UILabel>(mSpGiftObj, "label_name");
        UILabel mLabelBuyTimes = GenericHelper.FindChildWidgetByName<UILabel>(mSpGiftObj, "label_buytimes");
        GameObject mBoughtObj = GenericHelper.FindChildByName(mSpGiftObj, "mltext_alreadbuy", true);
        
        mGiftSprite2.spriteName = string.Format("vip02{0:D2}", index);
        GenericHelper.NGUIOnClickSound(mVipGiftObj2, OnSpVipGift);
        GenericHelper.NGUIOnClickSound(mBtnBuy, OnBtnBuy);
        vipNameLabel2.text = MLString.vipinfo_spgift_title;

        {  //daygift
            // Caches the daily operation for ShowReward. Null entries are skipped, so the entry
            // picked by the browsed level is the one at that position after skipping.
            Card2pb.Operation opt = optday = WidgetStateHuodong.FindOperationById(63);
            if (opt != null)
            {
                List<HuodongItem.RewardData> items = new List<HuodongItem.RewardData>();
                for (int i = 0; i < opt.reward_info.Count; ++i)
                {
                    if (opt.reward_info[i] == null)
                    {
                        continue;
                    }
                    HuodongItem.RewardData huodongData = new HuodongItem.RewardData(i, opt.id,
                        opt.reward_info[i]);
                    items.Add(huodongData);
                }
                m_curDayReward = items[index];
                // The claim button is live only when the entry is Receivable and the browsed level
                // is the player's own. A Ceased entry shows the already-claimed marker instead. In
                // every other case the button stays visible, but its collider is disabled so it
                // cannot be clicked.
                if (m_curDayReward.receive == HuodongItem.ReceiveStatus.Receivable && cur_vip == index)
                {
                    mBtnGet.SetActive(true);
                    mGetedObj.SetActive(false);
                    mgetSprite.spriteName = "new_all_ann1";
                    mgetLabel.text = MLString.Text_LingQu;
                    mBtnGet.GetComponent<BoxCollider>().enabled = true;
                }
                else if (m_curDayReward.receive == HuodongItem.ReceiveStatus.Ceased)
                {
                    mBtnGet.SetActive(false);
                    mGetedObj.SetActive(true);
                }
                else
                {
                    mBtnGet.SetActive(true);
                    mGetedObj.SetActive(false);
                    mgetLabel.text = MLString.Text_LingQu;
                    mgetSprite.spriteName = "new_all_ann2";
                    mBtnGet.GetComponent<BoxCollider>().enabled = false;
                }
               
            }

        }
        {  //spgift
            // The special gift is cached the same way. The button state is set only for entries
            // with info and a positive original price; otherwise the objects keep the state left
            // by the previous call.
            Card2pb.Operation opt = optsp = WidgetStateHuodong.FindOperationById(35);
            if (opt != null)
            {
                List<HuodongItem.RewardData> items = new List<HuodongItem.RewardData>();
                for (int i = 0; i < opt.reward_info.Count; ++i)
                {
                    if (opt.reward_info[i] == null)
                    {
                        continue;
                    }
                    HuodongItem.RewardData huodongData = new HuodongItem.RewardData(i, opt.id,
                        opt.reward_info[i]);
                    items.Add(huodongData);
                }
                m_curSpReward = items[index];
                UpdateSpPrice(mPriceSaleObj);
                Card2pb.RewardInfo info = m_curSpReward.info;
                if (info != null && info.original_price > 0)
                {
                    // Status 0 shows the item as bought, with a count of 1/1. Status 2 keeps the
                    // buy button but with the other sprite, and status 2 entries are rejected in
                    // OnBtnBuy unless they are Receivable. Any other status shows a normal buy
                    // button with a count of 0/1.
                    if (info.status == 0)
                    {
                        mBtnBuy.SetActive(false);
                        mBoughtObj.SetActive(true);
                        mLabelBuyTimes.text = "1/1";
                    }
                    else if (info.status == 2)
                    {
                        mBtnBuy.SetActive(true);
                        mBoughtObj.SetActive(false);
                        mBtnLabel.text = MLString.Text_GouMai;
                        mbuySprite.spriteName = "new_all_ann2";
                        mLabelBuyTimes.text = "0/1";
                    }
                    else
                    {
                        mBtnBuy.SetActive(true);
                        mBoughtObj.SetActive(false);
                        mBtnLabel.text = MLString.Text_GouMai;
                        mbuySprite.spriteName = "new_all_ann1";
                        mLabelBuyTimes.text = "0/1";
                    }
                }
               
            }
        }
        //daygift end
        //spgift end
    }

    private void InitWord()
    {
        VipWord j = new VipWord(-1, GameRuntimeData.userinfo.equip_strengthen_once, MLString.Text_00ff00nF);
        VipWord p = new VipWord(-1, GameRuntimeData.userinfo.equip_strengthen_once, MLString.Text_00ff00nF);
    }

    public struct VipWord
    {
        int IntVip;
        int IntTimes;
        string StrMlstringText;

        public VipWord(int vip, int times, string mlstringtext)
        {
            IntVip = vip;
            IntTimes = times;
            StrMlstringText = mlstringtext;
        }
    }

    /// <summary>
    /// Destroys the old product cells, resets the scroll view and waits briefly before reading the
    /// player's product table. Products are sorted by ascending priority, so priorities 3, 1, 2
    /// come out as 1, 2, 3. Each product is then filtered by the language setting, one cell is
    /// cloned per product kept, and the loop pauses between products, so the list fills in over
    /// several frames.
    /// </summary>
    public IEnumerator UpdateRecharge()
    {
        foreach (RechargeItem item in rechargeItemList)
        {
            Destroy(item.gameObject);
        }
        rechargeItemList.Clear();
        if(mRechargeScrollView!=null)
        {
            mRechargeScrollView.ResetPosition();
        }
        yield return new WaitForSeconds(0.05f);
        var rechargeInfoList = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();
        rechargeInfoList.Sort((lhs, rhs) => { return lhs.priority - rhs.priority; });
        mRecharge_ItemPrefab.SetActive(false);
        int itemCount = 0;
        foreach (var itr in rechargeInfoList)
        {
            // English keeps USD products, traditional Chinese keeps TWD, and Japanese and
            // simplified Chinese keep CNY. Any other language keeps every currency. In all cases,
            // products with type above 0 are skipped.
            if (Config.Get().Language == LanguageType.en)
            {
                if (itr.currency == "USD")
                {
                    //Ownly Currency
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject rechareItemCell = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);
                    RechargeItem rechargeItem = rechareItemCell.AddComponent<RechargeItem>();
                    rechargeItem.Init(itr, OnBuyRechageItem);
                    rechargeItemList.Add(rechargeItem);
                }
            }
            else if (Config.Get().Language == LanguageType.tc)
            {
                if (itr.currency == "TWD")
                {
                    //Ownly Currency
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject rechareItemCell = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);
                    RechargeItem rechargeItem = rechareItemCell.AddComponent<RechargeItem>();
                    rechargeItem.Init(itr, OnBuyRechageItem);
                    rechargeItemList.Add(rechargeItem);
                }
            }
            else if (Config.Get().Language == LanguageType.ja)
            {
                if (itr.currency == "CNY")
                {
                    //Ownly Currency
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject rechareItemCell = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);
                    RechargeItem rechargeItem = rechareItemCell.AddComponent<RechargeItem>();
                    rechargeItem.Init(itr, OnBuyRechageItem);
                    rechargeItemList.Add(rechargeItem);
                }
            }
            else if (Config.Get().Language == LanguageType.sc)
            {
                if (itr.currency == "CNY")
                {
                    //Ownly Currency
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject rechareItemCell = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);
                    RechargeItem rechargeItem = rechareItemCell.AddComponent<RechargeItem>();
                    rechargeItem.Init(itr, OnBuyRechageItem);
                    rechargeItemList.Add(rechargeItem);
                }
            }
            else
            {
                //Ownly Currency
                if (itr.type > 0)
                {
                    continue;
                }
                GameObject rechareItemCell = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);
                RechargeItem rechargeItem = rechareItemCell.AddComponent<RechargeItem>();
                rechargeItem.Init(itr, OnBuyRechageItem);
                rechargeItemList.Add(rechargeItem);
            }
            itemCount++;
            yield return new WaitForSeconds(0.01f);
        }
        // Cells are cloned from the inactive template and activated only here, once all of them
        // exist. The table then lays them out on its next update.
        foreach (RechargeItem w in rechargeItemList)
        {
            w.gameObject.SetActive(true);
        }
        mRecharge_Table.repositionNow = true;
    }

    /// <summary>
    /// Called by a RechargeItem after a purchase. It refreshes the header and starts a new list
    /// rebuild.
    /// </summary>
    void OnBuyRechageItem()
    {
        UpdateVIPHeadInfo();
        StartCoroutine("UpdateRecharge");
    }

    void UpdateVIPHeadInfo()
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so this
        // returns when the panel is gone before a callback arrives.
        if (this == null)
        {
            return;
        }
        if (null != mLabelVipCurrent)
            mLabelVipCurrent.text = string.Format(
                MLString.Text_VIP0TeQuan, GameRuntimeData.userinfo.vip);
        var goldText = GenericHelper.FindChildWidgetByName<UILabel>(ui.gameObject, "label_diamond_total");
        var rechageText = GenericHelper.FindChildWidgetByName<UILabel>(ui.gameObject, "label_diamond_charged");
        // The gem labels are found by name on each call and are updated only when both exist.
        if (goldText != null && rechageText != null)
        {
            goldText.text = GameRuntimeData.userinfo.gem.ToString();
            rechageText.text = GameRuntimeData.userinfo.charged_gem.ToString();
        }

        int cur_vip = GameRuntimeData.userinfo.vip;
        // Uses the same target-level rule as SetVIPInfo, so the progress text reads "300/500" for
        // 300 recharged toward a threshold of 500.
        int showVIPLv = Mathf.Max(cur_vip + 1, mVIPIndex);
        if (showVIPLv > mMaxVIPLv)
        {
            showVIPLv = mMaxVIPLv;
        }
        int showCurVIPLv = cur_vip;
        int RechargeNum = GameRuntimeData.userinfo.recharge_num;
        int reNum = GameInfoDatabase.VIPInfo[showVIPLv].recharge;
        mLabelVIPProgress.text = string.Format("{0}/{1}", RechargeNum, reNum);

        if (null == mDynamicSlider)
        {
            mDynamicSlider = mVIPSlider.gameObject.AddComponent<DynamicSlider>();
            mDynamicSlider.Init(mVIPSlider, ((float)RechargeNum / (float)reNum));
        }
        else if (showCurVIPLv != mMaxVIPLv)
        {
            if (cur_vip == mMaxVIPLv)
            {
                mDynamicSlider.OffsetValue = 0.9999f - mDynamicSlider.OrgValue;
            }
            else
            {
                float value = (float)RechargeNum / (float)reNum;
                float ot_value = value - mDynamicSlider.OrgValue + (cur_vip - showCurVIPLv);
                mDynamicSlider.OffsetValue = ot_value;
            }
        }
        // At the maximum level, the max text replaces the progress display. Below it, the title
        // shows the amount still needed and the target level.
        if (cur_vip == mMaxVIPLv)
        {
            //满级VIP
            mLabelVipTitle.text = MLString.Text_NDVIPDJY;
            mVIPMaxTextObj.SetActive(true);
            vipSliderObj.SetActive(false);
            mVIPStateTextObj.SetActive(false);
        }
        else
        {
            //距离VIP升级
            mVIPMaxTextObj.SetActive(false);
            if (GameInfoDatabase.IOSReview())
            {
                vipSliderObj.SetActive(false);
            }
            else
            {
                vipSliderObj.SetActive(false);
            }
            mVIPStateTextObj.SetActive(true);
            int vip_num = reNum - RechargeNum;
            // If the first format string does not fit the two arguments, string.Format throws a
            // FormatException, and the fallback text is formatted instead.
            try
            {
                mLabelVipTitle.text = string.Format(
                       MLString.Text_DQffff00, vip_num, showVIPLv);
            }
            catch
            {
                mLabelVipTitle.text = string.Format(
                    MLString.VipChargeWarning, vip_num, showVIPLv);
            }

        }
    }
    /// <summary>
    /// Created on the first ShowTip call, reused after that, and destroyed in OnLeave.
    /// </summary>
    CommonTip mTip = null;
    /// <summary>
    /// Ignores a null reward. Otherwise it creates the tip once and shows it with the given
    /// reward's details.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo)
    {
        if (rewardInfo == null) return;
        if (mTip == null) mTip = CommonTip.Create();
        mTip.gameObject.SetActive(true);
        mTip.UpdateUI(rewardInfo);
    }
    public void HideTip()
    {
        if (mTip != null) mTip.gameObject.SetActive(false);
    }
    /// <summary>
    /// Pressing a reward slot shows a tip for its detail, and releasing the slot hides it. The
    /// slot's name picks the index into detail, so Item_2 uses detail[2].
    /// </summary>
    void Ontips(GameObject go, bool ispressed)
    {
        if (go.name.Equals("Item_0"))
        {
            mdetail = detail[0];
        }
        else if (go.name.Equals("Item_1"))
        {
            mdetail = detail[1];
        }
        else if (go.name.Equals("Item_2"))
        {
            mdetail = detail[2];
        }
        else if (go.name.Equals("Item_3"))
        {
            mdetail = detail[3];
        }
        RewardInfo rewardInfo = new RewardInfo(mdetail);
        if (ispressed)
        {
            ShowTip(rewardInfo);
        }
        else
        {
            HideTip();
        }
    }
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // Closes the panel unless the help popup is open. In that case the key goes to the help
        // widget, whose close callback clears isPopUP.
        if (!isPopUP)
        {
            DestroyMe();
        }
        else
        {
            if (WidgetStateHelp.share != null)
            {
                WidgetStateHelp.share.OnBackKey();
            }
        }
    }
}
