/*
 * Runs a tabbed shop screen: a side menu of shop types, a grid of items for the chosen shop,
 * currency labels, a paid refresh with a confirm box, an auto-sell box for useless items and a
 * separate list of recharge products. OnEnter starts Init, which reads the cached shop list
 * through InitShopList, asks the server for it when none is cached, and then builds the menu in
 * InitUI. InitUI ends in SelectShop, which either starts UpdateRecharge or goes RefreshUi, then
 * AutoRefresh, then a server fetch or UpdateItemList to rebuild the item widgets. mShopType,
 * shoplist, mcoin, mcoin2 and refreshTime are shared state that InitShopList reloads from
 * GameRuntimeData before each rebuild. The flags UpdateItemList_isbusy and isPopUp gate menu
 * clicks and the back key while a rebuild or a popup is in progress.
 */
using Card2pb;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class StateBaseShop : SceneState
{
    /// <summary>
    /// Item widgets now on the grid, added in shoplist order so index i matches shoplist[i];
    /// ResetItemList creates the list on first use and empties it before each rebuild.
    /// </summary>
    private List<BaseShopItem> m_itemList;

    /// <summary>
    /// Where OnBtnClose goes when the shop closes; StateNone and any value not handled there fall
    /// through to the default rollback of the parent state.
    /// </summary>
    public enum ShopBackState
    {
        StateNone,
        StateCrusade,
        StateArenaPVP,
        StateMatch,
        StateHero,
        StateUnionLobby,
        StateBlowBallon,
        StateMineBattle,
        StateMainmenu
    }

    protected List<ShopBaseItem> EmptyShopList = new List<ShopBaseItem>();

    public bool m_bCanShowBuyBox;
    /// <summary>
    /// Points at the instance that most recently ran Awake or OnEnter; nothing here clears it on
    /// leave.
    /// </summary>
    public static StateBaseShop share;

    /// <summary>
    /// Selected shop; Init reads it before SelectShop ever assigns it, so its value at OnEnter
    /// chooses the first shop shown and the first server request.
    /// </summary>
    protected ShopType mShopType;
    protected ShopBackState mBackState;
    /// <summary>
    /// Reward entries that nextrewardwait polls for; UpdateItemList and
    /// UpdateItemListAfterBuy(drawRewards) both clear it.
    /// </summary>
    private List<drawRewards> drawrewards = new List<drawRewards>();
    private bool isdrawshop = false;
    private ui_scene_arena_shop ui;
    /// <summary>
    /// Menu entries keyed by the shop type as an int, filled only for types IsEnabledShopType
    /// accepts.
    /// </summary>
    private Dictionary<int, shopitem> menuItems;
    /// <summary>
    /// Refresh count copied from userinfo by InitShopList; ShopRefresh uses it both to look up the
    /// cost row and to compare against the VIP limit.
    /// </summary>
    private int refreshTime;
    /// <summary>
    /// Primary balance for the selected shop; mcoin2 holds the secondary balance, and -1 there
    /// means the shop has none, so label_dc gets hidden.
    /// </summary>
    private long mcoin = 0;
    private long mcoin2 = 0;
    /// <summary>
    /// Item entries for the selected shop, reloaded from GameRuntimeData by every InitShopList;
    /// null for recharge and before any server data has arrived.
    /// </summary>
    private List<ShopBaseItem> shoplist = null;
    /// <summary>
    /// True from the start of UpdateItemList until one frame after its widgets are built;
    /// OnSelectShop ignores clicks while it is set.
    /// </summary>
    private bool UpdateItemList_isbusy = false;
    /// <summary>
    /// Created on the first ShowBuyBox and reused for later items; OnLeave destroys it.
    /// </summary>
    private MysticShopBuyBox mBuyBox;
    private TopbarPanel m_topbar;
    private WidgetStateTopbar m_widget_topbar;
    /// <summary>
    /// Set while the refresh confirm box or a reward popup is open, so OnBackKey does not close the
    /// shop underneath.
    /// </summary>
    private bool isPopUp;

    /// <summary>
    /// Recharge widgets, looked up by name in UpdateRecharge each time it runs, since that UI only
    /// exists after CreateUIRoot.
    /// </summary>
    private UIScrollView mRechargeScrollView = null;
    private GameObject mRecharge_TableObj;
    private GameObject mRecharge_ItemPrefab;
    private UITable mRecharge_Table;
    /// <summary>
    /// Recharge rows built by UpdateRecharge; OnBtnClose and the next UpdateRecharge destroy them.
    /// </summary>
    private List<ShopRechargeItem> rechargeItemList = new List<ShopRechargeItem>();
    public bool isRechargePopUP = false;

    /// <summary>
    /// Records the return target used by OnBtnClose; without a call the field stays StateNone,
    /// which leads to the default rollback.
    /// </summary>
    public void setfrom(ShopBackState backstate)
    {
        this.mBackState = backstate;
    }

    private void Awake()
    {
        // Registered this early so other code can reach the shop through share before OnEnter
        // runs.
        StateBaseShop.share = this;
    }

    public override void OnEnter()
    {
        // Assigned again on each entry, so share follows whichever instance entered last.
        StateBaseShop.share = this;
        StartCoroutine(Init());
    }

    protected virtual IEnumerator Init()
    {
        // Waits one frame before reading the cached list and building UI.
        yield return null;
        InitShopList();

        // The recharge tab has no item list, so it skips the server request and goes straight to
        // the UI.
        if (mShopType == ShopType.recharge)
        {
            yield return null;
            yield return this.StartCoroutine(InitUI());
        }
        else if (shoplist == null)
        {
            // No cached list for this shop yet: ask the server for it, using the refresh category
            // of the current mShopType.
            GetShopRequest request = new GetShopRequest();
            ShopRefreshType type = GetRefreshType(mShopType);
            request.type = (int)type;

            WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<GetShopRequest, PublicResponse>(
                WWWURL.getShop,
                request,
                response =>
                {
                    // The handler ignores the response body and restarts Init, which re-reads the
                    // list through InitShopList; if it is still null, another request is sent.
                    this.StartCoroutine(Init());
                },
                true,
                true,
                100f
                );
        }
        else
        {
            // Cached data exists, so the UI is built after one more frame.
            yield return null;
            yield return this.StartCoroutine(InitUI());
        }
    }

    public override void OnLeave()
    {
        // Base teardown runs first, then this shop's own objects are removed.
        base.OnLeave();

        if (this.mBuyBox != null)
        {
            // The buy box is destroyed rather than hidden, so the next ShowBuyBox makes a new one.
            UnityEngine.Object.Destroy(mBuyBox.gameObject);
            this.mBuyBox = null;
        }

        // Destroys every item widget and empties m_itemList.
        this.ResetItemList();
        // Also stops UpdateRecharge and any polling coroutines, so none of them touch UI after the
        // state is left.
        this.StopAllCoroutines();
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// MatchShop and The12PalaceShop get no menu entry; every other type does, and menuItems
    /// lookups in OnSelectShop and SelectShop depend on this same test.
    /// </summary>
    private bool IsEnabledShopType(ShopType type)
    {
        switch (type)
        {
            case ShopType.MatchShop:
            case ShopType.The12PalaceShop:
                return false;

            default:
                return true;
        }
    }

    public virtual IEnumerator InitUI()
    {
        // Builds the shop UI; mUIRoot is read right after, so this call must come first.
        CreateUIRoot("ui_new/ui_scene_arena_shop");

        this.ui = this.mUIRoot.GetComponent<ui_scene_arena_shop>();

        // Cleared here; RefreshUi or UpdateRecharge fills in the title once a shop is selected.
        ui.label_name.text = string.Empty;

        yield return null;

        this.menuItems = new Dictionary<int, shopitem>();
        // The template is switched on while it is cloned so the clones start active, then switched
        // off again after the loop.
        ui.widget_shopitem_prefab.SetActive(true);
        // Builds one menu entry for each enabled shop type from 1 up to shopMax. menuItems is keyed by
        // the shop type as an int, so OnSelectShop and SelectShop must skip the same disabled
        // types or the dictionary lookup will throw.
        for (int i = 1; i < (int)ShopType.shopMax; ++i)
        {
            // Disabled types get neither a widget nor a dictionary key.
            if (!this.IsEnabledShopType((ShopType)i)) continue;

            GameObject item = NGUITools.AddChild(ui.grid_menu.gameObject, ui.widget_shopitem_prefab);
            shopitem component = item.GetComponent<shopitem>();
            this.menuItems.Add(i, component);

            // Unlocked unless a case below says otherwise; this only drives the lock sprite,
            // because clicks are checked again through CheckUnlock.
            bool isUnlock = true;
            string message;
            switch ((ShopType)i)
            {
                case ShopType.UnionShop:
                    isUnlock = UnlockHelper.UnionUnlock();
                    break;

                case ShopType.PvpShop:
                    UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out isUnlock, out message);
                    break;

                case ShopType.MatchShop:
                    UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out isUnlock, out message);
                    break;

                case ShopType.The12PalaceShop:
                    UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out isUnlock, out message);
                    break;

                case ShopType.CrystalMineShop:
                    UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out isUnlock, out message);
                    break;
                case ShopType.recharge:
                    isUnlock = true;
                    break;
            }
            var shoptype = ((ShopType)i);

            // The label text comes from GetShopName, which falls back to the normal store name for
            // types it does not list.
            component.label_name.text = GetShopName(shoptype);
            component.sprite_lock.gameObject.SetActive(!isUnlock);

            // Every entry shares one handler; OnSelectShop tells them apart by comparing shopitem
            // components.
            GenericHelper.NGUIOnClickSound(item, OnSelectShop, string.Empty);
        }

        ui.widget_shopitem_prefab.SetActive(false);
        // Lays out the grid only after all entries exist and the template is hidden again.
        ui.grid_menu.Reposition();

        // The help button is wired here, but RefreshUi shows it only for the union shop.
        GenericHelper.NGUIOnClickSound(ui.btn_help.gameObject, this.OnBtnHelp, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, this.OnBtnClose, string.Empty);
        yield return null;

        // Opens the shop that mShopType held when Init started.
        this.SelectShop(mShopType);
    }

    private void OnSelectShop(GameObject go)
    {
        // Clicks are dropped while UpdateItemList is rebuilding the grid.
        if (this.UpdateItemList_isbusy)
            return;

        shopitem component = go.GetComponent<shopitem>();

        // Falls back to BasicShop if no menu entry matches the clicked object.
        ShopType shopType = ShopType.BasicShop;
        for (ShopType i = ShopType.BasicShop; i < ShopType.shopMax; ++i)
        {
            if (!this.IsEnabledShopType(i)) continue;

            shopitem item = this.menuItems[(int)i];
            if (item == component)
            {
                // A locked shop shows its unlock message through CheckUnlock and leaves the
                // current selection as it was.
                if (!CheckUnlock(i)) return;

                shopType = i;
                break;
            }
        }

        this.SelectShop(shopType);
    }

    private void SelectShop(ShopType shopType)
    {
        // Set first, since RefreshUi, AutoRefresh and InitShopList all read mShopType.
        this.mShopType = shopType;
        GameObject current = null;
        // Gives the selected entry the highlight sprite and every other entry the normal one.
        for (ShopType i = ShopType.BasicShop; i < ShopType.shopMax; ++i)
        {
            if (!this.IsEnabledShopType(i)) continue;

            shopitem item = this.menuItems[(int)i];
            if (i == shopType)
            {
                current = item.gameObject;
                item.sprite_bg.spriteName = "new_all_ann1";
                continue;
            }
            else
            {
                item.sprite_bg.spriteName = "new_all_ann2";
            }
        }

        // Scrolls the menu so the selected entry is in view.
        this.ui.scrollview_menu.MoveTo(current);

        // Recharge swaps the item scroll view for the recharge panel and builds its list, with no
        // refresh timer or item grid.
        if (mShopType == ShopType.recharge)
        {
            ui.pgo_recharge.SetActive(true);
            ui.pgo_shop_scroll_view.SetActive(false);
            // Started by name rather than through an IEnumerator, the same way OnBuyRechageItem
            // starts it.
            StartCoroutine("UpdateRecharge");
        }
        else
        {
            ui.pgo_recharge.SetActive(false);
            ui.pgo_shop_scroll_view.SetActive(true);
            ui.label_time.gameObject.SetActive(true);
            // Fills in the header and currency labels, then AutoRefresh loads or fetches the
            // items.
            RefreshUi();
        }
    }

    public void RefreshUi()
    {
        // The secondary label and the help button start hidden; only the cases that need them
        // switch them back on.
        ui.label_dc.gameObject.SetActive(false);
        ui.btn_help.gameObject.SetActive(false);

        string label_coin_type_text = string.Empty;

        ui.label_money.gameObject.SetActive(true);

        // Sets the title, the primary balance and its icon for each shop; recharge has no case
        // because SelectShop sends it to UpdateRecharge.
        switch (this.mShopType)
        {
            case ShopType.BasicShop:
                {
                    ui.label_name.text = MLString.NormalStore;
                    // Basic shop shows money as the primary currency and gems as the secondary
                    // one.
                    ui.label_money.text = GameRuntimeData.GameUserInfo.userInfo.money.ToString();
                    label_coin_type_text = "main_icon_jq";
                    ui.label_dc.text = GameRuntimeData.GameUserInfo.userInfo.gem.ToString();
                    ui.sprite_dc.spriteName = "main_icon_zs";
                    ui.label_dc.gameObject.SetActive(true);


                    // Only the basic shop offers to sell useless items.
                    ShowAutosellBox();
                    break;
                }
            case ShopType.PvpShop:
                {
                    ui.label_name.text = MLString.PvpShopName;
                    int stardust = GameRuntimeData.userinfo.stardust;
                    ui.label_money.text = stardust.ToString();
                    label_coin_type_text = "token_1";
                    break;
                }
            case ShopType.UnionShop:
                {
                    // Only the union shop shows the help button.
                    ui.btn_help.gameObject.SetActive(true);
                    ui.label_name.text = MLString.UnionShopName;

                    //加入了联盟
                    if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id > 0)
                    {
                        // Members see their construct points and dragon coins; players outside a
                        // union see zeros.
                        ui.label_name.text = MLString.UnionShopName;
                        ui.label_money.text = GameRuntimeData.GameUserInfo.userInfo.sociaty_construct.ToString();
                        ui.label_dc.text = GameRuntimeData.GameUserInfo.userInfo.dragon_coin.ToString();
                    }
                    else //未加入联盟
                    {
                        ui.label_name.text = MLString.UnionShopName;
                        ui.label_money.text = "0";
                        ui.label_dc.text = "0";
                    }

                    // Icon names are set by sprite name; label_coin_type_text ends up on
                    // sprite_coin_type below.
                    label_coin_type_text = "token_5";
                    ui.sprite_dc.spriteName = "token_6";
                    ui.label_dc.gameObject.SetActive(true);
                    break;
                }
            case ShopType.MatchShop:
                {
                    ui.label_name.text = MLString.MatchShopName;
                    int medal = GameRuntimeData.userinfo.medal;
                    ui.label_money.text = medal.ToString();
                    label_coin_type_text = "token_2";
                    break;
                }
            case ShopType.The12PalaceShop:
                {
                    ui.label_name.text = MLString.ChallengeShopName;
                    int challenge_coin = GameRuntimeData.userinfo.challenge_coin;
                    ui.label_money.text = challenge_coin.ToString();
                    label_coin_type_text = "token_4";
                    break;
                }
            case ShopType.CrystalMineShop:
                {
                    ui.label_name.text = MLString.MineBattleShopName;
                    // The balance is the count of item 200076, the same item InitShopList and pay
                    // type 11 in ShopRefresh use, so the label matches the affordability check.
                    int itmCount = GameRuntimeData.GetItemCount(200076);
                    ui.label_money.text = itmCount.ToString();
                    label_coin_type_text = "token_8";
                    break;
                }
            case ShopType.SummonShop:
                {
                    // Summon shop shows the same money and gem pair as the basic shop.
                    ui.label_name.text = MLString.BlowBallonFunStore;
                    ui.label_money.text = GameRuntimeData.GameUserInfo.userInfo.money.ToString();
                    label_coin_type_text = "main_icon_jq";
                    ui.label_dc.text = GameRuntimeData.GameUserInfo.userInfo.gem.ToString();
                    ui.sprite_dc.spriteName = "main_icon_zs";
                    ui.label_dc.gameObject.SetActive(true);
                    break;
                }
        }

        // Stays an empty sprite name for any type with no case above.
        ui.sprite_coin_type.spriteName = label_coin_type_text;

        this.ui.label_time.text = MLString.Text00363;

        if (mShopType == ShopType.UnionShop)
        {
            // The union shop has no paid refresh button; every other type gets one bound to
            // OnBtnRefresh.
            ui.btn_update.gameObject.SetActive(false);
        }
        else
        {
            ui.btn_update.gameObject.SetActive(true);
            GenericHelper.NGUIOnClickSound(ui.btn_update.gameObject, this.OnBtnRefresh, string.Empty);
        }

        // Decides whether the items come from the cache or from a new server fetch.
        AutoRefresh();
    }

    /// <summary>
    /// Asks the server for the current shop's list, then rebuilds the grid, which re-reads the
    /// cache through InitShopList.
    /// </summary>
    void GetNewShopData()
    {
        GetShopRequest request = new GetShopRequest();
        ShopRefreshType type = GetRefreshType(mShopType);
        request.type = (int)type;

        WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<GetShopRequest, PublicResponse>(
            WWWURL.getShop,
            request,
            response =>
            {
                this.StartCoroutine(UpdateItemList());
            },
            true,
            true,
            100f
            );
    }

    /// <summary>
    /// Finds the latest daily reset boundary at 21:00 server time and fetches new data if the
    /// stored refresh stamp is older than that boundary; otherwise it rebuilds from the cache.
    /// </summary>
    public virtual void AutoRefresh()
    {
        bool refreshNewData = false;

        GameObject masked = GenericHelper.FindChildByName(mUIRoot, "Panel_mask", true);
        int nowtime = GameRuntimeData.userinfo.now_server_time;
        // The same challengerefresh_time stamp is compared for every shop type.
        int refreshat = GameRuntimeData.userinfo.challengerefresh_time;
        System.DateTime day_reset = MyTime.ConvertUnixTimeToDateTime(nowtime);
        System.DateTime day_reset1 = MyTime.ConvertUnixTimeToDateTime(refreshat);
        int today_time = 0;
        // Before 21:00 the boundary is midnight minus 3 hours, which is 21:00 the day before: at
        // 10:00 on day D it is 21:00 on D-1, while at 22:30 on D it is 21:00 on D.
        if (day_reset.Hour < 21)
        {
            int y1 = day_reset.Year;
            int m1 = day_reset.Month;
            int d1 = day_reset.Day;
            System.DateTime last_day = new System.DateTime(y1, m1, d1, 0, 0, 0);
            today_time = MyTime.ConvertDateTimeToUnixTime(last_day);
            today_time = today_time - 3 * 3600;
        }
        else
        {
            int y1 = day_reset.Year;
            int m1 = day_reset.Month;
            int d1 = day_reset.Day;
            System.DateTime last_day = new System.DateTime(y1, m1, d1, 21, 0, 0);
            today_time = MyTime.ConvertDateTimeToUnixTime(last_day);
        }
        // Panel_mask starts hidden and is shown only for a player without a union who opens the
        // union shop.
        masked.SetActive(false);
        if (mShopType == ShopType.UnionShop)
        {
            if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
            {
                masked.SetActive(true);
                // Setting the boundary one past the stamp makes refreshat < today_time true, so
                // the union shop always fetches from the server in this case.
                today_time = refreshat + 1;
            }
        }
        else
        {
            masked.SetActive(false);
        }

        GameObject pgomask = GenericHelper.FindChildByName(mUIRoot, "Panel_pgo_mask", true);
        if (pgomask != null)
        {
            // Covers the grid while it loads; UpdateItemList hides it again once the widgets are
            // built.
            pgomask.SetActive(true);
        }

        if (refreshat < today_time)
        {
            refreshNewData = true;
        }

        // A stale stamp always goes to the server; otherwise the cache is used unless it is null
        // or empty.
        if (refreshNewData)
        {
            // 向服务器请求new data
            GetNewShopData();
        }
        else
        {
            InitShopList();

            if (shoplist == null || shoplist.Count == 0)
            {
                GetNewShopData();
            }
            else
            {
                StartCoroutine(UpdateItemList());
            }
        }
    }

    public virtual void OnBtnClose(GameObject go)
    {
        // Recharge rows are removed before leaving, whatever the return target.
        foreach(ShopRechargeItem item in rechargeItemList)
        {
            Destroy(item.gameObject);
        }
        rechargeItemList.Clear();

        // Goes back to the scene given to setfrom; most branches also clear IsBackToHero.
        switch (this.mBackState)
        {
            case ShopBackState.StateMainmenu:
                {
                    StateMainMenu.share.ToMainStage();
                    break;
                }
            case ShopBackState.StateArenaPVP:
                {
                    StateArenaPVP.share.ToStateMain(null);
                    // Reset after navigating, so the flag does not carry over to the next time the
                    // shop opens.
                    if (GameRuntimeData.IsBackToHero)
                    {
                        GameRuntimeData.IsBackToHero = false;
                    }
                    break;
                }
            case ShopBackState.StateUnionLobby:
                {
                    // With IsBackToHero set, the union path goes to the equipment screen and opens
                    // its goto widget instead of returning to the lobby.
                    if (GameRuntimeData.IsBackToHero)
                    {
                        StateMainMenu.share.ToEquipNew();
                        GameRuntimeData.IsBackToHero = false;
                        WidgetStateEquipGoto.Create(StateMainMenu.share, uiroot, false);
                    }
                    else
                    {
                        StateUnionLobby.share.ToNull();
                    }
                    break;
                }
            case ShopBackState.StateHero:
                {
                    // StateHero navigates nowhere and leaves the flags as they are.
                    break;
                }
            case ShopBackState.StateMatch:
                {
                    // Picks the match screen by the current PvP mode; if the mode is none of the
                    // three, nothing navigates here.
                    if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Strength5v5)
                    {
                        StateArenaMatching.share.ToStateMain();
                    }
                    if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Fair3v3)
                    {
                        StateRealTime.share.ToStateMain();
                    }
                    if (WidgetStatePvpMode.mPvpMode == WidgetStatePvpMode.PvpMode.Strength3v3)
                    {
                        StrengthRealTime.share.ToStateMain();
                    }
                    if (GameRuntimeData.IsBackToHero)
                    {
                        GameRuntimeData.IsBackToHero = false;
                    }
                    break;
                }
            case ShopBackState.StateCrusade:
                {
                    if (GameRuntimeData.IsBackToHero)
                    {
                        // With IsBackToHero set, closing from the crusade goes to the equipment
                        // screen instead of the crusade main view.
                        StateMainMenu.share.ToEquipNew();
                        GameRuntimeData.IsBackToHero = false;
                    }
                    else
                    {
                        StateCrusade.share.ToCrusadeMain();
                        StateCrusade.share.ToState();
                    }
                    break;
                }
            case ShopBackState.StateBlowBallon:
                {
                    StateDrawCard.share.ToNull();
                    if (GameRuntimeData.IsBackToHero)
                    {
                        GameRuntimeData.IsBackToHero = false;
                    }
                    break;
                }
            case ShopBackState.StateMineBattle:
                {
                    StateMineBattle.share.ToNull();
                    if (GameRuntimeData.IsBackToHero)
                    {
                        GameRuntimeData.IsBackToHero = false;
                    }
                    break;
                }
            default:
                {
                    // Unlisted targets, StateNone included, pop the parent state and clear both
                    // back flags.
                    this.stateParent.RollbackState();
                    GameRuntimeData.IsBackToHero = false;
                    GameRuntimeData.IsBackToLevelSelectHero = false;
                    break;
                }
        }
    }

    public string GetShopName(ShopType shopType)
    {
        // Starts at the normal store name, so any type not listed gets that name.
        string result = MLString.NormalStore;
        switch(shopType)
        {
            case ShopType.BasicShop:
                result = MLString.NormalStore;
                break;
            case ShopType.PvpShop:
                result = MLString.PvpShopName;
                break;
            case ShopType.UnionShop:
                result = MLString.UnionShopName;
                break;
            case ShopType.MatchShop:
                result = MLString.MatchShopName;
                break;
            case ShopType.The12PalaceShop:
                result = MLString.ChallengeShopName;
                break;
            case ShopType.CrystalMineShop:
                result = MLString.MineBattleShopName;
                break;
            case ShopType.SummonShop:
                result = MLString.BlowBallonFunStore;
                break;
            case ShopType.recharge:
                result = MLString.Text00320;
                break;
        }
        return result;
    }

    /// <summary>
    /// Maps the selected mShopType to the server's refresh category; types with no case, recharge
    /// among them, keep BasicShopRefreshType.
    /// </summary>
    public ShopRefreshType GetRefreshType(ShopType shopType)
    {
        ShopRefreshType type = ShopRefreshType.BasicShopRefreshType;
        switch (mShopType)
        {
            case ShopType.BasicShop:
                type = ShopRefreshType.BasicShopRefreshType;
                break;
            case ShopType.PvpShop:
                type = ShopRefreshType.PvpShopRefreshType;
                break;
            case ShopType.UnionShop:
                type = ShopRefreshType.UnionShopRefreshType;
                break;
            case ShopType.MatchShop:
                type = ShopRefreshType.MatchShopRefreshType;
                break;
            case ShopType.The12PalaceShop:
                type = ShopRefreshType.The12PalaceShopRefreshType;
                break;
            case ShopType.CrystalMineShop:
                type = ShopRefreshType.CrystalMineRefreshType;
                break;
            case ShopType.SummonShop:
                type = ShopRefreshType.SummonShopRefreshType;
                break;
        }
        return type;
    }

    public virtual void OnBtnRefresh(GameObject go)
    {
        // Refreshes the shop that is open now.
        ShopRefreshType type = GetRefreshType(mShopType);
        ShopRefresh(type);
    }

    /// <summary>
    /// Returns whether the shop may open and shows the unlock message as a tip when it may not;
    /// recharge, basic, summon and any unlisted type are always open.
    /// </summary>
    private bool CheckUnlock(ShopType type)
    {
        bool result = true;
        string message = string.Empty;
        switch (type)
        {
            case ShopType.recharge:
                break;
            case ShopType.BasicShop:
                break;
            case ShopType.UnionShop:
                // The union result and its message come from separate calls.
                result = UnlockHelper.UnionUnlock();
                message = UnlockHelper.GetUnionUnlockMessage();
                break;
            case ShopType.PvpShop:
                {
                    bool tmp;
                    string tmpMsg;

                    // Each adventure-gated shop uses the unlock state of its matching adventure
                    // type.
                    UnlockHelper.AdventureUnlock(AdventureType.AdvRanking, out tmp, out tmpMsg);
                    result = tmp;
                    message = tmpMsg;
                    break;
                }
            case ShopType.MatchShop:
                {
                    bool tmp;
                    string tmpMsg;

                    UnlockHelper.AdventureUnlock(AdventureType.AdvMatching, out tmp, out tmpMsg);
                    result = tmp;
                    message = tmpMsg;
                    break;
                }
            case ShopType.The12PalaceShop:
                {
                    bool tmp;
                    string tmpMsg;

                    UnlockHelper.AdventureUnlock(AdventureType.AdvCrusade, out tmp, out tmpMsg);
                    result = tmp;
                    message = tmpMsg;
                    break;
                }
            case ShopType.CrystalMineShop:
                {
                    bool tmp;
                    string tmpMsg;

                    UnlockHelper.AdventureUnlock(AdventureType.AdvMineBattle, out tmp, out tmpMsg);
                    result = tmp;
                    message = tmpMsg;
                    break;
                }
            case ShopType.SummonShop:
                break;
        }
        if (!result)
        {
            TopbarPanel.PopupTip(string.Empty, message);
        }
        return result;
    }

    private void OnBtnHelp(GameObject go)
    {
        WidgetStateHelp.Create(this, MLString.UnionStoreHelp, null);
    }

    /// <summary>
    /// Works out the price of the next refresh, checks the balance in the pay currency, and opens a
    /// confirm box; the paid request goes out only after the player confirms.
    /// </summary>
    public void ShopRefresh(ShopRefreshType type)
    {

        int shopType = (int)type;
        int total_num = 0;
        foreach (Shop s in GameInfoDatabase.info.shop)
        {
            if (s.type == shopType)
            {
                if (total_num < s.position)
                {
                    total_num = s.position;
                }
            }
        }
        ShopRefresh shpr;
        // The cost row is chosen by refresh category and by how many refreshes have already been
        // made, so the price can change with refreshTime.
        shpr = GameInfoDatabase.FindRefreshShop(shopType, this.refreshTime);
        int cost = shpr.spendnumber;
        int expendtype = shpr.spendtype;
        string payStr = string.Empty;
        bool hasEnoughMoney = false;
        // The daily refresh limit comes from the player's VIP level row.
        int shoprefresh = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].refresh_shop;
        // Chooses the currency label and affordability check by pay type; any type not listed
        // leaves payStr empty and hasEnoughMoney false.
        switch (expendtype)
        {
            case 1:
                payStr = MLString.Text00005;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.money;
                break;
            case 2:
                payStr = ":zs";
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.gem;
                break;
            case 3:
                payStr = MLString.Text00144;
                break;
            case 4:
                payStr = MLString.Text00015;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.stardust;
                break;
            case 5:
                payStr = MLString.Text00017;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.challenge_coin;
                break;
            case 7:
                payStr = MLString.Text_MoShi;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.magic_stone;
                break;
            // Types 6 and 8 are both checked against medals.
            case 6:
            case 8:
                payStr = MLString.Text_RongYuXunZhang;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.medal;
                break;
            case 9:
                payStr = MLString.gonghuibi;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.sociaty_construct;
                break;
            case 11:
                payStr = MLString.MineBattleShopText;
                // Pay type 11 is checked against the count of the same item the crystal mine
                // balance shows.
                hasEnoughMoney = cost <= GameRuntimeData.GetItemCount(200076);
                break;
            case (int)CarryType.BALLONSHOP:
                payStr = MLString.Ballon_StongName;
                hasEnoughMoney = cost <= GameRuntimeData.userinfo.crystal;
                break;
        }
        // Shows used/limit, so 2 refreshes out of a VIP limit of 5 reads "2/5".
        string confirm_str = refreshTime + "/" + shoprefresh;
        string message = string.Format(MLString.Text00493, cost, payStr, confirm_str);

        StateManager widgetStateConfirmBox_stateManager = StateManager.share;
        GameObject widgetStateConfirmBox_parent_uiroot = StateManager.share.ngui_2d_root;
        bool widgetStateConfirmBox_isRootState = true;
        WarningBoxData warningBoxData = new WarningBoxData();
        warningBoxData.head = MLString.Refresh_All;
        warningBoxData.body = message;
        // The balance check, the limit and the cost are captured when the box opens; they are not
        // recomputed when the player answers.
        WidgetStateConfirmBox.Create(widgetStateConfirmBox_stateManager, widgetStateConfirmBox_parent_uiroot, widgetStateConfirmBox_isRootState,  warningBoxData, new Action<int>((reply) =>
        {
            // Reply 1 is confirm; any other reply only clears the popup flag.
            if (reply == 1)
            {
                popUpCloseCallBack();
                widgetStateConfirmBoxCollBack(hasEnoughMoney, shoprefresh, expendtype, cost, type, payStr);
            }
            else
            {
                popUpCloseCallBack();
            }
        }),
        true);
        // Marks a popup as open so the back key does not close the shop underneath it. This flag
        // is cleared when the box is answered.
        isPopUp = true;
    }

    private void popUpCloseCallBack()
    {
        isPopUp = false;
    }

    /// <summary>
    /// Runs after the player confirms: stops here if the balance was short or the limit is reached,
    /// otherwise sends the refresh request.
    /// </summary>
    private void widgetStateConfirmBoxCollBack(bool hasEnoughMoney, int shoprefresh, int expendtype, int cost, ShopRefreshType type, string payStr)
    {
        //是否有足够货币
        if (hasEnoughMoney)
        {
            // The limit is checked after the balance; with a limit of 5 and refreshTime 5, the tip
            // shows and no request is sent.
            if (this.refreshTime >= shoprefresh)
            {
                MessageBoxMgr.instance.PopTip("", MLString.TextShopRefreshTimes);
                return;
            }

            // On the fenvevia platform, gem spending (pay type 2) is also reported to the third-party
            // tracker before the request is sent.
            if (Config.Get().ThirdParty == ThirdPartyType.fenvevia
                && expendtype == 2)
            {
                int unicount = cost;
                UniCloudHelper.trackconsumecoin(MLString.Text00007, unicount, "consume_coin", "consume_coin");
            }

            // The request carries the refresh category; the price is not sent with it.
            RefreshShopNewRequest request = new RefreshShopNewRequest();
            request.type = (int)type;

            WWWRequest wwwRequest = WWWRequestHelper.SendRequest2<RefreshShopNewRequest, PublicResponse>(
                WWWURL.refreshShop,
                request,
                response =>
                {
                    // A failed status changes nothing on screen.
                    if (response.status)
                    {
                        // Covers the grid again while UpdateItemList rebuilds from the updated
                        // cache.
                        GameObject pgomask = GenericHelper.FindChildByName(mUIRoot, "Panel_pgo_mask", true);
                        if (pgomask != null)
                        {
                            pgomask.SetActive(true);
                        }

                        this.StartCoroutine(UpdateItemList());

                        // Lets the scene the player came from update its own display after the
                        // refresh.
                        switch (mShopType)
                        {
                            case ShopType.BasicShop:
                                break;
                            case ShopType.The12PalaceShop:
                                if (StateCrusade.share != null)
                                {
                                    StateCrusade.share.UpdateUI();
                                }
                                break;
                            case ShopType.PvpShop:
                                if (StateArenaPVP.share != null)
                                {
                                    StateArenaPVP.share.UpdateUI();
                                }
                                break;
                            case ShopType.MatchShop:
                                if (StateArenaMatching.share != null)
                                {
                                    StateArenaMatching.share.RefreshUI();
                                }
                                break;
                            case ShopType.UnionShop:
                                if (StateUnionLobby.share != null)
                                {
                                }
                                break;
                            case ShopType.SummonShop:
                                break;
                        }
                    }
                },
                true,
                true,
                100f
                );
        }
        else //货币不足
        {
            // Short of currency: shows a warning built with the currency label, and its callback
            // does nothing.
            WarningBoxData warningBoxData = new WarningBoxData();
            warningBoxData.head = MLString.Text00003;
            warningBoxData.body = string.Format(MLString.current_lack, payStr);
            TStateWarningBox.Create(warningBoxData, new Action<int>((action) =>
            {
                return;
            }));
        }
    }

    private void GotoRecharge()
    {
        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false);
    }

    /// <summary>
    /// Copies the selected shop's balances, item list and refresh count from the runtime user data;
    /// a type with no case leaves all four fields as they were.
    /// </summary>
    protected void InitShopList()
    {
        switch (mShopType)
        {
            case ShopType.recharge:
                {
                    // Recharge has no item list and no refresh count, but keeps money and gems for
                    // display.
                    this.mcoin = GameRuntimeData.userinfo.money;
                    this.mcoin2 = GameRuntimeData.userinfo.gem;
                    this.shoplist = null;
                    this.refreshTime = 0;

                    break;
                }

            case ShopType.BasicShop:
                {
                    this.mcoin = GameRuntimeData.userinfo.money;
                    this.mcoin2 = GameRuntimeData.userinfo.gem;
                    this.shoplist = GameRuntimeData.userinfo.mysteryshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshmynortime;

                    break;
                }
            case ShopType.The12PalaceShop:
                {
                    this.mcoin = GameRuntimeData.userinfo.challenge_coin;
                    // -1 marks "no secondary currency", which makes UpdateItemList hide label_dc.
                    this.mcoin2 = -1;
                    this.shoplist = GameRuntimeData.userinfo.challengeshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshchallengetime;

                    break;
                }

            case ShopType.PvpShop:
                {
                    this.mcoin = GameRuntimeData.userinfo.stardust;
                    this.mcoin2 = -1;
                    this.shoplist = GameRuntimeData.userinfo.pvpshop;
                    this.refreshTime = GameRuntimeData.userinfo.pvpshoprefreshtime;

                    break;
                }

            case ShopType.CrystalMineShop:
                {
                    this.mcoin = GameRuntimeData.GetItemCount(200076);

                    this.mcoin2 = -1;
                    this.shoplist = GameRuntimeData.userinfo.mineshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshminetime;

                    break;
                }

            case ShopType.MatchShop:
                {
                    this.mcoin = GameRuntimeData.userinfo.medal;

                    this.mcoin2 = -1;
                    this.shoplist = GameRuntimeData.userinfo.grabchestshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshgrabchesttime;
                    break;
                }

            case ShopType.UnionShop:
                {
                    // 联盟商店
                    if (GameRuntimeData.GameUserInfo.userInfo.sociaty_id == 0)
                    {
                        // Outside a union both union balances read as zero; the cached union list
                        // is still loaded.
                        this.mcoin = 0;
                        this.mcoin2 = 0;
                    }
                    else
                    {
                        this.mcoin = GameRuntimeData.GameUserInfo.userInfo.sociaty_construct;
                        this.mcoin2 = GameRuntimeData.GameUserInfo.userInfo.dragon_coin;
                    }

                    this.shoplist = GameRuntimeData.userinfo.sociatyshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshsociatytime;

                    break;
                }
            case ShopType.SummonShop:
                {
                    this.mcoin = GameRuntimeData.userinfo.money;
                    this.mcoin2 = GameRuntimeData.userinfo.gem;
                    this.shoplist = GameRuntimeData.userinfo.balloonshop;
                    this.refreshTime = GameRuntimeData.userinfo.refreshballoontime;
                    break;
                }
        }
    }

    /// <summary>
    /// Rebuilds the item grid from the cache; it expects a non-null shoplist, and recharge, the one
    /// type InitShopList sets to null, is sent to UpdateRecharge by SelectShop instead.
    /// </summary>
    public virtual IEnumerator UpdateItemList()
    {
        // Set before any widget is touched, so menu clicks are ignored during the rebuild.
        UpdateItemList_isbusy = true;

        if (this.drawrewards.Count > 0)
        {
            this.drawrewards.Clear();
        }
        // Reloads the balances and the list, so data written by a server response that just
        // arrived is picked up.
        InitShopList();

        UIScrollView sv = ui.pgo_shop_scroll_view.GetComponent<UIScrollView>();
        // Scrolls back to the top before the old rows are removed.
        sv.ResetPosition();
        ui.label_money.text = this.mcoin.ToString();

        //充值币存在，则显示
        if (mcoin2 >= 0)
        {
            ui.label_dc.gameObject.SetActive(true);
            ui.label_dc.text = this.mcoin2.ToString();
        }
        else
        {
            ui.label_dc.gameObject.SetActive(false);
        }

        GameObject ItemPrefb = ResManager.LoadNGUIRes("ui_arena_shop_item");
        // Old widgets are destroyed before new ones are added, so the grid never holds two
        // generations of items.
        ResetItemList();

        UpdateTopBar();

        GameObject grid = GenericHelper.FindChildByName(ui.pgo_shop_scroll_view, "grid_shop", false);

        // One widget per cached entry, added in list order.
        for (int i = 0; i < shoplist.Count; i++)
        {
            ShopBaseItem item = shoplist[i];
            GameObject listItem = NGUITools.AddChild(grid, ItemPrefb);
            BaseShopItem baseShopItem = BaseShopItem.Get(listItem);

            if (mShopType == ShopType.UnionShop)
            {
                // The first GetUnionShopCount() entries use the normal setup and the rest use the
                // union variant with their index; with a count of 6 and 10 entries, indexes 0 to 5
                // are normal and 6 to 9 use the variant.
                if (i < GetUnionShopCount())
                {
                    baseShopItem.Init(item);
                }
                else
                {
                    baseShopItem.InitUnionShopItem(item, i);
                }
            }
            else
            {
                baseShopItem.Init(item);
            }

            m_itemList.Add(baseShopItem);
        }

        // Lays out the grid on NGUI's next update, not right away.
        grid.GetComponent<UIGrid>().repositionNow = true;

        // The busy flag is held for one more frame, so clicks wait until the layout has run.
        yield return null;

        UpdateItemList_isbusy = false;

        GameObject pgomask = GenericHelper.FindChildByName(mUIRoot, "Panel_pgo_mask", true);
        if (pgomask != null)
        {
            // Hides the loading cover that AutoRefresh or a refresh response showed.
            pgomask.SetActive(false);
        }
    }

    private IEnumerator rewardwait(GameObject grid, GameObject ItemPrefb)
    {
        if (drawrewards.Count <= 0)
        {
            isdrawshop = false;
            yield return null;
            StartCoroutine(rewardwait(grid, ItemPrefb));
        }
        else
        {
            for (int i = 0; i < drawrewards.Count; i++)
            {
                int index = i;
                GameObject listItem = NGUITools.AddChild(grid, ItemPrefb);
                BaseShopItem baseShopItem = BaseShopItem.Get(listItem);
                baseShopItem.Init(drawrewards[index], index);

                m_itemList.Add(baseShopItem);
            }
            grid.GetComponent<UIGrid>().repositionNow = true;
            yield return null;
            isdrawshop = true;
        }
    }

    /// <summary>
    /// 更新商店
    /// </summary>
    public void UpdateItemListAfterBuy(ShopBaseItem baseItem)
    {
        // Reloads the balances after a purchase and marks the bought widget without rebuilding the
        // grid, except in the union shop.
        InitShopList();
        ui.label_money.text = this.mcoin.ToString();

        //充值币存在，则显示
        if (mcoin2 >= 0)
        {
            ui.label_dc.gameObject.SetActive(true);
            ui.label_dc.text = this.mcoin2.ToString();
        }
        else
        {
            ui.label_dc.gameObject.SetActive(false);
        }

        // Matches by id and stops at the first match, so only one widget is marked.
        for (int i = 0; i < m_itemList.Count; i++)
        {
            if (m_itemList[i].GetId() == baseItem.id)
            {
                if (mShopType == ShopType.UnionShop)
                {
                    // StartCoroutine runs UpdateItemList up to its first yield right away, so by
                    // the next line m_itemList has been rebuilt and index i refers to the new
                    // widget in the same position.
                    StartCoroutine(UpdateItemList());
                    m_itemList[i].IsShoped();
                }
                else
                {
                    m_itemList[i].IsShoped();
                }
                break;
            }
        }

        // Updates the top bar, which does nothing while no topbar panel is attached.
        UpdateTopBar();
    }

    public void UpdateItemListAfterBuy(drawRewards baseItem)
    {
        // Clears the reward entries so nextrewardwait waits for a fresh set.
        if (this.drawrewards.Count > 0)
        {
            this.drawrewards.Clear();
        }
        InitShopList();

        StartCoroutine(nextrewardwait());
    }

    /// <summary>
    /// Polls once a frame, each time by starting a new coroutine, until drawrewards has entries,
    /// then marks as bought the widgets whose reward at the same index has state 1.
    /// </summary>
    private IEnumerator nextrewardwait()
    {
        if (drawrewards.Count <= 0)
        {
            yield return null;
            StartCoroutine(nextrewardwait());
        }
        else
        {
            ui.label_money.text = this.mcoin.ToString();
            for (int i = 0; i < drawrewards.Count; i++)
            {
                if (drawrewards[i].state == 1)
                {
                    m_itemList[i].IsBallonShoped();
                }
            }
            UpdateTopBar();
            yield return null;
        }
    }

    /// <summary>
    /// Returns how many union entries use the normal setup: the shop_num of the guild-basic row
    /// whose level matches the union's shop level, taking level 1 when there is no union.
    /// </summary>
    private int GetUnionShopCount()
    {
        int current_shop_num = 0;
        int shoplevel = 1;

        if (GameRuntimeData.GameUserInfo.userSociaty != null)
        {
            shoplevel = GameRuntimeData.GameUserInfo.userSociaty.shop_level;
        }

        // If several rows share the level the last one wins; if none does the result is 0, so
        // every union entry uses the union variant.
        foreach (SociatyBasic sb in GameInfoDatabase.info.sociatyBasic)
        {
            if (sb.level == shoplevel)
            {
                current_shop_num = sb.shop_num;
            }
        }
        return current_shop_num;
    }

    /// <summary>
    /// Also creates m_itemList on first use; UpdateItemList and OnLeave both go through here.
    /// </summary>
    public void ResetItemList()
    {
        if (m_itemList == null)
        {
            m_itemList = new List<BaseShopItem>();
        }

        foreach (BaseShopItem item in m_itemList)
        {
            item.DestroyMe();
        }

        m_itemList.Clear();
    }

    /// <summary>
    /// A null item is ignored; otherwise the shared buy box is made on first use, tagged with the
    /// current refresh category and filled with the item.
    /// </summary>
    public void ShowBuyBox(ShopBaseItem baseItem)
    {
        if (baseItem == null)
        {
            return;
        }
        if (mBuyBox == null)
        {
            mBuyBox = MysticShopBuyBox.Create();

            mBuyBox.Init(this.gameObject);
        }
        var type = GetRefreshType(mShopType);
        mBuyBox.SetType((int)type);
        mBuyBox.gameObject.SetActive(true);

        mBuyBox.UpdateUI(baseItem);
    }

    /// <summary>
    /// Same as the other overload but for a reward entry and its index in the grid.
    /// </summary>
    public void ShowBuyBox(drawRewards baseItem,int index)
    {
        if (baseItem == null)
        {
            return;
        }
        if (mBuyBox == null)
        {
            mBuyBox = MysticShopBuyBox.Create();

            mBuyBox.Init(this.gameObject);
        }
        var type = GetRefreshType(mShopType);
        mBuyBox.SetType((int)type);
        mBuyBox.gameObject.SetActive(true);

        mBuyBox.UpdateUI(baseItem,index);
    }

    /// <summary>
    /// Shows what a purchase granted, using the static shop row for the item id; closing the popup
    /// marks the item bought and clears isPopUp.
    /// </summary>
    public virtual void ShowReward(ShopBaseItem baseItem)
    {
        Shop shopItem = GameInfoDatabase.FindShop(baseItem.id);
        var rewardDetail = RewardUtils.Convert(shopItem);
        RewardShow.Create(this.mUIRoot, false, false, string.Empty).Init(rewardDetail, () =>
        {
            UpdateItemListAfterBuy(baseItem);
            isPopUp = false;
        });
        // Set after the popup is created; the close callback resets it.
        isPopUp = true;

        // Updates the linked scene's UI right away; the union shop updates its own top bar
        // instead.
        switch (this.mShopType)
        {
            case ShopType.BasicShop:
                break;
            case ShopType.The12PalaceShop:
                if (StateCrusade.share != null)
                {
                    StateCrusade.share.UpdateUI();
                }
                break;
            case ShopType.PvpShop:
                if (StateArenaPVP.share != null)
                {
                    StateArenaPVP.share.UpdateUI();
                }
                break;
            case ShopType.MatchShop:
                if (StateArenaMatching.share != null)
                {
                    StateArenaMatching.share.RefreshUI();
                }
                break;
            case ShopType.UnionShop:
                if (UnionStoreTopbar.Share != null)
                {
                    UnionStoreTopbar.Share.UpdateTopbar();
                }
                break;
            case ShopType.SummonShop:
                break;
            case ShopType.CrystalMineShop:
                break;
            default:
                break;
        }
    }

    public virtual void ShowReward(drawRewards baseItem)
    {
        List<RewardInfo> rewards = new List<RewardInfo>();
        rewards = RewardInfo.Convert(baseItem.reward);
        RewardInfo reward = new RewardInfo();
        if (rewards.Count > 0)
        {
            reward = rewards[0];
        }
        // Shows the entry's rewards as they are; closing the popup starts the wait for new reward
        // entries.
        RewardShow.Create(this.mUIRoot, false, false, string.Empty).Init(baseItem.reward, () =>
        {
            UpdateItemListAfterBuy(baseItem);
        });
    }


    private void CreateTopBar()
    {
        if (m_widget_topbar != null)
        {
            m_widget_topbar = null;
        }

        m_widget_topbar = WidgetStateTopbar.Create(this, this.mUIRoot, false);

        m_topbar = TopbarPanel.Attach(this.mUIRoot);

        GameObject obj = GenericHelper.FindChildByName(m_topbar.gameObject, "pos", true);
        if (obj != null)
        {
            obj.transform.localPosition = new Vector3(-285f, -30f, 0f);
        }
    }

    /// <summary>
    /// Does nothing while no topbar panel is attached.
    /// </summary>
    public void UpdateTopBar()
    {
        if (m_topbar != null)
        {
            m_topbar.UpdateTopbar();
        }
    }

    /// <summary>
    /// Lists every held item whose definition is of the Useless type, adds up its sell value and
    /// shows the sell box only if at least one such item exists.
    /// </summary>
    public void ShowAutosellBox()
    {
        int item_price_count = 0;
        bool not_zero = false;
        RandRewardDetail item_reward = new RandRewardDetail();

        foreach (UserItem item in GameRuntimeData.GameUserInfo.userItem.Values)
        {
            // Items with a count of zero or less, and ids with no definition, are skipped.
            if (item.number > 0)
            {
                Item component_item = GameInfoDatabase.FindItem(item.item_id);
                item_reward.type = (int)CarryType.ITEM;
                item_reward.object_id = item.item_id;
                if (component_item != null && component_item.type == (int)ItemType.Useless)
                {
                    not_zero = true;
                    // The total builds up as the loop goes, so each widget receives the sum up to
                    // and including itself: 3 items at 10 and then 2 at 5 give 30 to the first and
                    // 40 to the second.
                    item_price_count += component_item.sell_price * item.number;

                    GameObject go = NGUITools.AddChild(ui.grid_auto_sell.gameObject, ui.pgo_auto_sell_item);
                    go.SetActive(true);
                    MysticStoreAutosellItem mystic_store_auto_sell_item = MysticStoreAutosellItem.Get(go);
                    mystic_store_auto_sell_item.Init(item, component_item, item_reward, item_price_count);
                }
            }
        }

        ui.grid_auto_sell.repositionNow = true;

        // With nothing to sell the box stays hidden, although the grid still gets its reposition.
        if (!not_zero)
        {
            return;
        }

        ui.pgo_auto_sell_box.SetActive(true);
        // The label shows the final total after the loop.
        ui.label_auto_sell_price.text = item_price_count.ToString();
        GenericHelper.NGUIOnClickSound(ui.btn_ok.gameObject, this.OnAutoSellConfirm, string.Empty);
        GenericHelper.NGUIOnClickSound(ui.btn_auto_sell_cancel.gameObject, this.OnAutoSellCancel, string.Empty);
    }

    public void HideAutosellBox()
    {
        if (ui.pgo_auto_sell_box == null)
        {
            return;
        }

        ui.pgo_auto_sell_box.SetActive(false);
    }

    /// <summary>
    /// Asks the server to sell all useless items; on success the box is hidden and the top bar
    /// updated, while the grid widgets stay in place.
    /// </summary>
    private void OnAutoSellConfirm(GameObject go)
    {
        WWWRequest request = WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.saleUselessItem, new Action<PublicResponse>(response =>
        {
            if (response.status)
            {
                HideAutosellBox();
                UpdateTopBar();
            }
        }), true, true, 100f);
    }

    private void OnAutoSellCancel(GameObject go)
    {
        HideAutosellBox();
        if (ui.grid_auto_sell.transform.childCount > 1)
        {
            // Keeps the first child and removes the rest; Destroy is deferred to the end of the
            // frame, so childCount does not change during the loop.
            for (int i = 1; i < ui.grid_auto_sell.transform.childCount; ++i)
            {
                Destroy(ui.grid_auto_sell.transform.GetChild(i).gameObject);
            }
            ui.grid_auto_sell.repositionNow = true;
        }
    }

    /// <summary>
    /// An open buy box takes the back key first; otherwise the shop closes unless a popup is open.
    /// </summary>
    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        if (this.mBuyBox != null && this.mBuyBox.gameObject.activeSelf)
        {
            this.mBuyBox.onBackKey();
        }
        else
        {
            if (!isPopUp)
            {
                this.OnBtnClose(null);
            }
        }
    }

    /// <summary>
    /// Rebuilds the recharge list: it sets the header currencies, removes the old rows, then adds
    /// one row per product that passes the language and type filters, waiting a short time between
    /// rows.
    /// </summary>
    public IEnumerator UpdateRecharge()
    {
        GameObject scrollObj = GenericHelper.FindChildByName(mUIRoot, "ScrollView_Recharge", true);
        if (scrollObj != null)
        {
            mRechargeScrollView = scrollObj.GetComponent<UIScrollView>();
        }

        mRecharge_TableObj = GenericHelper.FindChildByName(mUIRoot, "Table_Recharge", true);
        // Table_Recharge has no null check, unlike the scroll view, so the recharge UI must
        // contain it.
        mRecharge_Table = mRecharge_TableObj.GetComponent<UITable>();
        mRecharge_ItemPrefab = GenericHelper.FindChildByName(mRecharge_TableObj, "Item", true);
        // The template row is kept hidden; clones made from it start hidden and are shown together
        // at the end.
        mRecharge_ItemPrefab.SetActive(false);

        ui.label_name.text = MLString.Text00320;
        ui.label_money.text = GameRuntimeData.GameUserInfo.userInfo.money.ToString();
        ui.sprite_coin_type.spriteName = "main_icon_jq";
        ui.label_dc.text = GameRuntimeData.GameUserInfo.userInfo.gem.ToString();
        ui.sprite_dc.spriteName = "main_icon_zs";
        ui.label_dc.gameObject.SetActive(true);
        // Recharge has no paid refresh or refresh timer.
        ui.btn_update.gameObject.SetActive(false);
        ui.label_time.gameObject.SetActive(false);

        // Rows from an earlier run are destroyed before the new ones are added, so repeat calls do
        // not stack rows.
        foreach(ShopRechargeItem item in rechargeItemList)
        {
            Destroy(item.gameObject);
        }
        rechargeItemList.Clear();

        if (mRechargeScrollView != null)
        {
            mRechargeScrollView.ResetPosition();
        }
        
        // Waits after the scroll reset so the old rows are gone before new ones are added.
        yield return new WaitForSeconds(0.05f);


        var rechargeInfoList = GameRuntimeData.GameUserInfo.userProduct.Values.ToList();

        // Sorts by ascending priority; with priorities 3 and 1, the product with 1 comes first.
        rechargeInfoList.Sort((lhs, rhs) =>
        {
            return lhs.priority - rhs.priority;
        });

        mRecharge_ItemPrefab.SetActive(false);

        int itemCount = 0;
        foreach (var itr in rechargeInfoList)
        {

            // English shows only USD products, traditional Chinese TWD, and Japanese and
            // simplified Chinese CNY; any other language shows every currency.
            if (Config.Get().Language == LanguageType.en)
            {
                if (itr.currency == "USD")
                {
                    // In every branch a product with type above 0 is skipped without the per-row
                    // wait.
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);

                    // Each row gets its ShopRechargeItem added at runtime, and OnBuyRechageItem is
                    // its callback.
                    ShopRechargeItem item = obj.AddComponent<ShopRechargeItem>();

                    item.Init(itr, OnBuyRechageItem);

                    rechargeItemList.Add(item);
                }
            }
            else if (Config.Get().Language == LanguageType.tc)
            {
                if (itr.currency == "TWD")
                {
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);

                    ShopRechargeItem item = obj.AddComponent<ShopRechargeItem>();

                    item.Init(itr, OnBuyRechageItem);

                    rechargeItemList.Add(item);
                }
            }
            else if (Config.Get().Language == LanguageType.ja)
            {
                if (itr.currency == "CNY")
                {
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);

                    ShopRechargeItem item = obj.AddComponent<ShopRechargeItem>();

                    item.Init(itr, OnBuyRechageItem);

                    rechargeItemList.Add(item);
                }
            }
            else if (Config.Get().Language == LanguageType.sc)
            {
                if (itr.currency == "CNY")
                {
                    if (itr.type > 0)
                    {
                        continue;
                    }
                    GameObject obj = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);

                    ShopRechargeItem item = obj.AddComponent<ShopRechargeItem>();

                    item.Init(itr, OnBuyRechageItem);

                    rechargeItemList.Add(item);
                }
            }
            else
            {
                if (itr.type > 0)
                {
                    continue;
                }
                GameObject obj = NGUITools.AddChild(mRecharge_TableObj, mRecharge_ItemPrefab);

                ShopRechargeItem item = obj.AddComponent<ShopRechargeItem>();

                item.Init(itr, OnBuyRechageItem);

                rechargeItemList.Add(item);
            }

            itemCount++;
            // Waits after each product that was not skipped, even when its currency filter added
            // no row.
            yield return new WaitForSeconds(0.01f);
        }

        // Rows are shown only once all of them exist.
        foreach (ShopRechargeItem item1 in rechargeItemList)
        {
            item1.gameObject.SetActive(true);
        }

        // Lays out the table on NGUI's next update.
        mRecharge_Table.repositionNow = true;
        yield break;
    }

    /// <summary>
    /// Runs after a recharge purchase and rebuilds the list through the same named coroutine.
    /// </summary>
    private void OnBuyRechageItem()
    {
        StartCoroutine("UpdateRecharge");
    }
}
