/*
 * 描述：背包面板
 * 
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Card2pb;

/// <summary>
/// 拥有状态机的容器父类
/// </summary>
public class StateBackpack : SceneState {

    /// <summary>
    /// Slide targets for the two main panels. ShowItemInfo snaps the info panel to
    /// ITEM_INFO_HIDE_POS and tweens it to ITEM_INFO_SHOW_POS over 0.2 s. At the same time the bag
    /// tweens to BAG_RIGHT_POS, making room on the left. HideItemInfo reverses this: the info panel
    /// jumps straight back to the hide position and the bag tweens to BAG_CENTER_POS.
    /// </summary>
    private Vector3 BAG_CENTER_POS = new Vector3(-20f, -30f, 0f);
    private Vector3 BAG_RIGHT_POS = new Vector3(120f, -30f, 0f);
    private Vector3 ITEM_INFO_SHOW_POS = new Vector3(-300f, -33f, 0f);
    private Vector3 ITEM_INFO_HIDE_POS = new Vector3(-1000f, -28f, 0f);
    /// <summary>
    /// Column count for the cell grid built in ReAddItems. Each cell's column is i % NumberPerRow,
    /// and a new row starts whenever that column wraps to 0. With 24 cells this gives six rows of
    /// four.
    /// </summary>
    private int NumberPerRow = 4;

    /// <summary>
    /// Number of BackpackScrollItem cells that ReAddItems creates. It is also the bound for warpIdx
    /// in onItemUpdateUI. itemList may hold more entries than this, because the scroll loader
    /// reports which data index each of these cells should show.
    /// </summary>
    private const int ITEM_CACHED_MAX = 24;                    //游戏中最大物品数(包含空白道具)
    /// <summary>
    /// Pitch of one cell, used twice: by ReAddItems to place the pooled cells, and by AttachItems,
    /// which passes the same sizes to ScrollViewLoopLoader.Init. The two uses must agree or the
    /// cells and the loader's layout will drift apart.
    /// </summary>
    private const int ITEM_WIDTH = 110;                       //列表中每项道具的宽度(含间距)
    private const int ITEM_HEIGHT = 110;                      //列表中每项道具的高度(含间距)

    /// <summary>
    /// The selected cell and the data it showed when it was selected. Both are tracked because
    /// onItemUpdateUI can rebind a cell to other data while scrolling. OnSelectItem compares both
    /// to tell a real reselection from a reused cell. OnUseBtn writes back to both after a partial
    /// use.
    /// </summary>
    public BackpackScrollItem currentItem;
    public BackpackItem CurrentBackpackItem;

    /// <summary>
    /// scrollItemList is the fixed pool of view cells, indexed by the loader's warpIdx. itemList is
    /// the filtered, sorted data for the current tab. RefreshItemListAsync rebuilds itemList, and
    /// ReAddItems rebuilds the pool.
    /// </summary>
    public List<BackpackScrollItem> scrollItemList;             //可视List
    public List<BackpackItem> itemList;                         //物品List
    /// <summary>
    /// upgrade_equip_bag is found by name inside pgo_bag in InitUI. The tab handlers then change
    /// its sprite alpha and local position, showing it on the Equip and Goods tabs and hiding it
    /// with alpha 0 elsewhere.
    /// </summary>
    public GameObject upgrade_equip_bag;
    public GameObject upgrade_equip;

    public UILabel label_my_backpack;
    /// <summary>
    /// 装备数量
    /// </summary>
    public UILabel equip_count;

    /// <summary>
    /// 背包面板道具排序类型
    /// </summary>
    public enum BackpackSortType {
        /// <summary>
        /// Tab kinds stored in mSortType. RefreshItemListAsync fills itemList only for Equip, Rune,
        /// SoulStone, Props, Jewel, EquipScrap and Goods. For any other value it leaves the list
        /// cleared by ResetItemList. ShowItemInfo also branches on this value, through each entry's
        /// itemType.
        /// </summary>
        None = 0,
        All,
        Equip,
        Props,
        SoulStone,
        Stuff,
        Rune,
        Jewel,
        Gift,
        EquipScrap,
        Goods
    }
    public static int ItemMax = 9999;
    /// <summary>
    /// Current tab. Each tab handler returns early when this already holds its type, so clicking
    /// the active tab does not rebuild the pool. UpdateEquipCount writes its label only for Equip
    /// and Goods.
    /// </summary>
    public BackpackSortType mSortType;
    //平民宝箱文字
    private string StrTreasuretitle = string.Empty;
    private string StrTreasureDesc = string.Empty;
    private string StrRewardDesc1 = string.Empty;
    private string StrRewardDesc2 = string.Empty;

    //是否刷新名片
    public bool toUpdateNamecard;

    //编辑装备
    private WidgetEquipInfo mWidgetEquipInfo;

    //编辑良玉
    private WidgetGoodsInfo mWidgetGoodsInfo;

    //宝箱摆放位置
    private GameObject pgoTreasurebox;

    //keyItem;
    private Item mKeyItem;

    //使用奖励窗口
    private GameObject m_rewardPanel;
    /// <summary>
    /// Template cell found under pgo_reward in InitTeasureRewardPanel. It is deactivated and then
    /// cloned once per reward entry. Each clone copies the template's local scale.
    /// </summary>
    private GameObject m_RewardItemPrefab;

    //宝箱 大奖 奖励
    private List<UserJewel> uj = new List<UserJewel>();
    /// <summary>
    /// Read only in RefreshItemListAsync on the Jewel tab, and only when both uj and oldjewid are
    /// non-empty. A jewel id missing from oldjewid marks its cell as new. So does a jewel whose
    /// owned count is now above the count recorded for it in mdicjew.
    /// </summary>
    private List<int> oldjewid = new List<int>();
    private Dictionary<EquipJewel, int> mdicjew = new Dictionary<EquipJewel, int>();

    // item提示框
    private RandRewardDetail m_detail = new RandRewardDetail();
    /// <summary>
    /// dic maps each spawned reward cell to the reward detail it shows, so Ontips can find the
    /// detail for the pressed cell. rewardItems lists the same clones so the next
    /// InitTeasureRewardPanel can destroy them first.
    /// </summary>
    private Dictionary<GameObject, RandRewardDetail> dic = new Dictionary<GameObject, RandRewardDetail>();
    private List<GameObject> rewardItems = new List<GameObject>();
    //顶部血条
    private CommonTip mTip;
    /// <summary>
    /// m_topbar and m_widget_topbar are created together by CreateTopBar. OnUpdate refreshes the
    /// bar every frame when m_topbar exists, whereas UpdateTopBar needs both to be non-null.
    /// OnLeave destroys both.
    /// </summary>
    private TopbarPanel m_topbar;
    private WidgetStateTopbar m_widget_topbar;


    /// <summary>
    /// 弹出框判断
    /// </summary>
    private bool isPopUp;

    /// <summary>
    /// True while the key-purchase box opened by ShowBuyKeyPanel is up. UpdateAfterBuy clears it.
    /// OnBackKey checks it before the isPopUp gate, so the back key closes out the purchase flow
    /// first.
    /// </summary>
    private bool isBuyBox;

    /// <summary>
    /// 换色道具颜色
    /// </summary>
    private int selectGoodsColor;

    /// <summary>
    /// Generated view component fetched in CreateUI and set to null in OnLeave. Nearly every method
    /// here dereferences it, so they may only run between OnEnter and OnLeave.
    /// </summary>
    protected ui_scene_backpack ui;

    /// <summary>
    /// Init this instance.
    /// </summary>
    public void Init() {

        // Props must be set before ReAddItems and RefreshItemList, because the deferred refresh
        // reads mSortType. scrollItemList must exist before ReAddItems, which reads its Count.
        // AddStates runs first so the child states exist under mUIRoot before any button can
        // switch to them.
        mSortType = BackpackSortType.Props;
        scrollItemList = new List<BackpackScrollItem>();
        GenericHelper.NGUIOnClickSound(ui.btn_back.gameObject, OnBack);

        AddStates();
        ReAddItems();
        RefreshItemList();
    }

    public override void OnUpdate() {
        if (m_topbar != null) {
            m_topbar.UpdateTopbar();
        }
        // toUpdateNamecard is public and is raised from outside. When the selected cell holds the
        // rename card, its count is read again from GameRuntimeData and written to the cell's
        // label. The flag is cleared whenever the selected cell has item data, even for another
        // item. With no selection the flag stays up and the check repeats next frame.
        if (toUpdateNamecard) {
            if (currentItem != null) {
                if (currentItem.mItem != null && currentItem.mItem.item != null) {
                    if (currentItem.mItem.item.id == GameInfoDatabase.ChangeNameCardID) {
                        currentItem.mItem.number = GameRuntimeData.GetItemCount(GameInfoDatabase.ChangeNameCardID);
                        UILabel useNum = GenericHelper.FindChildWidgetByName<UILabel>(currentItem.gameObject, "label_number_normal");
                        if (useNum != null) {
                            useNum.text = currentItem.mItem.number.ToString();
                        }
                    }
                    toUpdateNamecard = false;
                }
            }
        }
    }

    private void InitUI() {
        GenericHelper.NGUIOnClickSound(ui.btn_props.gameObject, OnBtnPropsClick);
        GenericHelper.NGUIOnClickSound(ui.btn_equip.gameObject, OnBtnEquipClick);
        GenericHelper.NGUIOnClickSound(ui.btn_soul.gameObject, OnBtnSoulClick);
        GenericHelper.NGUIOnClickSound(ui.btn_rune.gameObject, OnBtnRuneClick);
        GenericHelper.NGUIOnClickSound(ui.btn_fragment.gameObject, OnBtnEquipPartClick);
        GenericHelper.NGUIOnClickSound(ui.btn_goods.gameObject, OnBtnGoodsClick);
        GenericHelper.NGUIOnClickSound(ui.btn_allsell.gameObject, OnBtnGoodsAllSell);
        // The combine button gets its text, is hidden, and is bound to OnBtnOneClickCombine with
        // fixed arguments (1, 0). The tab handlers keep hiding it afterwards.
        ui.btn_combinejew.transform.Find("bg_normal").Find("Label").GetComponent<UILabel>().text = (MLString.TextOnKEYcOMBINE);
        ui.btn_combinejew.gameObject.SetActive(false);
        GenericHelper.NGUIOnClickSound(ui.btn_jew.gameObject, OnBtnJewerl);
        GenericHelper.NGUIOnClickSound(ui.btn_combinejew.gameObject, g => OnBtnOneClickCombine(1, 0));

        // Scans every descendant transform of pgo_bag and matches by exact name. This binds the
        // expand-bag click, caches the title label with its initial Props text, and caches the
        // expand-bag sprite object that the tab handlers later move.
        Transform[] sList = ui.pgo_bag.GetComponentsInChildren<Transform>();
        foreach (Transform s in sList) {
            if (s.name.CompareTo("upgrade_equip") == 0) {
                GenericHelper.NGUIOnClickSound(s.gameObject, OnBtnUpgradeEqupBag);

            } else if (s.name.CompareTo("label_my_backpack") == 0) {
                label_my_backpack = s.GetComponent<UILabel>();
                label_my_backpack.text = MLString.BackPackProps;

            } else if (s.name.CompareTo("upgrade_equip_bag") == 0) {
                upgrade_equip_bag = s.gameObject;
            }
        }



        // Runs before Init sets mSortType. It writes the count label only if the field already
        // holds Equip or Goods, so on an untouched tab field (None) the label keeps its prefab
        // text.
        UpdateEquipCount();

        //宝箱
        pgoTreasurebox = ui.pgo_selltreasure_box;







        //装备详情
        mWidgetEquipInfo = WidgetEquipInfo.Get(ui.widget_equipinfo_1);
        //良玉详情
        mWidgetGoodsInfo = WidgetGoodsInfo.Get(ui.widget_goodsinfo);

        //良玉变色选择
        GenericHelper.NGUIOnClickSound(ui.btn_green.gameObject, OnGoodsSelectColor);
        GenericHelper.NGUIOnClickSound(ui.btn_blue.gameObject, OnGoodsSelectColor);
        GenericHelper.NGUIOnClickSound(ui.btn_violet.gameObject, OnGoodsSelectColor);

        //良玉变色兑换
        GenericHelper.NGUIOnClickSound(ui.btn_left.gameObject, OnBtnLeftCancel);
        GenericHelper.NGUIOnClickSound(ui.btn_right.gameObject, OnBtnRightSellGoods);

        // Zeroing the color first makes the green branch of OnGoodsSelectColor run even if
        // selectGoodsColor still holds 2. This leaves green (2) selected with only the green
        // checkmark visible as the default for the sell-all panel.
        selectGoodsColor = 0;
        OnGoodsSelectColor(ui.btn_green.gameObject);
    }

    /// <summary>
    /// 更新装备数量
    /// </summary>
    private void UpdateEquipCount() {
        // The label is looked up by name on every call. It shows "owned/capacity", for example
        // 37/60. Both the Equip and Goods counts are measured against EquipData.GetEquipBagSize().
        // Other tabs leave the last text in place.
        equip_count = GenericHelper.FindChildWidgetByName<UILabel>(ui.pgo_bag.gameObject, "equip_count");
        if (mSortType == BackpackSortType.Equip) {
            equip_count.text = string.Format("{0}/{1}", EquipData.CurrentEquipSize(), EquipData.GetEquipBagSize());
        } else if (mSortType == BackpackSortType.Goods) {
            equip_count.text = string.Format("{0}/{1}", GoodsData.CurrentSize(), EquipData.GetEquipBagSize());
        }
    }

    private void InitTreasureBoxStr() {
        StrTreasuretitle = MLString.treasureboxtitle;
        StrTreasureDesc = MLString.treasureboxdesc;
        StrRewardDesc1 = MLString.rewarddesc01;
        StrRewardDesc2 = MLString.rewarddesc02;
    }

    private void OnBtnOneClickCombine(int isall, int itemid, GameObject go = null) {
    }

    #region 强化属性计算

    /// <summary>
    /// 获取装备强化属性降低值
    /// </summary>
    /// <returns>The equip strength.</returns>
    /// <param name="ue">用户装备.</param>
    /// <param name="i">装备精炼等级.</param>
    private EquipStrengthen GetEquipStrength(UserEquip ue, int i) {
        EquipStrengthen es;
        Equip e = GameInfoDatabase.FindEquip(ue.equip_id);
        // Returns null once the user equip's strengthen level has reached the template's
        // strengthen value. Otherwise it finds the strengthen row that matches the template's
        // quality and times == i. It logs an error and returns null when no such row exists.
        if (ue.strengthen >= e.strengthen) {
            return null;
        }
        es =
            GameInfoDatabase.equip.equipStrengthen.Find(x => x.quality == e.quality && x.times == i);
        if (es == null) {
            Debug.LogError("can not find Card2pb.EquipStrengthen from Equip.quality " + e.quality + " and strengthen " + i);
        }
        return es;
    }

    #endregion

    /// <summary>
    /// Shows the item info.
    /// </summary>
    /// <param name="item">Item.</param>
    public void ShowItemInfo(BackpackItem item) {
        // Fills and shows the detail panel for one entry. Equip and Goods use their own info
        // widgets and a break button. Every other type uses the generic item panel with a sell
        // button, plus an optional action button (btn_detail) whose click handler depends on the
        // item's type or id.
        if (item == null) {
            return;
        }

        // Resets the bottom bars, because the EquipScrap branch swaps them. The info panel always
        // starts from the hidden position so the slide-in tween plays even when it is already
        // visible.
        ui.pgo_bottom.SetActive(true);
        ui.pgo_bottom_equipscrap.SetActive(false);
        ui.pgo_info.transform.localPosition = ITEM_INFO_HIDE_POS;
        TweenPosition.Begin(ui.pgo_info, 0.2f, ITEM_INFO_SHOW_POS);
        TweenPosition.Begin(ui.pgo_bag, 0.2f, BAG_RIGHT_POS);

        // Two anchor objects used to place the buttons. A lone sell or break button goes to posL.
        // When the action button is also shown, the sell button moves to posR.
        GameObject posL = GenericHelper.FindChildByName(mUIRoot, "sell_pos", false);
        GameObject posR = GenericHelper.FindChildByName(mUIRoot, "left_pos", false);
        GameObject item_sell = GenericHelper.FindChildByName(mUIRoot, "item_sell", true);

        // Sell and break are rebound on every call. The break lambda captures this call's item, so
        // a later click breaks whichever entry was shown last.
        GenericHelper.NGUIOnClickSound(ui.btn_sell.gameObject, OnSellBtn);
        GenericHelper.NGUIOnClickSound(ui.btn_break.gameObject, go => OnBreakBtn(item));

        // For equipment the sell button and the item_sell group are hidden. The break button takes
        // posL, and the price label still receives the sell price from GetSellPrice.
        if (item.itemType == BackpackSortType.Equip) {
            ui.widget_goodsinfo.SetActive(false);
            //装备出售价格
            ui.widget_equipinfo_1.SetActive(true);
            ui.pgo_item_info.SetActive(false);
            int sellPrice = item.userequip.GetSellPrice();
            ui.label_info_price.text = sellPrice.ToString();
            ui.btn_detail.gameObject.SetActive(false);
            //编辑装备
            ui.btn_sell.transform.position = posL.transform.position;
            ui.btn_sell.gameObject.SetActive(false);
            item_sell.SetActive(false);
            ui.btn_break.transform.position = posL.transform.position;
            ui.btn_break.gameObject.SetActive(true);
            ui.label_info_break_btn.text = MLString.TextEquipBreakBtn;
            ui.label_info_sell_btn.text = MLString.Text00448;
            ui.label_info_sell.text = MLString.Text00449;
            mWidgetEquipInfo.UpdateUI(item.equip, item.userequip);

        } else if (item.itemType == BackpackSortType.Goods) {//良玉
            //出售按钮由分解取代
            ui.widget_equipinfo_1.SetActive(false);
            ui.pgo_item_info.SetActive(false);
            ui.widget_goodsinfo.SetActive(true);

            ui.btn_break.transform.position = posL.transform.position;
            ui.btn_break.gameObject.SetActive(true);

            ui.btn_sell.gameObject.SetActive(false);
            ui.btn_detail.gameObject.SetActive(false);

            item_sell.SetActive(false);
            ui.label_info_break_btn.text = MLString.Text00448;

            mWidgetGoodsInfo.UpdateUI(item.equipGoods, item.userEquipGoods, true);
            mWidgetGoodsInfo.HideButton();

        } else {
            ui.widget_goodsinfo.SetActive(false);
            //合成、分解，出售的按钮处理
            item_sell.SetActive(true);
            ui.btn_sell.gameObject.SetActive(true);
            ui.btn_break.gameObject.SetActive(false);

            //除了装备外道具隐藏
            ui.widget_equipinfo_1.SetActive(false);
            ui.pgo_item_info.SetActive(true);

            // Soul stones show a texture icon instead of the shared Icons widget. If no card scrap
            // is attached, the growth text falls back to "0".
            if (item.itemType == BackpackSortType.SoulStone) {
                ui.pgo_info_item_icon.SetActive(false);
                ui.pgo_info_soul_icon.SetActive(true);

                ui.texture_soul.mainTexture = ResManager.LoadTexture(item.info.ImageName);

                ui.label_soul_growth.text = string.Format(MLString.XiYouDu,(item.cardScrap != null ? item.cardScrap.growth : "0"));
                ui.label_soul_name.text = item.info.ObjectName;
                ui.label_soul_prefix.gameObject.SetActive(false);
            } else if (item.itemType == BackpackSortType.EquipScrap) {
                // Scraps replace the whole bottom bar with pgo_bottom_equipscrap, which shows the
                // owned/needed counter and the combine button in place of the sell controls.
                ui.pgo_bottom.SetActive(false);
                ui.pgo_bottom_equipscrap.SetActive(true);

                ui.pgo_info_item_icon.SetActive(true);
                ui.pgo_info_soul_icon.SetActive(false);
                Icons icon = Icons.Get(ui.pgo_info_icon);
                icon.Init(item.info);
            } else {
                ui.pgo_info_item_icon.SetActive(true);
                ui.pgo_info_soul_icon.SetActive(false);
                Icons icon = Icons.Get(ui.pgo_info_icon);
                icon.Init(item.info);
            }

            UILabel label_info_item_name = ui.label_info_item_name;
            UILabel label_info_desc = ui.label_info_desc;
            UILabel label_info_price = ui.label_info_price;
            GameObject btn_detail = ui.btn_detail.gameObject;
            UILabel label_detail_btn = ui.label_detail_btn;
            GameObject btn_sell_GameObject = ui.btn_sell.gameObject;
            if (btn_sell_GameObject != null) {
                UISprite btn_sell = ui.sprite_info_sell_btn;
                if (btn_sell != null) {
                    btn_sell.spriteName = "new_all_ann3";
                }
            }
            // Resets the description scroll view to its top: zero clip offset, local position (0,
            // 15, 0), then ResetPosition. A long description from the previously shown item does
            // not leave the new one scrolled.
            GameObject uiScrollView = ui.pgo_info_scroll_view;
            UIScrollView uis = uiScrollView.GetComponent<UIScrollView>();
            UIPanel uip = uiScrollView.GetComponent<UIPanel>();
            uip.clipOffset = Vector2.zero;
            uis.transform.localPosition = new Vector3(0, 15, 0);
            uis.ResetPosition();

            UILabel label_info_sell_btn = ui.label_info_sell_btn;
            UILabel label_info_sell = ui.label_info_sell;
            // The action button background is reset here on every call, because the Jewel branch
            // switches it to "new_all_zr_ann2" for quality 10 and above.
            UISprite background = GenericHelper.FindChildWidgetByName<UISprite>(btn_detail, "background", true);
            background.spriteName = "new_all_zr_ann1";
            switch (item.itemType) {
                case BackpackSortType.SoulStone:
                    label_info_item_name.text = item.cardScrap.name();
                    label_info_desc.text = item.cardScrap.scrap_desc();
                    label_info_price.text = item.cardScrap.price.ToString();
                    btn_detail.SetActive(false);
                    btn_sell_GameObject.transform.position = posL.transform.position;
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;

                    break;
                case BackpackSortType.EquipScrap:
                    label_info_item_name.text = item.equipScrap.scrap_name();
                    label_info_desc.text = item.equipScrap.scrap_desc();
                    // Shows owned against needed, for example 3/10. The combine click rechecks the
                    // same numbers. With 3 of 10 it pops the not-enough tip. Once number reaches
                    // scrap_num it sets StateEquipCombine.ToFragment and moves to the combine
                    // screen.
                    ui.label_number.text = item.number.ToString() + "/" + item.equipScrap.scrap_num;

                    GenericHelper.NGUIOnClickSound(ui.btn_combine.gameObject, go =>
                               {
                                   if (item.number < item.equipScrap.scrap_num)
                                   {
                                       MessageBoxMgr.instance.PopTip(string.Empty, MLString.combine_needless, null);
                                       return;
                                   }
                                   StateEquipCombine.ToFragment = true;
                                   StateMainMenu.share.ToEquipCombine();
                               });
                    break;
                case BackpackSortType.Rune:
                    label_info_item_name.text = item.rune.name();
                    label_info_desc.text = item.rune.describe();
                    label_info_price.text = item.rune.sell_price.ToString();
                    btn_detail.SetActive(false);
                    btn_sell_GameObject.transform.position = posL.transform.position;
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;
                    break;
                case BackpackSortType.Stuff:
                    label_info_item_name.text = item.item.name();
                    label_info_desc.text = item.item.describe();
                    label_info_price.text = item.item.sell_price.ToString();
                    btn_detail.SetActive(true);
                    btn_sell_GameObject.transform.position = posR.transform.position;
                    // The action button stays visible only for item types 9, 3, 10, 12, 24 and 25,
                    // id 200020 and the rename card. Any other item hides it, and the sell button
                    // moves back to posL so it sits alone.
                    if (item.item.type == 9 || item.item.type == 3 || item.item.type == 10
                        || item.item.type == 12 || item.item.id == 200020 || item.item.type == 24
                        || item.item.type == 25 || item.item.id == GameInfoDatabase.ChangeNameCardID)
                    {
                        label_detail_btn.text = MLString.Text00450;
                    }
                    else
                    {
                        btn_detail.SetActive(false);
                        btn_sell_GameObject.transform.position = posL.transform.position;
                    }
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;

                    // Action by type: 9, 25, and type 8 with id 200020 use one unit through
                    // OnUseBtn. Types 10, 12 and 24 open the box panel. Type 3 jumps to the hero
                    // screen. The rename card opens the name-change view.
                    if (item.item.type == 9)
                    {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    }
                    else if (item.item.type == 3)
                    {
                        // ToHeroTrainInfo is called only when the hero state exists after ToHero
                        // and the current card data is not flagged isFakeData.
                        GenericHelper.NGUIOnClickSound(btn_detail, go =>
                                   {
                                       StateMainMenu.share.ToHero();
                                       if (StateHero.share != null && !GameRuntimeData.currentUserCardData.isFakeData)
                                       {
                                           StateHero.share.ToHeroTrainInfo();
                                       }
                                   });
                    }
                    else if (item.item.type == 10)
                    {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    }
                    else if (item.item.type == 12)
                    {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    }
                    else if (item.item.type == 24)
                    {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    }
                    else if (item.item.type == 8 && item.item.id == 200020)
                    {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    }
                    else if (item.item.type == 25)
                    {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    }
                    else if (item.item.id == GameInfoDatabase.ChangeNameCardID)
                    {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => ShowChangeName());
                    }
                    break;
                case BackpackSortType.Jewel:
                    label_info_item_name.text = item.jew.name();
                    int num = item.jew.property_figure;
                    // Builds the jewel description with NGUI color tags. A jewel with
                    // property_figure 30 gives "[d2d2d2]<property name>+30[-]", a blank line, then
                    // the tinted description text.
                    string Jewprop = "[d2d2d2]"+EquipData.GetPropertyDesc(item.jew.property_name) + "+" + num + "[-]";
                    Jewprop += "\n\n";
                    Jewprop += "[dcdcb4]"+item.jew.describe()+"[-]";
                    label_info_desc.text = Jewprop;
                    label_info_price.text = item.jew.sell_price.ToString();
                    btn_detail.SetActive(false);
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;
                    label_detail_btn.text = (MLString.TextHecheng);
                    btn_sell_GameObject.transform.position = posL.transform.position;
                    // The action button is hidden for jewels, but a handler is still bound. Below
                    // quality 10 it is the one-click combine for this jewel id. From 10 up the
                    // background switches sprite and OnBtnHiQalityjew is bound without the click
                    // sound.
                    if (item.jew.quality < 10) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnOneClickCombine(0, item.jew.id, go));                      
                    } else {
                        background.spriteName = "new_all_zr_ann2";
                        GenericHelper.NGUIOnClick(btn_detail, OnBtnHiQalityjew);                       
                    }
                    break;
                case BackpackSortType.Gift:
                    label_info_item_name.text = item.item.name();
                    label_info_desc.text = item.item.describe();
                    label_info_price.text = item.item.sell_price.ToString();
                    btn_detail.SetActive(true);
                    btn_sell_GameObject.transform.position = posR.transform.position;
                    // Gifts use the same rule as consumables, except that types 25 and the rename
                    // card are absent here. Those items therefore get only the sell button on this
                    // tab.
                    if (item.item.type == 9 || item.item.type == 3 || item.item.type == 10
                        || item.item.type == 12 || item.item.id == 200020 || item.item.type == 24)
                    {
                        label_detail_btn.text = MLString.Text00450;
                    }
                    else
                    {
                        btn_detail.SetActive(false);
                        btn_sell_GameObject.transform.position = posL.transform.position;
                    }
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;

                    if (item.item.type == 9) {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    } else if (item.item.type == 3) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => {
                            StateMainMenu.share.ToHero();
                            if (StateHero.share != null && !GameRuntimeData.currentUserCardData.isFakeData) {
                                StateHero.share.ToHeroTrainInfo();
                            }
                        });
                    } else if (item.item.type == 10) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 12) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 24) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 8 && item.item.id == 200020) {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    }
                    break;
                // Props use the same visibility list and handler chain as the Stuff case,
                // including the rename card and type 25.
                case BackpackSortType.Props:
                    label_info_item_name.text = item.item.name();
                    label_info_desc.text = item.item.describe();
                    label_info_price.text = item.item.sell_price.ToString();
                    //出售按钮放在中间
                    btn_detail.SetActive(true);
                    btn_sell_GameObject.transform.position = posR.transform.position;
                    if (item.item.type == 9 || item.item.type == 3 || item.item.type == 10 ||
                        item.item.type == 12 || item.item.id == 200020 || item.item.type == 24 || item.item.type == 25
                        || item.item.id == GameInfoDatabase.ChangeNameCardID) {
                        label_detail_btn.text = MLString.Text00450;
                    } else {
                        btn_detail.SetActive(false);
                        //出售按钮放回原位
                        btn_sell_GameObject.transform.position = posL.transform.position;
                    }
                    label_info_sell_btn.text = MLString.Text00448;
                    label_info_sell.text = MLString.Text00449;

                    if (item.item.type == 9) {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    } else if (item.item.type == 3) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => {
                            StateMainMenu.share.ToHero();
                            if (StateHero.share != null && !GameRuntimeData.currentUserCardData.isFakeData) {
                                StateHero.share.ToHeroTrainInfo();
                            }
                        });
                    } else if (item.item.type == 10) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 12) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 24) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnBtnTreasureBox(item.item), string.Empty);
                    } else if (item.item.type == 8 && item.item.id == 200020) {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    } else if (item.item.type == 25) {
                        int useNum = 1;
                        GenericHelper.NGUIOnClickSound(btn_detail, go => OnUseBtn(item, useNum), string.Empty);
                    } else if (item.item.id == GameInfoDatabase.ChangeNameCardID) {
                        GenericHelper.NGUIOnClickSound(btn_detail, go => ShowChangeName());
                    }
                    break;
                // Reached for None and All, since Equip and Goods returned through the earlier
                // branches. Fields set before the switch keep their values.
                default:
                    Logger.Out("item type error!", LogLevel.ERROR, null);
                    break;
            }
            // The sell handler is bound last, for every type handled by this generic branch.
            GenericHelper.NGUIOnClickSound(btn_sell_GameObject, OnSellBtn);
        }
    }

    /// <summary>
    /// Opens the user-info widget on the shared 2D root with a no-op callback and goes straight to
    /// its rename view.
    /// </summary>
    public void ShowChangeName() {
        WidgetStateUserInfoBase mWidgetUserInfo = WidgetStateUserInfoBase.Create(StateMainMenu.share, StateManager.share.ngui_2d_root, true, null, n => { });
        mWidgetUserInfo.ShowChangeName();

    }

    private void OnBtnHiQalityjew(GameObject go) {
    }

    /// <summary>
    /// 查找宝箱
    /// </summary>
    /// <returns>The treasure box.</returns>
    /// <param name="item">Item.</param>
    private Item FindTreasureBox(Item item) {
        // Finds the type 10 item whose color matches the given item. If several match, the last in
        // database order wins. It returns null for a null or type 10 argument. When nothing
        // matches it returns the fresh Item made on entry, not null. Example: a type 12 item of
        // color 3 maps to the type 10 item of color 3.
        Item ti = new Item();
        if (item == null) {
            return null;
        }
        //不是钥匙
        if (item.type == 10) {
            return null;
        }
        foreach (Item mitem in GameInfoDatabase.info.item) {
            if (mitem.type == 10 && mitem.color == item.color) {
                ti = mitem;
            }
        }
        return ti;
    }

    /// <summary>
    /// 查找钥匙
    /// </summary>
    /// <returns>The treasure key.</returns>
    /// <param name="item">Item.</param>
    private Item FindTreasureKey(Item item) {
        // Mirror of FindTreasureBox: it finds the type 12 item with the same color, returns null
        // for a null or type 12 argument, and returns an empty Item when nothing matches.
        Item ti = new Item();
        if (item == null) {
            return null;
        }
        //不是宝箱
        if (item.type == 12) {
            return null;
        }
        foreach (Item mitem in GameInfoDatabase.info.item) {
            if (mitem.type == 12 && mitem.color == item.color) {
                ti = mitem;
            }
        }
        return ti;
    }

    /// <summary>
    /// The box panel is shown by moving it to the local origin and hidden by OnCloseTreasureBox
    /// moving it to x = -2000. OnBackKey detects that it is open by comparing its position with
    /// Vector3.zero.
    /// </summary>
    private void OnBtnTreasureBox(Item item) {
        InitTreasureBoxPanel(item);
        if (pgoTreasurebox != null) {
            pgoTreasurebox.transform.localPosition = Vector3.zero;
        }

    }

    private void InitTreasureBoxPanel(Item item) {
        if (item == null) {
            return;
        }
        // The paired box and key slots are shown by default. The single-box slot is hidden, and
        // type 24 reverses this further down.
        GameObject tong = GenericHelper.FindChildByName(pgoTreasurebox, "treasurebox_icon");
        GameObject yao = GenericHelper.FindChildByName(pgoTreasurebox, "treasurekey_icon");
        tong.SetActive(true);
        yao.SetActive(true);
        GameObject pgotreasureNoKeybox = GenericHelper.FindChildByName(pgoTreasurebox, "treasureNoKeybox_icon", true);
        pgotreasureNoKeybox.SetActive(false);
        //打开一次的按钮
        GenericHelper.NGUIOnClickSound(ui.button_openonce.gameObject, go => {
            if (item.type == 12) {
                OnBtnUseTreasureBox(FindTreasureBox(item), 1);
            } else if (item.type == 24) {
                OnBtnUseTreasureBox(item, 1);
            } else {
                OnBtnUseTreasureBox(item, 1);
            }
        });

        // Type 10 fills the box slot with the item and finds its key. Type 12 does the reverse.
        // For other types, type 24 included, both stay fresh Item instances, and the counts below
        // are read for their ids.
        Item boxitem = new Item();//宝箱
        Item keyitem = new Item();//钥匙
        if (item.type == 10) {
            boxitem = item;
            keyitem = FindTreasureKey(item);
        } else if (item.type == 12) {
            keyitem = item;
            boxitem = FindTreasureBox(item);
        }
        if (item.type == 10 || item.type == 12) {
            UITexture treasurebox_texture = GenericHelper.FindChildWidgetByName<UITexture>(pgoTreasurebox, "box_texture");
            UISprite treasurebox_kuang = GenericHelper.FindChildWidgetByName<UISprite>(pgoTreasurebox, "box_kuang");
            UITexture treasurekey_texture = GenericHelper.FindChildWidgetByName<UITexture>(pgoTreasurebox, "key_texture");
            UISprite treasurekey_kuang = GenericHelper.FindChildWidgetByName<UISprite>(pgoTreasurebox, "key_kuang");
            if (treasurebox_texture != null) {
                treasurebox_texture.mainTexture = ResManager.LoadTexture(boxitem.image);
            }
            if (treasurekey_texture != null) {
                treasurekey_texture.mainTexture = ResManager.LoadTexture(keyitem.image);
            }
            if (treasurebox_kuang != null) {
                // Frame sprite by color: 1→bg_1, 2→bg_2, 3→bg_4, 4→bg_7, 5→bg_11, anything
                // else→bg_1. The key frame always matches the box frame.
                if (item.color == 1) {
                    treasurebox_kuang.spriteName = "bg_1";
                    treasurekey_kuang.spriteName = "bg_1";
                } else if (item.color == 2) {
                    treasurebox_kuang.spriteName = "bg_2";
                    treasurekey_kuang.spriteName = "bg_2";
                } else if (item.color == 3) {
                    treasurebox_kuang.spriteName = "bg_4";
                    treasurekey_kuang.spriteName = "bg_4";
                } else if (item.color == 4) {
                    treasurebox_kuang.spriteName = "bg_7";
                    treasurekey_kuang.spriteName = "bg_7";
                } else if (item.color == 5) {
                    treasurebox_kuang.spriteName = "bg_11";
                    treasurekey_kuang.spriteName = "bg_11";
                } else {
                    treasurebox_kuang.spriteName = "bg_1";
                    treasurekey_kuang.spriteName = "bg_1";
                }

            }
            UILabel treasurebox_name = GenericHelper.FindChildWidgetByName<UILabel>(pgoTreasurebox, "box_name");
            UILabel treasurebox_number = GenericHelper.FindChildWidgetByName<UILabel>(pgoTreasurebox, "box_number");
            UILabel treasurekey_name = GenericHelper.FindChildWidgetByName<UILabel>(pgoTreasurebox, "key_name");
            UILabel treasurekey_number = GenericHelper.FindChildWidgetByName<UILabel>(pgoTreasurebox, "key_number");
            if (treasurebox_name != null) {
                treasurebox_name.text = boxitem.name();
            }
            if (treasurebox_number != null) {
                treasurebox_number.text = GameRuntimeData.GetItemCount(boxitem.id).ToString();
            }
            if (treasurekey_name != null) {
                treasurekey_name.text = keyitem.name();
            }
            if (treasurekey_number != null) {
                treasurekey_number.text = GameRuntimeData.GetItemCount(keyitem.id).ToString();
            }

        }
        // nummin is the number of paired opens, the smaller of the box and key counts. For example
        // 7 boxes and 3 keys give 3. The open-many lambda below captures this variable.
        int nummin = 0;
        int boxCount = GameRuntimeData.GetItemCount(boxitem.id);
        int keyitemCount = GameRuntimeData.GetItemCount(keyitem.id);
        nummin = boxCount;
        if (keyitemCount < boxCount) {
            nummin = keyitemCount;
        }
        GameObject closebtn_treasurebox = GenericHelper.FindChildByName(pgoTreasurebox, "button_closetreasureboxpanel");
        //关闭面板按钮
        GenericHelper.NGUIOnClickSound(closebtn_treasurebox, OnCloseTreasureBox);

        //打开多次的按钮,大于10，只能打开10个
        GenericHelper.NGUIOnClickSound(ui.button_openseveraltimes.gameObject, go => {
            if (item.type == 12) {
                if (nummin < 10) {
                    if (nummin == 0) {
                        nummin = 1;
                    }
                    OnBtnUseTreasureBox(FindTreasureBox(item), nummin);

                } else {
                    OnBtnUseTreasureBox(FindTreasureBox(item), 10);
                }

            } else if (item.type == 24) {//无钥匙
                // For type 24 the item's own count is used. A count from 1 to 9 is sent as it is.
                // A count of 0 or of 10 and up sends 10, and with 0 owned the shortage tip in
                // OnBtnUseTreasureBox follows.
                if (GameRuntimeData.GetItemCount(item.id) < 10 && GameRuntimeData.GetItemCount(item.id) > 0) {
                    OnBtnUseTreasureBox(item, GameRuntimeData.GetItemCount(item.id));
                } else {
                    OnBtnUseTreasureBox(item, 10);
                }
            } else {
                if (nummin < 10) {
                    if (nummin == 0) {
                        nummin = 1;
                    }
                    OnBtnUseTreasureBox(item, nummin);
                } else {
                    OnBtnUseTreasureBox(item, 10);
                }
            }
        });
        // Type 24 uses the single-box layout. The paired slots are hidden, and the single slot
        // gets the same color-to-frame mapping, the name and the owned count.
        if (item.type == 24) {
            tong.SetActive(false);
            yao.SetActive(false);
            pgotreasureNoKeybox.SetActive(true);
            UITexture nokeybox_box_texture = GenericHelper.FindChildWidgetByName<UITexture>(pgotreasureNoKeybox, "nokeybox_texture");
            UISprite nokeybox_kuang = GenericHelper.FindChildWidgetByName<UISprite>(pgotreasureNoKeybox, "nokeybox_kuang");
            UILabel no_key_box_name = GenericHelper.FindChildWidgetByName<UILabel>(pgotreasureNoKeybox, "nokeybox_name");
            UILabel no_key_box_number = GenericHelper.FindChildWidgetByName<UILabel>(pgoTreasurebox, "nokeybox_number");
            nokeybox_box_texture.mainTexture = ResManager.LoadTexture(item.image);
            if (item.color == 1) {
                nokeybox_kuang.spriteName = "bg_1";
            } else if (item.color == 2) {
                nokeybox_kuang.spriteName = "bg_2";
            } else if (item.color == 3) {
                nokeybox_kuang.spriteName = "bg_4";
            } else if (item.color == 4) {
                nokeybox_kuang.spriteName = "bg_7";
            } else if (item.color == 5) {
                nokeybox_kuang.spriteName = "bg_11";
            } else {
                nokeybox_kuang.spriteName = "bg_1";
            }

            no_key_box_name.text = item.name();
            no_key_box_number.text = GameRuntimeData.GetItemCount(item.id).ToString();

        }

        // Decides how the open-many button looks. Types 10 and 12 take the smaller of the box and
        // key counts, type 24 takes its own count, and other types take 0. At 0 or 1 the button is
        // hidden. From 2 to 9 the label shows that number, and at 10 or more it shows 10.
        int maxopenbox = 0;
        if (item.type == 10) {
            maxopenbox = Mathf.Min(GameRuntimeData.GetItemCount(boxitem.id), GameRuntimeData.GetItemCount(keyitem.id));
        } else if (item.type == 12) {
            maxopenbox = Mathf.Min(GameRuntimeData.GetItemCount(boxitem.id), GameRuntimeData.GetItemCount(keyitem.id));
        } else if (item.type == 24) {
            maxopenbox = GameRuntimeData.GetItemCount(item.id);
        }

        if (maxopenbox <= 1) {
            ui.button_openseveraltimes.gameObject.SetActive(false);
        } else if (maxopenbox < 10) {
            string openTimesBtnStr = string.Format(MLString.OpenTreasureBoxTimes, maxopenbox);
            if (maxopenbox == 1) {
                openTimesBtnStr = MLString.TextOpenOnce;
            }
            ui.label_open_severaltimes.text = openTimesBtnStr;
            ui.button_openseveraltimes.gameObject.SetActive(true);
        } else {
            string openTimesBtnStr = string.Format(MLString.OpenTreasureBoxTimes, 10);
            ui.label_open_severaltimes.text = openTimesBtnStr;
            ui.button_openseveraltimes.gameObject.SetActive(true);
        }
        ui.label_open_once.text = (MLString.TextOpenOnce);
        // With the English language setting both open-button labels are set to font size 18.
        if (Config.Get().Language == LanguageType.en) {
            ui.label_open_once.fontSize = 18;
            ui.label_open_severaltimes.fontSize = 18;
        }

    }

    private void OnCloseTreasureBox(GameObject go) {
        if (pgoTreasurebox != null) {
            pgoTreasurebox.transform.localPosition = new Vector3(-2000, 0, 0);
        }
    }

    #region 开箱子奖励面板

    /// <summary>
    /// Rebuilds the reward grid for one use response. It destroys the previous clones, converts the
    /// reward, binds both close buttons and hides the template. Then it clones one Icons cell per
    /// reward, with a press tooltip, registering each clone in rewardItems and dic.
    /// </summary>
    private void InitTeasureRewardPanel(UseItemResponse response) {
        if (response == null) {
            return;
        }
        List<RandRewardDetail> listRewardDetail = new List<RandRewardDetail>();
        foreach (var item in rewardItems) {
            if (item != null) {
                UnityEngine.Object.Destroy(item);
            }
        }
        listRewardDetail = RewardUtils.Convert(response.reward);

        //关闭按钮
        GameObject CloseBtn = GenericHelper.FindChildByName(ui.pgo_reward, "btn_close");
        GenericHelper.NGUIOnClickSound(CloseBtn, OnCloseTreasureRewardPanel);

        GameObject CloseBtnReward = GenericHelper.FindChildByName(ui.pgo_reward, "btn_close_reward");
        GenericHelper.NGUIOnClickSound(CloseBtnReward, OnCloseTreasureRewardPanel);


        // The template is searched for with the last argument true, and its deactivation is
        // guarded by a null check.
        m_RewardItemPrefab = GenericHelper.FindChildByName(ui.pgo_reward, "reward_item", true);

        if(m_RewardItemPrefab!=null)
        m_RewardItemPrefab.SetActive(false);

        GameObject grid = GenericHelper.FindChildByName(ui.pgo_reward, "grid");

        if (grid == null) {
            return;
        }


        // A clone's press handler is Ontips, which looks the clone up in dic. That is why every
        // clone is added there. repositionNow asks the UIGrid to lay the children out again after
        // each addition.
        foreach (var item in listRewardDetail) {
            GameObject one = NGUITools.AddChild(grid, m_RewardItemPrefab);
            Icons icon = Icons.Get(one);
            icon.Init(item);
            icon.ShowObjectNum(null);
            icon.EnableCollider();
            one.transform.localScale = m_RewardItemPrefab.transform.localScale;
            one.SetActive(true);
            UIEventListener.Get(one).onPress = Ontips;
            rewardItems.Add(one);
            dic.Add(one, item);
            UIGrid uiGrid = grid.GetComponent<UIGrid>();
            uiGrid.repositionNow = true;

        }
    }

    /// <summary>
    /// Shows the treasure reward panel.
    /// </summary>
    private void OnShowTreaRewardPanel() {
        // The reward panel is shown at the origin and hidden at x = 3000. OnBackKey closes it when
        // it finds it at Vector3.zero. Closing also clears isPopUp.
        ui.pgo_reward.transform.localPosition = Vector3.zero;
    }

    private void OnCloseTreasureRewardPanel(GameObject go) {
        ui.pgo_reward.transform.localPosition = new Vector3(3000, 0, 0);
        closePopUp();
    }

    #endregion

    /// <summary>
    /// Sets isPopUp first. Every shortage dialog below routes its buttons through closePopUp, or
    /// through ShowBuyKeyPanel for the buy option. The back key is therefore held until the dialog
    /// is answered or the reward panel is closed.
    /// </summary>
    private void OnBtnUseTreasureBox(Item item, int times) {
        if (item == null) {
            return;
        }
        isPopUp = true;

        // For a type 12 item, mKeyItem is the item itself, and its own count and then the matching
        // box count are checked against times. For type 10, mKeyItem is the matching key, and the
        // box count is checked before the key count. A key shortage offers purchase, while a box
        // shortage only shows a tip.
        if (item.type == 12) {
            //钥匙
            mKeyItem = item;
            if (GameRuntimeData.GetItemCount(item.id) < times) {
                //钥匙不够
                MessageBoxMgr.instance.PopDialog(string.Empty, string.Format(MLString.xxbuzu, item.name()), MLString.Text_GouMai, MLString.Text_QuXiao, () => ShowBuyKeyPanel(), () => closePopUp(), () => closePopUp());
                return;
            }

            if (FindTreasureboxCount(item) < times) {
                //宝箱不够
                MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.xxbuzu, FindTreasureBox(item).name()), () => closePopUp(), () => closePopUp());
                return;
            }
        } else if (item.type == 10) {
            //宝箱
            mKeyItem = FindTreasureKey(item);
            if (GameRuntimeData.GetItemCount(item.id) < times) {
                //宝箱不够
                MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.xxbuzu, item.name()), () => closePopUp(), () => closePopUp());
                return;
            }
            if (FindTreasureboxCount(item) < times) {
                //钥匙不够
                MessageBoxMgr.instance.PopDialog(string.Empty, string.Format(MLString.xxbuzu, mKeyItem.name()), MLString.Text_GouMai, MLString.Text_QuXiao, () => ShowBuyKeyPanel(), () => closePopUp(), () => closePopUp());
                return;
            }
        }
        if (item.type == 24 && GameRuntimeData.GetItemCount(item.id) < times) {
            //平民宝箱不够
            MessageBoxMgr.instance.PopTip(string.Empty, string.Format(MLString.xxbuzu, item.name()), () => closePopUp(), () => closePopUp());
            return;
        }

        // Builds the uselist text by hand. Item 5001 used 3 times gives
        // [{"item_id":5001,"item_num":3}]. Both values are unquoted numbers, so they must be
        // numeric text.
        UseItemRequest uir = new UseItemRequest();
        string requestprop = string.Empty;
        requestprop += "[";
        requestprop += "{";

        requestprop += requestStringProp("item_id", item.id.ToString());
        requestprop += ",";
        requestprop += requestStringProp("item_num", times.ToString());
        requestprop += "}";
        requestprop += "]";
        uir.uselist = requestprop;

        // On a successful response the reward panel is filled and shown. The box panel is rebuilt
        // so the counts reflect what was spent, and the bag list is refreshed. Only a non-true
        // status falls through with no change.
        WWWRequest resquest = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, uir, response => {
            //使用道具返回值
            if (response.status) {
                //第2步设置列表并打开
                InitTeasureRewardPanel(response);

                OnShowTreaRewardPanel();
                //取出奖品列表,刷新箱子
                InitTreasureBoxPanel(item);
                //刷新物品列表
                RefreshItemList();

                // When the opened item has run out, the info panel slides away. isPopUp is cleared
                // only after the bag tween finishes.
                int itemcount = GameRuntimeData.GetItemCount(item.id);
                if (itemcount <= 0) {
                    //隐藏物品属性栏
                    HideItemInfo(() => closePopUp());
                }
            }
        });
    }

    /// <summary>
    /// Finds the treasureboxcount.
    /// 给定宝箱,查询对应的钥匙数量
    /// 给定钥匙,查寻对应的宝箱数量
    /// </summary>
    /// <returns>The treasureboxcount.</returns>
    /// <param name="item">Item.</param>
    private int FindTreasureboxCount(Item item) {
        // Returns the owned count of the partner item. For a type 10 item that is the type 12 item
        // of the same color, and for type 12 it is the type 10 item. With several color matches
        // the last one's count wins. Any other type returns 0.
        int num = 0;
        if (item.type == 10) {
            foreach (Item key in GameInfoDatabase.info.item) {
                if (key.type == 12 && key.color == item.color) {
                    num = GameRuntimeData.GetItemCount(key.id);
                }
            }
        } else if (item.type == 12) {
            foreach (Item box in GameInfoDatabase.info.item) {
                if (box.type == 10 && box.color == item.color) {
                    num = GameRuntimeData.GetItemCount(box.id);
                }
            }
        }
        return num;
    }

    /// <summary>
    /// 购买钥匙的面板
    /// </summary>
    private void ShowBuyKeyPanel() {
        // Needs mKeyItem, which OnBtnUseTreasureBox sets before showing the buy dialog. The box
        // calls UpdateAfterBuy when the purchase completes. isBuyBox lets OnBackKey route the back
        // key to that same refresh.
        if (mKeyItem == null) {
            return;
        }
        CBuyItemBox ci = new CBuyItemBox();
        ci.Init(this, mUIRoot, mKeyItem.id, 1, 10, UpdateAfterBuy);
        ci.Open();
        isBuyBox = true;
    }

    /// <summary>
    /// Rebuilds the box panel from mKeyItem, so the panel switches to the key's type 12 view with
    /// the new counts. It then refreshes the list and clears isBuyBox.
    /// </summary>
    private void UpdateAfterBuy() {
        InitTreasureBoxPanel(mKeyItem);
        RefreshItemList();
        isBuyBox = false;
    }

    #region tip

    /// <summary>
    /// The tip is created once on first use and then reused by toggling its GameObject. OnLeave
    /// destroys it. A null reward info does nothing.
    /// </summary>
    public void ShowTip(RewardInfo rewardInfo) {
        if (rewardInfo == null) {
            return;
        }

        if (mTip == null) {
            mTip = CommonTip.Create();
        }

        mTip.gameObject.SetActive(true);

        mTip.UpdateUI(rewardInfo);
    }

    public void HideTip() {
        if (mTip != null) {
            mTip.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Finds the detail for the pressed reward cell. If the cell is not in dic, m_detail keeps the
    /// last found detail. Pressing shows the tip and releasing hides it.
    /// </summary>
    void Ontips(GameObject go, bool ispressed) {
        foreach (var g in dic.Keys) {
            if (g == go)
                m_detail = dic[g];
        }
        RewardInfo ri = new RewardInfo(m_detail);
        if (ispressed) {
            ShowTip(ri);
        } else {
            HideTip();
        }
    }
    #endregion

    /// <summary>
    /// Hides the item info.
    /// </summary>
    public void HideItemInfo(EventDelegate.Callback ed = null) {
        // The info panel jumps offscreen with no tween, while the bag tweens back to the center.
        // Callers pass follow-up work through ed so it runs only after the bag arrives.
        if (ui.pgo_info != null) {
            ui.pgo_info.transform.localPosition = ITEM_INFO_HIDE_POS;
        }
        GameObject pgo_bag = ui.pgo_bag;
        if (pgo_bag != null) {
            TweenPosition tw = TweenPosition.Begin(pgo_bag, 0.2f, BAG_CENTER_POS);
            // TweenPosition.Begin can reuse the bag's existing tween. Clearing onFinished keeps
            // callbacks from earlier calls from firing again. The scroll nudge is added before ed,
            // so it runs first.
            tw.onFinished.Clear();
            EventDelegate.Add(tw.onFinished, () => ui.pgo_item_scroll_view.GetComponent<UIScrollView>().Scroll(0.001f));
            if (ed != null) {
                EventDelegate.Add(tw.onFinished, ed);
            }
        }
    }

    private void OnSellBtn(GameObject go) {
        ToBackpackSellBox();
    }

    /// <summary>
    /// Goods that have been leveled, hold exp or carry a breach level are refused with a floating
    /// text. This check happens before isPopUp is set, so a refusal leaves the popup state
    /// untouched.
    /// </summary>
    private void OnBreakBtn(BackpackItem item) {
        if (item.itemType == BackpackSortType.Goods) {
            if (item != null && item.userEquipGoods != null) {
                if (item.userEquipGoods.level > 1 || item.userEquipGoods.exp > 0 || item.userEquipGoods.breach_level > 0) {
                    FloatTextBox.Create(MLString.backpackGoodsWarning);
                    return;
                }
            }
        }

        // Both confirm boxes treat select == 1 as confirmation. Any other result clears isPopUp.
        // Confirmed equipment goes to the break request and confirmed goods go to the sell
        // request.
        isPopUp = true;
        if (item.itemType == BackpackSortType.Equip) {
            // 装备分解
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData() {
                head = MLString.TextEquipBreakTip,
                body = MLString.TextEquipBreak,
                Button2String = MLString.TextEquipBreakBtn
            }, select => {
                if (select == 1)
                    breakConfirmCallBack(item);
                else
                    closePopUp();
            });
        } else if (item.itemType == BackpackSortType.Goods) {
            // 良玉提示框
            WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData() {
                head = string.Empty,
                body = MLString.BackPack_WarnBoxContent,
                Button2String = MLString.Text_QueDing
            }, select => {
                if (select == 1)
                    breakGoodsCallBack(item);
                else
                    closePopUp();
            });
        }
    }

    /// <summary>
    /// ui上使用了按钮,手动选择成功后才刷新db
    /// </summary>
    private void OnUseBtn(BackpackItem item, int useNum) {
        // The requested count is capped at what is owned. With 5 owned, a request of 1 stays 1.
        // With 0 owned it becomes 0.
        useNum = useNum >= item.number ? item.number : useNum;

        UseItemRequest uir = new UseItemRequest();
        string requestprop = string.Empty;
        requestprop += "[";
        requestprop += "{";

        // The id comes from the user item record rather than the item template, unlike the box
        // flow, which sends the template id.
        requestprop += requestStringProp("item_id", item.userItem.item_id.ToString());
        requestprop += ",";
        requestprop += requestStringProp("item_num", useNum.ToString());
        requestprop += "}";
        requestprop += "]";
        uir.uselist = requestprop;

        WWWRequest resquest = WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, uir, response => {
            //使用道具返回值
            if (response.status) {
                //待返回道具数量如果大于剩余道具数量则刷新页面
                if (useNum < item.number) {
                    item.number -= useNum;
                    UpdateTopBar();
                    UpdateUI();
                    currentItem.mItem = item;
                    CurrentBackpackItem = item;
                    currentItem.UpdateUI();
                    //如果是宝箱,则弹出奖励
                    if (item.item != null && item.item.type == 24) {
                        //第2步设置列表并打开
                        InitTeasureRewardPanel(response);

                        OnShowTreaRewardPanel();
                        currentItem.UpdateUI();
                    }
                } else {
                    UpdateTopBar();
                    HideItemInfo();
                    currentItem.UpdateUI();
                    RefreshItemList();
                }
            }
        });
    }

    /// <summary>
    /// Produces one JSON member with the name quoted and the value left raw, for example
    /// "item_num":3. A non-numeric num would leave the member unquoted text.
    /// </summary>
    public static string requestStringProp(string propName, string num) {
        string st = "\"" + propName + "\":" + num;
        return st;
    }

    /// <summary>
    /// Clearing the list also stops any pending RefreshItemListAsync, so no rebuild runs after the
    /// menu has switched away.
    /// </summary>
    private void OnBack(GameObject go) {
        ResetItemList();
        StateMainMenu.share.ToMainStage();
    }

    /// <summary>
    /// 珠宝
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnJewerl(GameObject go) {

        // Tab handlers share one pattern: return if already on the tab, set mSortType, highlight
        // the tab, hide the info panel, rebuild the cell pool, then request a refresh. The refresh
        // runs at end of frame and reads the new mSortType.
        if (mSortType == BackpackSortType.Jewel) {
            return;
        }
        mSortType = BackpackSortType.Jewel;
        OnSortBtnClick(go);
        HideItemInfo(() => {
            ui.btn_combinejew.gameObject.SetActive(false);
            ui.btn_combinejew.gameObject.SetActive(false);
        });
        ReAddItems();
        RefreshItemList();

        label_my_backpack.text = MLString.TextBaoshi;
        // Alpha 0 hides the expand-bag sprite on tabs where bag capacity does not apply. The Equip
        // and Goods tabs set a non-zero alpha.
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        ui.btn_allsell.gameObject.SetActive(false);
    }

    /// <summary>
    /// 去珠宝
    /// </summary>
    public void gotojew() {
        // Public entry to the Jewel tab. It highlights ui.btn_jew as if it had been clicked.
        // Unlike OnBtnJewerl it leaves the sell-all button as it is.
        if (mSortType == BackpackSortType.Jewel) {
            return;
        }
        mSortType = BackpackSortType.Jewel;
        OnSortBtnClick(ui.btn_jew.gameObject);
        HideItemInfo(() => {
            ui.btn_combinejew.gameObject.SetActive(false);
        });
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.TextBaoshi;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
    }

    /// <summary>
    /// 全部按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnAllClick(GameObject go) {
        // Switches to the All kind. RefreshItemListAsync has no case for All, so the grid comes up
        // with no entries.
        if (mSortType == BackpackSortType.All) {
            return;
        }
        mSortType = BackpackSortType.All;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = "全部";
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// Has no early return, so it always rebuilds the Props tab. The tab button is found with a
    /// scene-wide GameObject.Find by name.
    /// </summary>
    public void firstEnterBag() {
        mSortType = BackpackSortType.Props;
        GameObject go = UnityEngine.GameObject.Find("btn_props").gameObject;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.BackPackProps;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }
    /// <summary>
    /// 道具按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnPropsClick(GameObject go) {
        if (mSortType == BackpackSortType.Props) {
            return;
        }
        mSortType = BackpackSortType.Props;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.BackPackProps;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击道具中的分类按钮
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnBtnStuffClick(GameObject go) {
        if (mSortType == BackpackSortType.Stuff) {
            return;
        }
        mSortType = BackpackSortType.Stuff;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.Text_XiaoHao;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 礼包分页按钮
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnGiftClick(GameObject go) {
        if (mSortType == BackpackSortType.Gift) {
            return;
        }
        mSortType = BackpackSortType.Gift;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.TextGift;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 符石按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnRuneClick(GameObject go) {
        if (mSortType == BackpackSortType.Rune) {
            return;
        }
        mSortType = BackpackSortType.Rune;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.Text_FuShi;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 装备按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnEquipClick(GameObject go) {
        if (mSortType == BackpackSortType.Equip) {
            return;
        }
        mSortType = BackpackSortType.Equip;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.Gear;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 100;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// The Goods tab is the only one that shows the sell-all button. It moves the expand-bag
    /// control to x = 110, where the other tabs keep it at -8.
    /// </summary>
    private void OnBtnGoodsClick(GameObject go) {
        if (mSortType == BackpackSortType.Goods) {
            return;
        }
        mSortType = BackpackSortType.Goods;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = (edStr.Inst.GetStr("ui_widget_chara_menu_mltext_chara_menu_goods"));
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 1;
        ui.btn_allsell.gameObject.SetActive(true);
        upgrade_equip_bag.transform.localPosition = new Vector3(110f, -241, 0f);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 武魂按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnSoulClick(GameObject go) {
        if (mSortType == BackpackSortType.SoulStone) {
            return;
        }
        mSortType = BackpackSortType.SoulStone;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.Text_HunShi;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 装备碎片按钮点击
    /// </summary>
    /// <param name="go"></param>
    private void OnBtnEquipPartClick(GameObject go) {
        if (mSortType == BackpackSortType.EquipScrap) {
            return;
        }
        mSortType = BackpackSortType.EquipScrap;
        OnSortBtnClick(go);
        HideItemInfo();
        ReAddItems();
        RefreshItemList();
        label_my_backpack.text = MLString.Text_EquipPart;
        upgrade_equip_bag.GetComponent<UISprite>().alpha = 0;
        upgrade_equip_bag.transform.localPosition = new Vector3(-8f, -241, 0f);
        ui.btn_allsell.gameObject.SetActive(false);
        ui.btn_combinejew.gameObject.SetActive(false);
    }

    /// <summary>
    /// 页签按钮点击
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnSortBtnClick(GameObject go) {
        // Every tab is first reset to "label_01" at depth -10. The clicked tab then gets
        // "label_02" at depth 1, so it draws above the others.
        ResetAllBtn();
        GameObject bgGriffin = GenericHelper.FindChildByName(go, "bg_normal", true);
        if (bgGriffin != null) {
            UISprite griffin = bgGriffin.GetComponent<UISprite>();
            griffin.spriteName = "label_02";
            griffin.depth = 1;
        }
    }

    /// <summary>
    /// 扩张背包
    /// </summary>
    private void OnBtnUpgradeEqupBag(GameObject go) {
        // Blocks further expansion once equip_bag_add has reached add_equip_bag_max. Below that it
        // checks the player's gems against the expansion cost and offers recharge when they fall
        // short. Otherwise it confirms and sends the addBag request.
        isPopUp = true;
        Constant_baseConfig bsconf = GameInfoDatabase.gameinfoConfig.baseConfig;
        int min_add_per_time = bsconf.add_equip_bag_max; ;
        if (GameRuntimeData.userinfo.equip_bag_add >= min_add_per_time) {
            WarningBoxData wd = new WarningBoxData() {
                body = MLString.Text00667
            };

            TStateWarningBox.Create(wd, i => {
                closePopUp();
            });

        } else {
            if (GameRuntimeData.GameUserInfo.userInfo.gem < EquipData.GetEquipBagUpgradeCost()) {
                MessageBoxMgr.instance.PopDialog(string.Empty, string.Format(MLString.up_need_diamond, EquipData.GetEquipBagUpgradeCost()), MLString.Text_QuXiao, MLString.qubuzuan, () => closePopUp(), () => GotoRecharge(), () => closePopUp());
            } else {
                WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData() {
                    body = string.Format(MLString.open_need_diamond, EquipData.GetEquipBagUpgradeCost())
                }, n => {
                    if (n == 1) {
                        // After the request returns, the count label and top bar are redrawn, so
                        // the new capacity shows in the "owned/capacity" text.
                        WWWRequestHelper.SendRequest2<PublicResponse>(WWWURL.addBag, response => {
                            UpdateEquipCount();
                            UpdateTopBar();
                            closePopUp();
                        });
                    } else {
                        closePopUp();
                    }
                });
            }
        }
    }

    private void GotoRecharge() {
        WidgetStateRecharge.Create(this, StateManager.share.ngui_2d_root, false);
    }


    /// <summary>
    /// 还原
    /// </summary>
    private void ResetAllBtn() {
        // Lists the seven tab buttons that get the inactive look. OnSortBtnClick relies on this to
        // leave only the clicked tab highlighted.
        ResetSortBtn("btn_props");
        ResetSortBtn("btn_equip");
        ResetSortBtn("btn_soul");
        ResetSortBtn("btn_rune");
        ResetSortBtn("btn_jew");
        ResetSortBtn("btn_fragment");
        ResetSortBtn("btn_goods");
    }

    /// <summary>
    /// NGUIs the reset button.
    /// </summary>
    /// <param name="btnName">Button name.</param>
    private void ResetSortBtn(string btnName, string badgeKey = null) {
        // Finds the tab by name under mUIRoot and silently skips a missing one. The badgeKey
        // argument is not read.
        GameObject btn = GenericHelper.FindChildByName(mUIRoot, btnName);
        if (btn == null) {
            return;
        }
        GameObject bgGriffin = GenericHelper.FindChildByName(btn, "bg_normal", true);
        if (bgGriffin != null) {
            UISprite griffin = bgGriffin.GetComponent<UISprite>();
            griffin.spriteName = "label_01";
            griffin.depth = -10;
        }
    }

    /// <summary>
    /// Resets the item list.
    /// </summary>
    private void ResetItemList() {
        // Also stops every coroutine on this state. When reached from RefreshItemListAsync, that
        // coroutine has no later yield, so the rest of its body still runs. Other refreshes still
        // waiting are stopped.
        StopAllCoroutines();
        if (itemList == null) {
            itemList = new List<BackpackItem>();
        }
        itemList.Clear();
        if (scrollItemList == null) {
            scrollItemList = new List<BackpackScrollItem>();
        }
        // Every pooled cell is unbound and redrawn empty, so stale entries do not show while the
        // new list loads.
        foreach (BackpackScrollItem item in scrollItemList) {
            if (item != null) {
                item.SetItem(null, OnSelectItem);
                item.Init();
            }
        }
    }

    private IEnumerator RefreshItemListAsync() {
        // Deferring to end of frame lets the cell pool from ReAddItems settle first. If
        // RefreshItemList is called several times in one frame, the first coroutine to resume
        // stops the rest through ResetItemList, leaving a single rebuild.
        yield return new WaitForEndOfFrame();
        ResetItemList();
        switch (mSortType) {
            case BackpackSortType.Equip:
                List<BackpackItem> equipList = CreateSortListBackpackItem(BackpackSortType.Equip);
                foreach (BackpackItem item in equipList) {
                    itemList.Add(item);
                }
                break;
            case BackpackSortType.Rune:
                List<BackpackItem> runeList = CreateSortListBackpackItem(BackpackSortType.Rune);
                foreach (BackpackItem item in runeList) {
                    itemList.Add(item);
                }
                break;
            case BackpackSortType.SoulStone:
                List<BackpackItem> stoneList = CreateSortListBackpackItem(BackpackSortType.SoulStone);
                foreach (BackpackItem item in stoneList) {
                    itemList.Add(item);
                }
                break;
            case BackpackSortType.Props:
                List<BackpackItem> propsList = CreateSortListBackpackItem(BackpackSortType.Props);
                foreach (BackpackItem item in propsList) {
                    // The Props tab leaves out the entry whose id equals
                    // GameInfoDatabase.OriginStoneID.
                    if (item.item.id == GameInfoDatabase.OriginStoneID) {
                        continue;
                    }
                    itemList.Add(item);                   
                }
                break;
            case BackpackSortType.Jewel:
                List<BackpackItem> jewList = CreateSortListBackpackItem(BackpackSortType.Jewel);
                foreach (BackpackItem item in jewList) {
                    itemList.Add(item);
                }
                break;
            case BackpackSortType.EquipScrap:
                List<BackpackItem> equipscrapList = CreateSortListBackpackItem(BackpackSortType.EquipScrap);
                ui.label_combine_btn.text = MLString.label_combine_btn;
                foreach (BackpackItem item in equipscrapList) {
                    itemList.Add(item);
                }
                break;
            case BackpackSortType.Goods:
                List<BackpackItem> goodsList = CreateSortListBackpackItem(BackpackSortType.Goods);
                foreach (BackpackItem item in goodsList) {
                    itemList.Add(item);
                }
                break;
        }

        // The item scroll view returns to its top before the loader is attached, so a switched tab
        // starts at its first row.
        UIScrollView view = ui.pgo_item_scroll_view.GetComponent<UIScrollView>();
        UIPanel panel = ui.pgo_item_scroll_view.GetComponent<UIPanel>();
        panel.clipOffset = Vector2.zero;
        view.transform.localPosition = Vector3.zero;
        view.ResetPosition();
        //填充物品
        AttachItems(itemList);

        // Marks new jewels after a refresh. A cell shows its new icon when its jewel id is absent
        // from oldjewid, or when the owned count exceeds the count stored in mdicjew. Cells of
        // other jewels have the icon object deactivated.
        if (mSortType == BackpackSortType.Jewel) {
            if (uj.Count != 0 && oldjewid.Count != 0) {
                foreach (UserJewel item in GameRuntimeData.GameUserInfo.userJewel.Values) {
                    if (!oldjewid.Contains(item.item_id)) {
                        if (scrollItemList != null) {
                            foreach (BackpackScrollItem o in scrollItemList) {
                                if (o.mItem != null && o.mItem.jew != null) {
                                    if (o.mItem.jew.id == item.item_id) {

                                        o.Iconnew.GetComponent<UISprite>().enabled= true;
                                        o.Iconnew.gameObject.SetActive(true);
                                    } else {
                                        o.Iconnew.GetComponent<UISprite>().enabled = true;
                                        o.Iconnew.gameObject.SetActive(false);
                                    }

                                }
                            }
                        }
                    } else {
                        foreach (EquipJewel jewel in mdicjew.Keys) {

                            if (jewel.id == item.item_id) {

                                if (mdicjew[jewel] < item.number) {
                                    foreach (BackpackScrollItem o in scrollItemList) {
                                        if (o != null && o.mItem != null) {
                                            if (o.mItem.jew.id == item.item_id) {
                                                o.Iconnew.GetComponent<UISprite>().enabled = true;
                                                o.Iconnew.gameObject.SetActive(true);
                                            } else {
                                                o.Iconnew.GetComponent<UISprite>().enabled = true;
                                                o.Iconnew.gameObject.SetActive(false);
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Runs after the list is rebuilt so the "owned/capacity" text matches the tab just loaded.
        UpdateEquipCount();
    }

    /// <summary>
    /// The refresh runs later, at end of frame, not inside this call. Code that reads itemList
    /// right after calling this still sees the old contents.
    /// </summary>
    public void RefreshItemList() {
        StartCoroutine(RefreshItemListAsync());
    }

    public void ReAddItems() {
        if (ui.pgo_bag_table != null) {
            // The loader component is destroyed before its cells, so it is not left driving
            // destroyed objects. AttachItems adds a fresh one after the next refresh.
            ScrollViewLoopLoader svl = ui.pgo_bag_table.GetComponent<ScrollViewLoopLoader>();
            if (svl != null) {
                UnityEngine.Object.Destroy(svl);
            }
            if (scrollItemList.Count != 0) {
                foreach (BackpackScrollItem item in scrollItemList) {
                    item.DestroyMe();
                }
                scrollItemList.Clear();
            }
            float x = 0f;
            float y = 0f;
            float width = ITEM_WIDTH;
            float height = ITEM_HEIGHT;
            // Lays out 24 cells row by row. For i = 5 the column is 1 and one row has wrapped,
            // giving (110, -110, 0). Cells are created empty and bound later by onItemUpdateUI.
            for (int i = 0; i < ITEM_CACHED_MAX; i++) {
                int column = i % NumberPerRow;
                x = column * width;
                if (i != 0 && column == 0) {
                    y -= height;
                }
                Vector3 pos = new Vector3(x, y, 0);
                BackpackScrollItem bsi = AddBackpackScrollItem(null, pos);
                if (bsi != null) {
                    scrollItemList.Add(bsi);
                }
            }
        }
    }

    /// <summary>
    /// Attachs the item.
    /// 不动item里容器,动下面滑动的子项容器
    /// 修改为ScrollLoadView之后不能用以前的方法，需要动态添加item
    /// </summary>
    /// <param name="itemList">Array item list.</param>
    private void AttachItems(List<BackpackItem> itemList) {
        if (ui.pgo_bag_table != null) {
            // Attaches the loader to the table, routes its per-cell callback to onItemUpdateUI and
            // gives it the entry count and cell size. The loader then reports which data index
            // each pooled cell should display.
            ScrollViewLoopLoader sv = ScrollViewLoopLoader.Attach (ui.pgo_bag_table);
            if (sv != null) {
                sv.onInitializeItem = onItemUpdateUI;
                sv.Init(itemList.Count , ITEM_WIDTH , ITEM_HEIGHT );
            }
        }
    }

    private void onItemUpdateUI(GameObject go, int warpIdx, int realIdx) {
        // Ignores cell indexes outside the pool of 24 and data indexes past the end of itemList. A
        // negative data index shows an empty cell. For example, warpIdx 3 with realIdx 27 makes
        // cell 3 show itemList[27].
        if (warpIdx < 0 || warpIdx >= ITEM_CACHED_MAX ||  itemList == null || realIdx >= itemList.Count)
        {
            return;
        }

        if (realIdx < 0)
        {
            scrollItemList[warpIdx].SetItem(null,OnSelectItem);
        }
        else
        {
            scrollItemList[warpIdx].SetItem(itemList[realIdx], OnSelectItem);
        }

        scrollItemList[warpIdx].Init();
    }

    /// <summary>
    /// Creates the sort list.
    /// </summary>
    /// <returns>The sort list.</returns>
    /// <param name="type">Type.</param>
    private List<BackpackItem> CreateSortListBackpackItem(BackpackSortType type) {
        List<BackpackItem> sortList = new List<BackpackItem>();
        switch (type) {
            case BackpackSortType.Equip:
                //加载符合的
                foreach (UserEquipData item in GameRuntimeData.GameUserInfo.userEquip.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    // Keeps only owned equipment whose u_card_id is not positive. The list is then
                    // sorted by equipSortName in descending string order.
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Equip && bi.userequip.u_card_id <= 0) {
                        EquipData data = new EquipData(null, bi.userequip, bi.equip.site);
                        bi.equipSortName = EquipData.GetSortName(data, null);
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    return y.equipSortName.CompareTo(x.equipSortName);
                });
                break;
            // Rune entries are ordered by color descending, and then by rune id descending within
            // a color.
            case BackpackSortType.Rune:
                foreach (Card2pb.UserRune item in GameRuntimeData.GameUserInfo.userRune.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Rune) {
                        sortList.Add(bi);
                    }
                    sortList.Sort((BackpackItem x, BackpackItem y) => {
                        if (y.rune.color != x.rune.color) {
                            return y.rune.color.CompareTo(x.rune.color);
                        } else {
                            return y.rune.id.CompareTo(x.rune.id);
                        }
                    });
                }
                break;
            case BackpackSortType.SoulStone:
                foreach (Card2pb.UserCardScrap item in GameRuntimeData.GameUserInfo.userCardScrap.Values) {
                    // Soul stones are not filtered by itemType. They are ordered by grade
                    // descending, then by card id descending.
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.cardScrap.grade != y.cardScrap.grade) {
                        return y.cardScrap.grade.CompareTo(x.cardScrap.grade);
                    } else {
                        return y.userCardScrap.card_id.CompareTo(x.userCardScrap.card_id);
                    }
                });
                break;
            case BackpackSortType.Props:
                // Props, Stuff and Gift all come from userItem and are split by the itemType of
                // each entry. All three sort by color descending, then item id descending. Colors
                // 4 and 2 put color 4 first, and at equal color id 300 comes before 120.
                foreach (Card2pb.UserItem item in GameRuntimeData.GameUserInfo.userItem.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Props) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.item.color != y.item.color) {
                        return y.item.color.CompareTo(x.item.color);
                    } else {
                        return y.userItem.item_id.CompareTo(x.userItem.item_id);
                    }
                });
                break;
            case BackpackSortType.Stuff:
                foreach (Card2pb.UserItem item in GameRuntimeData.GameUserInfo.userItem.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Stuff) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.item.color != y.item.color) {
                        return y.item.color.CompareTo(x.item.color);
                    } else {
                        return y.userItem.item_id.CompareTo(x.userItem.item_id);
                    }
                });
                break;
            case BackpackSortType.Jewel:
                foreach (Card2pb.UserJewel item in GameRuntimeData.GameUserInfo.userJewel.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Jewel) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.jew.quality != y.jew.quality) {
                        return y.jew.quality.CompareTo(x.jew.quality);
                    } else {
                        return y.userJew.item_id.CompareTo(x.userJew.item_id);
                    }
                });
                break;
            case BackpackSortType.Gift:
                foreach (Card2pb.UserItem item in GameRuntimeData.GameUserInfo.userItem.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Gift) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.item.color != y.item.color) {
                        return y.item.color.CompareTo(x.item.color);
                    } else {
                        return y.userItem.item_id.CompareTo(x.userItem.item_id);
                    }
                });
                break;
            case BackpackSortType.EquipScrap:
                foreach (Card2pb.UserEquipScrap item in GameRuntimeData.GameUserInfo.userEquipScrap.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    if (bi != null && bi.number > 0) {
                        sortList.Add(bi);
                    }
                }
                // Equipment scraps are ordered by color descending, then by owned count
                // descending.
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    if (x.equipScrap.color != y.equipScrap.color) {
                        return y.equipScrap.color.CompareTo(x.equipScrap.color);
                    } else {
                        return y.userEquipScrap.number.CompareTo(x.userEquipScrap.number);
                    }
                });
                break;
            case BackpackSortType.Goods:
                foreach (Card2pb.UserEquipGoods item in GameRuntimeData.GameUserInfo.userEquipGoods.Values) {
                    BackpackItem bi = BackpackItem.GetBackpackItem(item);
                    // Goods whose card_id is positive are left out. The rest sort ascending by
                    // equip_goods_id, using subtraction as the comparison.
                    if (bi != null && bi.number > 0 && bi.itemType == BackpackSortType.Goods && bi.userEquipGoods.card_id <= 0) {
                        sortList.Add(bi);
                    }
                }
                sortList.Sort((BackpackItem x, BackpackItem y) => {
                    return x.userEquipGoods.equip_goods_id - y.userEquipGoods.equip_goods_id;
                });
                break;
        }
        return sortList;
    }

    /// <summary>
    /// Adds the backpack scroll item.
    /// </summary>
    /// <param name="item">Item.</param>
    /// <param name="pos">Position.</param>
    private BackpackScrollItem AddBackpackScrollItem(BackpackItem item, Vector3 pos) {
        // Clones the cell template under the table, places it and binds the entry, with null
        // giving an empty cell. It then activates and draws the cell. It returns null when the
        // template is missing, and ReAddItems skips null results.
        BackpackScrollItem bsi = null;

        GameObject itemGameObj = ui.pgo_backpack_item;
        if (itemGameObj != null) {
            GameObject go = NGUITools.AddChild(ui.pgo_bag_table, itemGameObj);
            bsi = BackpackScrollItem.Get(go);
            bsi.transform.localPosition = pos;
            bsi.SetItem(item, OnSelectItem);
            bsi.gameObject.SetActive(true);
            bsi.Init();
        }
        return bsi;
    }

    /// <summary>
    /// Updates the user interface.
    /// </summary>
    public void UpdateUI() {

    }

    /// <summary>
    /// Clears the new icon.
    /// </summary>
    private void ClearNewIcon() {
    }

    public void OnSelectItem(BackpackScrollItem item) {
        // Clicking the selected cell again while it still holds the same entry does nothing. If
        // the loader has rebound that cell to another entry, the others are unselected and the new
        // entry is shown.
        if (currentItem == item) {
            if (CurrentBackpackItem == item.mItem) {
                return;
            } else {
                foreach (BackpackScrollItem bsi in scrollItemList) {
                    if (bsi.mItem == null) {
                        bsi.ShowUnselect();
                    }
                    if (bsi != item)
                        bsi.ShowUnselect();
                }
            }

        }

        // The previous cell and all others in the pool are unselected before the new one is
        // marked. Because cells are reused while scrolling, the previous cell may be far from the
        // clicked one.
        if (currentItem != null) {
            currentItem.ShowUnselect();
        }

        foreach (BackpackScrollItem bsi in scrollItemList) {
            if (bsi != item) {
                bsi.ShowUnselect();
            }
        }

        currentItem = item;
        CurrentBackpackItem = item.mItem;
        currentItem.ShowSelect();
        ShowItemInfo(item.mItem);
    }

    private IEnumerator ShowFirstItem() {
        yield return new WaitForSeconds(0.1f);
        if (itemList[0] != null) {
            ShowItemInfo(itemList[0]);
        }
    }

    public void ShowFristItemFromEquipEnchase() {
        ShowItemInfo(itemList[0]);
        if (itemList[0] != null) {
            ShowItemInfo(itemList[0]);
        }
    }

    /// <summary>
    /// Creates the top bar widget under mUIRoot and attaches the panel driver. UpdateTopBar acts
    /// only once both exist.
    /// </summary>
    private void CreateTopBar() {
        m_widget_topbar = WidgetStateTopbar.Create(this, mUIRoot, false);
        m_topbar = TopbarPanel.Attach(mUIRoot);
    }

    public void UpdateTopBar() {
        if (m_topbar != null && m_widget_topbar != null) {
            m_topbar.UpdateTopbar();
        }
    }

    /// <summary>
    /// 弹出窗口，无操作时关闭弹出框
    /// </summary>
    private void closePopUp() {
        // isPopUp is the flag that makes OnBackKey ignore the back key. Each dialog path opened
        // here must end by calling this, directly or through a callback.
        isPopUp = false;
    }

    /// <summary>
    /// 确认出售良玉,单个或按颜色全部出售
    /// </summary>
    /// <param name="goodsItem">良玉,为空时按颜色全部出售.</param>
    /// <param name="colorValue">颜色.</param>
    public void breakGoodsCallBack(BackpackItem goodsItem, int colorValue = 0) {
        // With a goods entry the request names that entry. With null it sets is_all to the chosen
        // color value, and the server handles the whole color. colorValue is ignored when an entry
        // is given.
        Card2pb.FragmentSynthesisRequest fsr = new Card2pb.FragmentSynthesisRequest();
        if (goodsItem != null) {
            fsr.equip_id = goodsItem.userEquipGoods.id;
        } else {
            fsr.is_all = colorValue;
        }

        // A non-null response shows any reward, with closePopUp as the reward's close callback. It
        // then hides the info panel, rebuilds the pool and list, and redraws the top bar. A null
        // response is only logged.
        WWWRequest wwr = WWWRequestHelper.SendRequest2<Card2pb.FragmentSynthesisRequest, Card2pb.FragmentSynthesisResponse>(WWWURL.sellGoods, fsr, response => {
            if (response != null) {
                if (response.reward != null) {
                    RewardShow.Create(mUIRoot, false, false).Init(response.reward, closePopUp);
                }
                //刷新页面物品
                HideItemInfo();
                ReAddItems();
                RefreshItemList();
                UpdateTopBar();
            } else {
                Debug.LogError("response is null");
            }
        });
    }

    /// <summary>
    /// 确认 分解装备
    /// </summary>
    /// <param name="equipitem"></param>
    public void breakConfirmCallBack(BackpackItem equipitem) {
        // Sends the break request for one equipment entry. Handling mirrors breakGoodsCallBack,
        // with a dedicated title on the reward view.
        Card2pb.FragmentSynthesisRequest fsr = new Card2pb.FragmentSynthesisRequest();
        fsr.equip_id = equipitem.userequip.id;
        WWWRequest wwr = WWWRequestHelper.SendRequest2<Card2pb.FragmentSynthesisRequest, Card2pb.FragmentSynthesisResponse>(WWWURL.breakEquip, fsr, response => {
            if (response != null) {
                if (response.reward != null) {
					RewardShow.Create(mUIRoot, false, false, MLString.TextEquipBreakReward).Init(response.reward, closePopUp);
                }
                //刷新页面物品
                HideItemInfo();
                ReAddItems();
                RefreshItemList();
                UpdateTopBar();
            } else {
                Debug.LogError("response is null");
            }
        });
    }

    /// <summary>
    /// 查看良玉可兑换情况
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnGoodsAllSell(GameObject go) {
        // The sell-all panel is shown and hidden with SetActive, unlike the position-based panels
        // above.
        ui.pgo_sellallgoods.SetActive(true);
    }

    public void OnBtnLeftCancel(GameObject go) {
        ui.pgo_sellallgoods.SetActive(false);
    }

    public void OnBtnRightSellGoods(GameObject go) {
        string colorStr = string.Empty;
        // Builds the color prefix for the messages: 2, 3 and 4 each pick a color word, and any
        // other value adds none. The goods name is appended in every case.
        if (selectGoodsColor == 2) {
            colorStr = MLString.Text00195;
        } else if (selectGoodsColor == 3) {
            colorStr = MLString.Text00197;
        } else if (selectGoodsColor == 4) {
            colorStr = MLString.Text00200;
        }
        colorStr += MLString.GoodsName;
        // The color search runs over itemList, which holds the current tab's entries. The panel
        // opens from the Goods tab, where those are the goods.
        BackpackItem goodItem = itemList.Find(s => {
            return s.equipGoods != null && s.equipGoods.color == selectGoodsColor;
        });
        if (goodItem == null) {
            FloatTextBox.Create(MLString.backpackGoodsNoGoods + colorStr);
        } else {
            // The second search looks for any entry in itemList still at base state: level 1, no
            // exp and no breach level. Without one, the warning text is shown and nothing is sent.
            BackpackItem goodsItem = itemList.Find(s => {
                return s.userEquipGoods != null && s.userEquipGoods.level == 1 && s.userEquipGoods.exp == 0 && s.userEquipGoods.breach_level == 0;
            });
            if (goodsItem == null) {
                FloatTextBox.Create(MLString.backpackGoodsWarning);
            } else {
                // 良玉提示框
                WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData() {
                    head = string.Empty,
                    body = MLString.backpackGoodsSellAll + colorStr,
                    Button2String = MLString.Text00448
                }, select => {
                    if (select == 1)
                        breakGoodsCallBack(null, selectGoodsColor);
                });
            }
        }
    }

    public void OnGoodsSelectColor(GameObject go) {
        // Acts as a radio group. Green, blue and violet set 2, 3 and 4 and show only their own
        // checkmark. Clicking the color already chosen changes nothing. Any other caller name
        // resets to 0 and clears every checkmark.
        if (go.name == "btn_green") {
            if (selectGoodsColor == 2) {
            } else {
                selectGoodsColor = 2;
                ui.sprite_greencheckmark.gameObject.SetActive(true);
                ui.sprite_bluecheckmark.gameObject.SetActive(false);
                ui.sprite_violetcheckmark.gameObject.SetActive(false);
            }
        } else if (go.name == "btn_blue") {
            if (selectGoodsColor == 3) {
            } else {
                selectGoodsColor = 3;
                ui.sprite_greencheckmark.gameObject.SetActive(false);
                ui.sprite_bluecheckmark.gameObject.SetActive(true);
                ui.sprite_violetcheckmark.gameObject.SetActive(false);
            }
        } else if (go.name == "btn_violet") {
            if (selectGoodsColor == 4) {
            } else {
                selectGoodsColor = 4;
                ui.sprite_greencheckmark.gameObject.SetActive(false);
                ui.sprite_bluecheckmark.gameObject.SetActive(false);
                ui.sprite_violetcheckmark.gameObject.SetActive(true);
            }
        } else {
            selectGoodsColor = 0;
            ui.sprite_greencheckmark.gameObject.SetActive(false);
            ui.sprite_bluecheckmark.gameObject.SetActive(false);
            ui.sprite_violetcheckmark.gameObject.SetActive(false);
        }
    }

    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null) {
        // Back key priority: an active child state handles it first. Then an open reward panel is
        // closed, then a pending key purchase is completed. Only when no popup is flagged does it
        // close the box panel or, failing that, leave the backpack.
        if (mCurrent != null) {
            mCurrent.OnBackKey();
        } else {
            if (ui.pgo_reward.transform.localPosition == Vector3.zero) {
                OnCloseTreasureRewardPanel(null);
            } else if (isBuyBox) {
                UpdateAfterBuy();
            } else if (isPopUp == false) {
                if (pgoTreasurebox != null && pgoTreasurebox.transform.localPosition == Vector3.zero) {
                    OnCloseTreasureBox(null);
                } else {
                    OnBack(null);
                }
            }
        }
    }

    #region SceneState singleton

    /// <summary>
    /// Singleton handle for this state. OnEnter sets it, OnLeave clears it, and the share property
    /// exposes it.
    /// </summary>
    protected static StateBackpack mShare;

    #endregion

    #region SceneState ovrride

    /// <summary>
    /// Order matters here. CreateUI loads the prefab and sets ui, InitUI binds the buttons through
    /// ui, and Init creates the child states and fills the first tab.
    /// </summary>
    public override void OnEnter() {
        mShare = this;

        CreateUI();
        InitUI();
        Init();
    }

    public override void OnLeave() {
        // Leaves the child state before the base leave. Then it drops ui and the singleton,
        // destroys the top bar parts and the tooltip, and calls ResManager.ClearUp.
        ToState();
        base.OnLeave();

        ui = null;
        mShare = null;

        if (m_widget_topbar != null) {
            m_widget_topbar.DestroyMe();
            m_widget_topbar = null;
        }
        if (m_topbar != null) {
            m_topbar.DestroyMe();
            m_topbar = null;
        }
        if (mTip != null) {
            MonoBehaviour.Destroy(mTip.gameObject);
            mTip = null;
        }

        ResManager.ClearUp();
    }

    void ToState() {
        ChangeState(null);
    }

    #endregion

    #region Instance

    public static StateBackpack share {
        get {
            return mShare;
        }
    }

    #endregion

    #region SceneState Children

    /// <summary>
    /// Sub-states created under mUIRoot by AddStates and entered through ChangeState. OnBackKey
    /// forwards the back key to whichever one is current.
    /// </summary>
    protected StateBackpackSellBox mStateBackpackSellBox;
    protected StateBackpackSourceBox mStateBackpackSourceBox;

    #endregion

    #region SceneState interface

    /// <summary>
    /// The sell button on the info panel reaches the sell sub-state here. ChangeState(null) in
    /// ToNull returns to the bare backpack.
    /// </summary>
    public void ToBackpackSellBox() {
        ChangeState(mStateBackpackSellBox);
    }

    public void ToBackpackSourceBox() {
        ChangeState(mStateBackpackSourceBox);
    }

    public void ToNull() {
        ChangeState(null);
    }

    #endregion

    #region Instance

    protected void AddStates() {
        // Both child states are created up front. ToState then calls ChangeState(null), so the
        // screen opens with neither active.
        mStateBackpackSellBox = AddChild<StateBackpackSellBox>(mUIRoot);
        mStateBackpackSourceBox = AddChild<StateBackpackSourceBox>(mUIRoot);
        ToState();
    }



    protected void CreateUI() {
        // Loads the backpack prefab under the scene root and fetches its generated view component,
        // which every later UI access goes through.
        CreateUIRoot("ui_new/ui_scene_backpack");
        ui = uiroot.GetComponent<ui_scene_backpack>();
    }



    #endregion
}
