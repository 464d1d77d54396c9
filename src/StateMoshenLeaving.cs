/*
 * Hosts the world boss screens as child states and keeps a vigor counter with its refill countdown
 * on top of them. OnEnter must build the UI before Init wires the buttons and asks the server for
 * the vigor cooldown. Only then does it add the main panel, rank, fighting panel and team children
 * and switch to the main panel. Each OnUpdate ticks the active child and derives the current vigor
 * and the seconds to the next point from the cooldown timer. While the item use box is visible it
 * also drives a hold-to-repeat quantity stepper. Buying vigor opens that use box for an owned
 * item, or a purchase box when none is owned.
 */
using System.Linq;
using UnityEngine;
using System;

public class StateMoshenLeaving : SceneState
{
    /// <summary>
    /// Set to the live instance in OnEnter and read through share, which the children and the
    /// server callbacks in this class use to reach this state.
    /// </summary>
    protected static StateMoshenLeaving mShare;
    /// <summary>
    /// Vigor derived from the cooldown in OnUpdate, or copied from the user info after a server
    /// reply, a purchase or an item use.
    /// </summary>
    public int mCurVigor;
    public CBuyItemBox mBuyVigor;
    public bool isbacktofight;
    /// <summary>
    /// Remaining cooldown in whole seconds. A positive server value is stored one second higher,
    /// and OnUpdate undoes this with its time - 1.
    /// </summary>
    readonly CountdownTimer active_refresh_colling_countdown_timer = new CountdownTimer ();
    public int active_refresh_colling{
        get{
            return active_refresh_colling_countdown_timer.Seconds;
        }
        set{
            active_refresh_colling_countdown_timer.Seconds = value;
        }
    }
    /// <summary>
    /// True while the increase or reduce button is held; UpdateUsePanel repeats steps while either
    /// flag is set.
    /// </summary>
    bool isIncreasePress;
    bool isReducePress;
    /// <summary>
    /// Seconds accumulated since the last repeated step.
    /// </summary>
    float pressDelay;
    /// <summary>
    /// Quantity chosen in the use box, kept by the stepper between 1 and the owned count.
    /// </summary>
    int sellNum = 1;
    Card2pb.UserItem mItem = new Card2pb.UserItem();
    /// <summary>
    /// Quantity at the moment no button was held, so sellNum minus this counts the steps taken
    /// during the current hold.
    /// </summary>
    int lastsellNum;
    /// <summary>
    /// True while a help, buy or use popup is open; OnBackKey then does not navigate back from the
    /// main panel.
    /// </summary>
    public bool isPopUp;
    
    public StateMoshenLeaving()
    {
    }
    
    public override void OnEnter()
    {
        mShare = this;
        GameRuntimeData.userinfo.is_worldboss = 0;
        // CreateUI must run first because Init reads the button and label fields of ui.
        CreateUI();
        Init();
        AddStates();
    }
    
    public override void OnLeave()
    {
        base.OnLeave();
        ui = null;
    }
    
    public override void OnUpdate()
    {
        if (current)
        {
            current.OnUpdate();
        }
        int time = active_refresh_colling;
        if( time > 0 ){
            // Missing points are the ceiling of (time - 1) / cd. With cd 600 and a stored time of
            // 901 (900 from the server), 900 / 600 gives 1 with remainder 300, so mod becomes 2
            // and vigor is max - 2. When time is 0 or less, mCurVigor keeps its last value.
            int mod = ( time - 1 ) / GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            int time_in_cd = ( time - 1 ) % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            if( time_in_cd > 0 ){
                ++mod;
            }
            mCurVigor = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor - mod;
        }

        int seconds = 0;
        // Seconds until the next point are the real cooldown modulo cd, with an exact multiple
        // shown as a full cd. With cd 600, a cooldown of 900 shows 300 and 1200 shows 600; no
        // cooldown shows zero.
        int t = time - 1;
        t = Mathf.Max(t,0);
        if( t > 0 ){
            seconds = t % GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            if( seconds == 0 ){
                seconds = GameInfoDatabase.gameinfoConfig.sociatyMineConfig.mine_vigor_cd;
            }
        }
        TimeSpan ts = new TimeSpan( 0 , 0 , seconds );
        // TimeSpan splits the seconds into hours, minutes and seconds for the localized format
        // string.
        ui.label_jinglirecover.text = string.Format (
            MLString.vigorcolling
            , ts.Hours
            , ts.Minutes
            , ts.Seconds
        );
        

        // The fraction shows mine_vigor from the user info, while the countdown's visibility uses
        // the derived mCurVigor.
        ui.label_jingli.text = GameRuntimeData.userinfo.mine_vigor + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
        ui.label_jinglirecover.gameObject.SetActive(mCurVigor<GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);

        if(ui.pgo_use_box.activeSelf)
            UpdateUsePanel();
    }


    protected void ToState()
    {
        // Switches to the main panel child; AddStates calls this to set the first state.
        ChangeState(mStateWorldBossMainPanel);
    }
    
    private void OnBtnModify(GameObject go)
    {
        StateMainMenu.share.ToTeam(GroupType.group_scoreorworldboss, FromWhere.from_worldboss);
    }
    
    private void OnBtnReward(GameObject go)
    {
        {
            // Records whether the fighting panel was on screen when the rank was opened. A missing
            // panel, root or inactive root leaves the flag false.
            isbacktofight = false;
            if (StateWorldBossFightingPanel.share != null)
            {
                if (StateWorldBossFightingPanel.share.uiroot != null)
                {
                    if (StateWorldBossFightingPanel.share.uiroot.activeSelf)
                        isbacktofight = true;
                }
            }
            StateWorldBossRank.worldBossRankType = StateWorldBossRank.WorldBossRankType.ScoreRank;
            ToWorldBossRank();
        }
    }
    
    private void OnBtnShowBuyPanel(GameObject go)
    {
    }
    
    private void OnBtnBack(GameObject go)
    {
        // Back returns to the main panel when the fighting panel is showing. Otherwise it leaves
        // for the main stage and opens the adventure menu if that stage exists.
        if (StateWorldBossFightingPanel.share != null
            && StateWorldBossFightingPanel.share.uiroot != null
            && StateWorldBossFightingPanel.share.uiroot.activeSelf)
        {
            share.ToWorldBossMainPanel();
        }
        else
        { 
            StateMainMenu.share.ToMainStage();
            if (null != StateMainStage.share)
            {
                StateMainStage.share.showAdventrueMenu();
            }
        }
    }
    
    private void OnBtnHelp(GameObject go)
    {
        // Cleared only when the help widget invokes its callback.
        isPopUp = true;
        WidgetStateHelp.Create(this, MLString.help_text_world_boss, delegate(int n)
            {
                isPopUp = false;
            }
        );
    }
    
    private void Init()
    {
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBtnBack);
        GenericHelper.NGUIOnClickSound(ui.btn_markreward.gameObject, OnBtnReward);
        GenericHelper.NGUIOnClickSound(ui.btn_buyvigor.gameObject, OnBtnBuyvigor);
        GenericHelper.NGUIOnClickSound(ui.btn_modify.gameObject, OnBtnModify);
        GenericHelper.NGUIOnClickSound(ui.btn_player_info.gameObject, OnBtnHelp);
        // Shows the vigor fraction at once, before the server reply arrives.
        ui.label_jingli.text = GameRuntimeData.GameUserInfo.userInfo.mine_vigor.ToString () + "/" + GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor.ToString();
        // On a non-null reply this clears the loading screen and seeds mCurVigor and the cooldown
        // timer. It adds one second when the cooldown is positive, to match the time - 1 in
        // OnUpdate. A null reply leaves both unchanged.
        WWWRequest request = WWWRequestHelper.SendRequest2 <Card2pb.PublicResponse> ( 
            WWWURL.updateVogarCoolingTime
            , delegate( Card2pb.PublicResponse response ) {
                if( response != null )
                {
                    LoadingUI.Clear();
                    mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
                    share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling;
                if( GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling > 0 ){
                    share.active_refresh_colling += 1;
                }
                    if( response.status )
                    {
                    }
                }
            }
            , true
            , true
            , 100f
        );
    }
    
    void OnBtnBuyvigor(GameObject go)
    {
        isPopUp = true;
        InitmItem();
        // An owned stack of item 200113 opens the use box. Otherwise a CBuyItemBox for that item
        // opens, with UpdateAtkTimes and closePopUp as its callbacks.
        if (mItem != null && mItem.number > 0)
        { 
            InitUseBox();
        }
        else
        {
            mBuyVigor = new CBuyItemBox();
            mBuyVigor.Init(this, mUIRoot, 200113, 1, 10, new Action(share.UpdateAtkTimes),new Action(closePopUp));
            mBuyVigor.Open();
        }
    }

    void UpdateUI()
    {
        // Labels are looked up by name under the use box on every refresh; a negative owned count
        // shows as 0 for the maximum.
        UILabel label_sell_num = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "label_sell_num", true);

        int mMaxUseNum = mItem.number;
        if (mItem.number < 0) { mMaxUseNum = 0; }
        label_sell_num.text = sellNum + "/" + mMaxUseNum;

        UILabel number = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_use_box, "item_number", true);
        number.text = mItem.number.ToString();
    }

    void InitmItem()
    {
        // Leaves mItem null when the item is not owned; OnBtnBuyvigor and InitUseBox check for
        // that.
        Card2pb.UserItem userItem = GameRuntimeData.FindUserItem(200113);
        if (userItem != null)
        {
            mItem = userItem;
        }
        else
        {
            mItem = null;
            return;
        }
    }

    /// <summary>
    /// Repeats a step while a button is held. The wait before each step is 0.3 s minus 0.03 s per
    /// step already taken in this hold, and never under 0.01 s. The press handler takes the first
    /// step itself, so the first repeat waits 0.27 s, and after ten steps the wait is 0.01 s. Steps
    /// stop at the owned count or at 1, but the labels still refresh.
    /// </summary>
    void UpdateUsePanel()
    {
        if (isIncreasePress)
        {
            pressDelay += Time.deltaTime;
            float delay = Mathf.Max(0.3f - 0.03f * (sellNum - lastsellNum), 0.01f);
            if (pressDelay > delay)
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
            float delay = Mathf.Max(0.3f - 0.03f * (lastsellNum - sellNum), 0.01f);
            if (pressDelay > delay)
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
            // With no button held, the baseline follows sellNum, so the next hold starts at the
            // full delay.
            lastsellNum = sellNum;
        }
    }

    /// <summary>
    /// A press steps once immediately; a release resets the repeat timer before the held flag is
    /// cleared.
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

        this.isIncreasePress = state;
    }

    /// <summary>
    /// Mirrors OnIncreaseBtnPress, with 1 as the floor.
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

        this.isReducePress = state;
    }


    void OnMaxBtn(GameObject go)
    {
        // Sets the quantity to the whole owned stack.
        sellNum = mItem.number;
        UpdateUI();
    }

    public void InitUseBox()
    {
        // Re-reads the owned item, so the box reflects the current count and is not shown once the
        // item is gone.
        InitmItem();
        if (mItem == null)
        { 
            return;
        }
        ui.pgo_use_box.SetActive(true);
        GenericHelper.NGUIOnClickSound(ui.btn_max.gameObject, OnMaxBtn);
        GenericHelper.NGUIOnClickSound(ui.button_close.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_cancel_use.gameObject, OnBtnClosePanel);
        GenericHelper.NGUIOnClickSound(ui.btn_use_confirm.gameObject, OnBtnConfirmUseItem);
        // onPress is assigned rather than added, so opening the box again replaces these handlers.
        UIEventListener.Get(ui.btn_increase.gameObject).onPress = OnIncreaseBtnPress;
        UIEventListener.Get(ui.btn_reduce.gameObject).onPress = OnReduceBtnPress;

        // 初始化物品说明面板
        GameObject icon = GenericHelper.FindChildByName(mUIRoot, "icon", true);
        // The name and icon come from the item's config. Both are searched under the state's root
        // rather than the use box, and they are set only when the name label is found.
        Icons mItemIcon = Icons.Get(icon);
        UILabel item_name = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "item_name", true);

        if (item_name != null)
        {
            Card2pb.Item itemConfig = GameInfoDatabase.FindItem(mItem.item_id);
            item_name.text = itemConfig.name();
            RewardInfo mItemIconInfo = new RewardInfo(itemConfig);
            mItemIcon.Init(mItemIconInfo);
        }

        UpdateUI();
    }

    void OnBtnClosePanel(GameObject go)
    {
        ui.pgo_use_box.SetActive(false);
        closePopUp();
    }

    void OnBtnConfirmUseItem(GameObject go)
    {
        OnUseBtn(mItem, sellNum);
        Debug.Log("sellNum=" + sellNum);
    }


    void OnUseBtn(Card2pb.UserItem item, int useNum)
    {
        // Caps the quantity at the owned count: 7 requested with 5 owned sends 5.
        useNum = useNum >= item.number ? item.number : useNum;
        Card2pb.UseItemRequest request = new Card2pb.UseItemRequest();

        // The use list is a one-entry array string built from item_id and item_num properties by
        // StateBackpack.requestStringProp.
        String uselist = String.Empty;

        uselist += "[";
        uselist += "{";
        uselist += StateBackpack.requestStringProp("item_id", item.item_id.ToString());
        uselist += ",";
        uselist += StateBackpack.requestStringProp("item_num", useNum.ToString());
        uselist += "}";
        uselist += "]";

        request.uselist = uselist;

        WWWRequest web1 = WWWRequestHelper.SendRequest2<Card2pb.UseItemRequest, Card2pb.UseItemResponse>(WWWURL.UseItem, request, delegate (Card2pb.UseItemResponse response)
        {
            // On success, the labels, vigor and cooldown are refreshed from the user info, with
            // the same one-second offset as Init. The box closes once the stack is used up; a
            // failed status changes nothing.
            if (response.status)
            {
                UpdateUI();
                ui.label_jinglirecover.gameObject.SetActive(GameRuntimeData.GameUserInfo.userInfo.mine_vigor<GameInfoDatabase.gameinfoConfig.sociatyMineConfig.max_mine_vigor);
                mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
                share.active_refresh_colling = GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling;
                if (GameRuntimeData.GameUserInfo.userInfo.world_boss_vigor_colling > 0)
                {
                    share.active_refresh_colling += 1;
                }
                if (mItem.number <= 0)
                {
                    ui.pgo_use_box.SetActive(false);
                    closePopUp();
                }
            }
        }, true, true, 100f);
    }
    
    public void UpdateAtkTimes()
    {
        // Callback for the purchase box. It clears the popup flag and takes the vigor from the
        // user info, leaving the cooldown timer as it is.
        closePopUp();
        mCurVigor = GameRuntimeData.GameUserInfo.userInfo.mine_vigor;
    }

    public void closePopUp()
    {
        isPopUp = false;
    }
    
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        // Rank and format children handle the key themselves. On the main panel, an open popup
        // there takes the key first, and back navigation happens only when this state's own popup
        // is closed too. Any other child only logs its name, and with no child the key is ignored.
        if (mCurrent != null)
        {
            if (mCurrent.GetType() == typeof(StateUnionBossFormat) || mCurrent.GetType() == typeof(StateWorldBossRank))
            {
                mCurrent.OnBackKey(leftAction,rightAction);
            }
            else if (mCurrent.GetType() == typeof(StateWorldBossMainPanel))
            {
                if (StateWorldBossMainPanel.share.isPopUp)
                {
                    StateWorldBossMainPanel.share.OnBackKey(leftAction, rightAction);
                }
                else if(!isPopUp)
                {
                    OnBtnBack(null);
                }
            }
            else
            {
                Debug.Log("mCurrent:" + mCurrent.name);
            }
        }
    }
    
    public static StateMoshenLeaving share  
    {  
        get  
        {  
            return mShare;  
        }  
    }
    
    public void ToWorldBossMainPanel()
    {
        ChangeState(mStateWorldBossMainPanel);
    }
    
    public void ToWorldBossRank()
    {
        ChangeState(mStateWorldBossRank);
    }
    
    public void ToWorldBossFightingPanel()
    {
        ChangeState(mStateWorldBossFightingPanel);
    }
    
    public void ToTeam()
    {
        ChangeState(mStateTeam);
    }

    public void ToNull()
    {
        ChangeState(null);
    }
    
    protected void AddStates()
    {
        // Creates the four children on each entry, then shows the main panel.
        mStateWorldBossMainPanel = AddChild<StateWorldBossMainPanel>();
        mStateWorldBossRank = AddChild<StateWorldBossRank>();
        mStateWorldBossFightingPanel = AddChild<StateWorldBossFightingPanel>();
        mStateTeam = AddChild<StateTeam>();
        
        ToState();
    }

    protected void CreateUI ()
    {
        // Loads the root and takes its uiroot_moshenleaving component, which every ui access in
        // this state relies on.
        CreateUIRoot("uiroot_MoshenLeaving");
        ui = uiroot.GetComponent<uiroot_moshenleaving>();
    }
    
    protected StateWorldBossMainPanel mStateWorldBossMainPanel;
    protected StateWorldBossRank mStateWorldBossRank;
    protected StateWorldBossFightingPanel mStateWorldBossFightingPanel;
    protected StateTeam mStateTeam;
    protected uiroot_moshenleaving ui;
}
