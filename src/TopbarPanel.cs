/*
 * Keeps a top bar of money, gem and action-point counts in step with GameRuntimeData, and opens
 * the buy, recharge and alchemy flows from its buttons. Attach adds or reuses the component, and
 * Start runs AttachUI once to find the labels and wire the buttons. UpdateTopbar copies live
 * values into the now* targets; each frame, Update moves the displayed old* values toward them
 * through NumberRefresher and repaints with UpdateUI. In minedraw mode the gem and money nodes are
 * hidden and the action-point slot shows an item count instead. Static helpers drive the
 * action-point purchase through MessageBoxMgr dialogs and server requests, and the
 * isPopupUseItemDialog flag marks an open dialog.
 */
using Card2pb;
using System;
using System.Collections.Generic;
using UnityEngine;

public class TopbarPanel : MonoBehaviour
{
    /// <summary>
    /// none gives the full bar; minedraw changes the layout in AttachUI and the per-frame behaviour
    /// in Update, UpdateUI and CaculateTip.
    /// </summary>
    public enum topbartype
    {
        none,
        minedraw
    }

    private topbartype mtype;
    /// <summary>
    /// The old* fields are the values on screen and the now* fields are their targets; Update's
    /// refreshers move each old value toward its now value, so totals count up or down instead of
    /// jumping.
    /// </summary>
    private long oldGem;
    private long oldMoney;
    private long oldTili;
    private long nowGem;
    private long nowMoney;
    private long nowTili;
    private long maxTili;
    /// <summary>
    /// Count of GameInfoDatabase.OriginStoneID items shown in minedraw mode; Update compares it
    /// every frame and repaints only when it differs.
    /// </summary>
    private long nowyuanshi;
    private GameObject mUIRoot;
    private UILabel label_gem_n;
    private UILabel label_money_n;
    private UILabel label_tili_n;
    private UILabel label_tili_restore;
    private UILabel tipLabel;
    private GameObject tipPos;
    /// <summary>
    /// Set on the first AttachUI call so that lookups and listener registration happen only once.
    /// </summary>
    private bool m_init;
    private bool mbox_needshow;
    private List<ChatInfo> mboxchatlist;
    private float mbox_curshowtime;
    private GameObject pchat;
    /// <summary>
    /// Step of the chat slide state machine in MboxHelp_Update: 0 picks the next message, 1 places
    /// it, 2 slides it in, 3 holds it, 4 slides it out.
    /// </summary>
    private int mboxmsgshowstate;
    private int mboxmsgypos;
    private int mboxmsgxpos;
    private int mboxmsgyposoff;
    /// <summary>
    /// Any nonzero value is consumed by the next MboxHelp_Update; if it matches the user of the
    /// message on screen, that message's hold time is cut to zero.
    /// </summary>
    public static long clickid;
    /// <summary>
    /// Set to true when a purchase dialog or tip opens and cleared by the close callbacks, so other
    /// code can tell that one is showing.
    /// </summary>
    public static bool isPopupUseItemDialog;
    /// <summary>
    /// Static countdown in seconds before the next help-list request, so all instances share one
    /// countdown.
    /// </summary>
    public static float mbox_check_delaytime = 60f;
    private NumberRefresher moneyRefresher = new NumberRefresher();
    private NumberRefresher gemRefresher = new NumberRefresher();
    private NumberRefresher tiliRefresher = new NumberRefresher();
    /// <summary>
    /// Last seen seconds left in the current restore cycle; -1 means there is no baseline yet.
    /// </summary>
    private int old_action_point_colling = -1;
    /// <summary>
    /// Index into mboxchatlist; it starts at -1 because state 0 increments it before use.
    /// </summary>
    private int mbox_curshow = -1;

    public topbartype type
    {
        get { return mtype; }
        set { mtype = value; }
    }

    /// <summary>
    /// Reuses an existing component, so repeated calls never stack a second one; type must be set
    /// before Start runs, because AttachUI reads mtype only once.
    /// </summary>
    public static TopbarPanel Attach(GameObject uiRoot)
    {
        TopbarPanel panel = uiRoot.GetComponent<TopbarPanel>();
        if (panel == null)
        {
            panel = uiRoot.AddComponent<TopbarPanel>();
        }
        return panel;
    }

    private void Start()
    {
        AttachUI();
    }

    private void AttachUI()
    {
        // Only the first call does the setup, but UpdateTopbar still runs on every call.
        if (!m_init)
        {
            m_init = true;
            mUIRoot = GenericHelper.FindChildByName(gameObject, "top_bar", true);
            label_money_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "GoldCountLab", true);
            label_gem_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "StoneCountLab", true);
            label_tili_n = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "BodyPointLab", true);
            label_tili_restore = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "BodyPointRestore", true);
            GameObject addBodyPoint = GenericHelper.FindChildByName(mUIRoot, "add_bodyPoint", true);
            // In minedraw mode the buy button is hidden, the icon is swapped, gem and money are
            // hidden, and the bodyPoint node takes the gem node's position.
            if (mtype == topbartype.minedraw)
            {
                addBodyPoint.SetActive(false);
                UISprite icon = GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "icon_bodyPoint", true);
                icon.spriteName = "token_8";
                GameObject node = GenericHelper.FindChildByName(mUIRoot, "gem", true);
                // The position is read before the gem node is deactivated, so that bodyPoint can
                // be moved into the gem slot.
                Vector3 gemPos = node.transform.localPosition;
                node.SetActive(false);
                node = GenericHelper.FindChildByName(mUIRoot, "money", true);
                node.SetActive(false);
                tipLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "tooltip", true);
                if (tipLabel != null)
                {
                    tipLabel.alpha = 0f;
                }
                node = GenericHelper.FindChildByName(mUIRoot, "bodyPoint", true);
                node.transform.localPosition = new Vector3(gemPos.x, gemPos.y, gemPos.z);
                nowyuanshi = 0L;
            }
            else
            {
                GenericHelper.NGUIOnClickSound(addBodyPoint, new UIEventListener.VoidDelegate(OnAddActionPoint), string.Empty);
                GameObject bodyPointBtn = GenericHelper.FindChildByName(mUIRoot, "bodyPointBtn", true);
                if (bodyPointBtn != null)
                {
                    UIEventListener.Get(bodyPointBtn).onPress = new UIEventListener.BoolDelegate(OnPress);
                }
                tipLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "tooltip", true);
                if (tipLabel != null)
                {
                    tipLabel.alpha = 0f;
                    tipPos = GenericHelper.FindChildByName(mUIRoot, "tooltip_pos", true);
                }
                GameObject addGem = GenericHelper.FindChildByName(mUIRoot, "add_gem", true);
                GenericHelper.NGUIOnClickSound(addGem, new UIEventListener.VoidDelegate(OnBtnRecharge), string.Empty);
                if (Config.Get().TestHide)
                {
                    addGem.SetActive(false);
                }
                GameObject addMoney = GenericHelper.FindChildByName(mUIRoot, "add_money", true);
                GenericHelper.NGUIOnClickSound(addMoney, new UIEventListener.VoidDelegate(OnBtnAlchemy), string.Empty);
                // Seeding old and now with the same value stops the first frame from animating up
                // from zero.
                oldMoney = nowMoney = GameRuntimeData.userinfo.money;
                oldGem = nowGem = GameRuntimeData.userinfo.gem;
                oldTili = nowTili = GameRuntimeData.userinfo.action_point;
            }
        }
        UpdateTopbar();
    }

    private void OnPress(GameObject go, bool ispress)
    {
        if (mtype == topbartype.minedraw)
        {
            return;
        }
    }

    /// <summary>
    /// The cooldown is reduced to the seconds left in the current cycle by repeated subtraction;
    /// with cd 300, 750 becomes 450 and then 150, shown as 2:30. Because the loop tests &gt;, a
    /// remainder equal to cd stays at cd and shows 5:00.
    /// </summary>
    private void CaculateTip()
    {
        if (GameRuntimeData.userinfo.action_point_colling > 0)
        {
            int cd = GameInfoDatabase.gameinfoConfig.baseConfig.actionPointCd;
            int remain = GameRuntimeData.userinfo.action_point_colling;
            while (remain > cd)
            {
                remain -= cd;
            }
            TimeSpan nextRestore = new TimeSpan(0, 0, remain);
            if (mtype != topbartype.minedraw)
            {
                label_tili_restore.gameObject.SetActive(true);
                label_tili_restore.text = string.Format(MLString.actpointrestore, nextRestore.Minutes, nextRestore.Seconds);
                // The first frame only records a baseline; after that, a remainder of zero or one
                // higher than last frame means a cycle wrapped (2 then 299), so a point was just
                // restored.
                if (old_action_point_colling < 0)
                {
                    old_action_point_colling = remain;
                }
                else if (remain == 0 || remain > old_action_point_colling)
                {
                    if (remain == 0)
                    {
                        old_action_point_colling = -1;
                    }
                    else
                    {
                        old_action_point_colling = remain;
                    }
                    // The label shows one point more than the stored value, ahead of fresh user
                    // data, but only while below maxTili.
                    if (GameRuntimeData.userinfo.action_point < maxTili)
                    {
                        int restored = GameRuntimeData.userinfo.action_point + 1;
                        label_tili_n.text = restored + "/" + maxTili;
                    }
                }
                else
                {
                    old_action_point_colling = remain;
                }
            }
        }
        else
        {
            // The restore label is hidden when no cooldown is running; the null check covers a
            // label that was never found or was cleared by DestroyMe.
            if (mtype != topbartype.minedraw && label_tili_restore != null)
            {
                label_tili_restore.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The hero is hidden while the dialog is up; the callback shows it again, clears the flag and
    /// repaints the bar.
    /// </summary>
    private void OnAddActionPoint(GameObject go)
    {
        HideHero();
        BuyActionPoint(() =>
        {
            ShowHero();
            isPopupUseItemDialog = false;
            UpdateTopbar();
        }, string.Empty, true);
    }

    /// <summary>
    /// The price is prices[buyCount], the entry for the number of purchases already made, so the
    /// price list needs an entry at that index. The dialog gets four actions: cancel, buy with
    /// gems, use an item, and back key. Cancel and back key only restore the hero and clear the
    /// flag.
    /// </summary>
    public static void BuyActionPoint(Action callback = null, string frontText = "", bool isShowHero = true)
    {
        List<int> prices = GameRuntimeData.GetActionPointPrice();
        int buyCount = GameRuntimeData.GetActionPointCount();
        int maxBuyCount = GameRuntimeData.GetActionPointMaxCount();
        string itemText = "0";
        // The use-item text is "0" when the player holds none of this item; with 3 held it reads
        // "3/1".
        int itemCount = GameRuntimeData.GetItemCount(103001);
        if (itemCount >= 1)
        {
            itemText = string.Format("{0}/1", itemCount);
        }
        string body = string.Format(MLString.buytilinotice, buyCount, maxBuyCount);
        PopupUseItemDialog(MLString.Text00003, body, MLString.Text_QuXiao, prices[buyCount].ToString(), itemText, () =>
        {
            if (StateMainStage.share != null && isShowHero)
            {
                StateMainStage.share.ShowHero();
            }
            isPopupUseItemDialog = false;
        }, () =>
        {
            BuyActionPointCallback(callback);
        }, () =>
        {
            UseJituiCallback(callback);
        }, () =>
        {
            if (StateMainStage.share != null && isShowHero)
            {
                StateMainStage.share.ShowHero();
            }
            isPopupUseItemDialog = false;
        });
        // The flag is set after the dialog is opened, and the cancel and back-key actions clear
        // it.
        isPopupUseItemDialog = true;
    }

    /// <summary>
    /// Checks in order: enough gems for the current price, remaining buys above zero, the OneNine
    /// cap, and then the server request. Each failed check shows its own dialog and returns.
    /// </summary>
    private static void BuyActionPointCallback(Action callback = null)
    {
        List<int> prices = GameRuntimeData.GetActionPointPrice();
        int buyCount = GameRuntimeData.GetActionPointCount();
        if (GameRuntimeData.userinfo.gem < prices[buyCount])
        {
            // Without enough gems, the dialog offers cancel, which restores the hero and clears
            // the flag, or GotoRecharge.
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, () =>
            {
                if (StateMainStage.share != null)
                {
                    StateMainStage.share.ShowHero();
                }
                isPopupUseItemDialog = false;
            }, GotoRecharge, () =>
            {
                if (StateMainStage.share != null)
                {
                    StateMainStage.share.ShowHero();
                }
                isPopupUseItemDialog = false;
            });
            return;
        }
        // With no buys left, a warning box appears, and its button still runs the caller's
        // callback.
        if (GameRuntimeData.userinfo.buy_action_less_num <= 0)
        {
            WarningBoxData data = new WarningBoxData();
            data.body = MLString.Text00378;
            data.Button1String = MLString.Text_QueDing;
            TStateWarningBox.Create(data, (int i) =>
            {
                if (callback != null)
                {
                    callback();
                }
            });
        }
        else
        {
            if (Config.Get().ThirdParty == ThirdPartyType.OneNine)
            {
                int actionPoint = GameRuntimeData.userinfo.action_point;
                // Example: 100 points plus 120 is 220, which exceeds a max_point of 200, so a
                // dialog is shown instead; its confirm action opens stage selection.
                if (actionPoint + 120 > GameInfoDatabase.gameinfoConfig.max_point)
                {
                    PopupDialog(string.Empty, MLString.TextEnemyLimitReceive, MLString.Text_QuXiao, MLString.Text_QueDing, () => { }, () =>
                    {
                        WidgetStateLevelSelect.ToStageSelectDirect(1, null);
                    }, null);
                    return;
                }
            }
            if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
            {
                // For the fenvevia third party, the gem spend is reported to UniCloudHelper at the
                // current price.
                UniCloudHelper.trackconsumecoin(MLString.Text00007, prices[buyCount], "consume_coin", "consume_coin");
            }
            BuyActionPointRequest request = new BuyActionPointRequest();
            // On success it plays a sound, shows a tip and runs the callback, then sets the flag
            // to true. This overrides any clearing the callback did, so the flag stays true until
            // the tip is closed.
            WWWRequestHelper.SendRequest2<BuyActionPointRequest>(WWWURL.buyActionPoint, request, () =>
            {
                SoundPlayer2D.share.PlayEffect("icon_body_power");
                PopupTip(MLString.Text00003, MLString.Text00511, () =>
                {
                    isPopupUseItemDialog = false;
                }, MLString.Text_QueDing);
                if (callback != null)
                {
                    callback();
                }
                isPopupUseItemDialog = true;
            }, true, true);
        }
    }

    /// <summary>
    /// Returns without any message when the item count is below one. If the response status is
    /// false, nothing is shown and the callback is not run.
    /// </summary>
    private static void UseJituiCallback(Action callback = null)
    {
        int itemCount = GameRuntimeData.GetItemCount(103001);
        if (itemCount < 1)
        {
            return;
        }
        if (Config.Get().ThirdParty == ThirdPartyType.OneNine)
        {
            int actionPoint = GameRuntimeData.userinfo.action_point;
            // Example: 180 plus 50 is 230, which exceeds a max_point of 200, so a limit dialog is
            // shown instead of sending the request.
            if (actionPoint + 50 > GameInfoDatabase.gameinfoConfig.max_point)
            {
                PopupDialog(string.Empty, MLString.TextEnemyLimitReceive, MLString.Text_QuXiao, MLString.Text_QueDing, () => { }, () =>
                {
                    WidgetStateLevelSelect.ToStageSelectDirect(1, null);
                }, null);
                return;
            }
        }
        UseItemRequest request = new UseItemRequest();
        // Builds a one-entry list wrapped in brackets and braces, holding item_id and item_num
        // properties formatted by StateBackpack.requestStringProp.
        string uselist = string.Empty;
        uselist += "[";
        uselist += "{";
        uselist += StateBackpack.requestStringProp("item_id", "103001");
        uselist += ",";
        uselist += StateBackpack.requestStringProp("item_num", "1");
        uselist += "}";
        uselist += "]";
        request.uselist = uselist;
        WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, request, (UseItemResponse response) =>
        {
            if (response.status)
            {
                SoundPlayer2D.share.PlayEffect("icon_body_power");
                // After success the backpack and sweep choice views are refreshed if they are
                // open, so their item counts match.
                PopupTip(MLString.Text00003, string.Format(MLString.buyactionpointsuccess, 50), null, null);
                if (StateBackpack.share != null)
                {
                    StateBackpack.share.RefreshItemList();
                    StateBackpack.share.HideItemInfo(null);
                }
                if (WidgetStateSweepChoice.share != null)
                {
                    WidgetStateSweepChoice.share.UpdateUI();
                }
                if (callback != null)
                {
                    callback();
                }
            }
        }, true, true, 100f);
    }

    /// <summary>
    /// Opens the recharge page on the top panel; closing it restores the hero and clears the flag.
    /// </summary>
    public static void GotoRecharge()
    {
        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, true, null, (int n) =>
        {
            if (StateMainStage.share != null)
            {
                StateMainStage.share.ShowHero();
            }
            isPopupUseItemDialog = false;
        }, true);
    }

    /// <summary>
    /// Does nothing while userinfo is null. If no UserLevel matches the level, maxTili keeps its
    /// previous value.
    /// </summary>
    public void UpdateTopbar()
    {
        if (GameRuntimeData.userinfo == null)
        {
            return;
        }
        nowMoney = GameRuntimeData.userinfo.money;
        nowGem = GameRuntimeData.userinfo.gem;
        nowTili = GameRuntimeData.userinfo.action_point;
        UserLevel userLevel = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
        if (userLevel != null)
        {
            maxTili = userLevel.max_action_point;
        }
        UpdateUI();
    }

    /// <summary>
    /// Paints the animated old* values rather than the now* targets; in minedraw the action-point
    /// label shows the item count with no maximum.
    /// </summary>
    private void UpdateUI()
    {
        if (label_gem_n != null)
        {
            label_gem_n.text = oldGem.ToString();
        }
        if (label_money_n != null)
        {
            label_money_n.text = oldMoney.ToString();
        }
        if (label_tili_n != null)
        {
            if (mtype == topbartype.minedraw)
            {
                label_tili_n.text = nowyuanshi.ToString();
            }
            else
            {
                label_tili_n.text = oldTili + "/" + maxTili;
            }
        }
    }

    /// <summary>
    /// In minedraw the item count is polled every frame. Otherwise all three refreshers run every
    /// frame, with separate ifs so none is skipped, and CaculateTip runs every frame as well.
    /// </summary>
    private void Update()
    {
        if (mtype == topbartype.minedraw)
        {
            long originStone = GameRuntimeData.GetItemCount(GameInfoDatabase.OriginStoneID);
            if (originStone != nowyuanshi)
            {
                nowyuanshi = originStone;
                UpdateUI();
            }
        }
        else
        {
            bool changed = false;
            if (moneyRefresher.Refresh(ref oldMoney, nowMoney))
            {
                changed = true;
            }
            if (gemRefresher.Refresh(ref oldGem, nowGem))
            {
                changed = true;
            }
            if (tiliRefresher.Refresh(ref oldTili, nowTili))
            {
                changed = true;
            }
            if (changed)
            {
                UpdateUI();
            }
            CaculateTip();
        }
    }

    /// <summary>
    /// A thin pass-through to MessageBoxMgr; backkeyAction may be null.
    /// </summary>
    public static void PopupDialog(string headStr, string bodyStr, string leftStr, string rightStr, Action leftAction, Action rightAction, Action backkeyAction = null)
    {
        MessageBoxMgr.instance.PopDialog(headStr, bodyStr, leftStr, rightStr, leftAction, rightAction, backkeyAction);
    }

    public static void PopupUseItemDialog(string headStr, string bodyStr, string leftStr, string rightStr, string useitemstr, Action leftAction, Action rightAction, Action UseItemAction, Action backkeyAction = null)
    {
        MessageBoxMgr.instance.PopDialogWithUseItem(headStr, bodyStr, leftStr, rightStr, useitemstr, leftAction, rightAction, UseItemAction, backkeyAction);
    }

    public static void PopupTip(string headStr, string bodyStr, Action closeAction = null, string button1Text = null)
    {
        // closeAction is passed for both close slots, so it runs however the tip is dismissed.
        MessageBoxMgr.instance.PopTip(headStr, bodyStr, closeAction, closeAction, button1Text);
    }

    private void OnBtnRecharge(GameObject go)
    {
        HideHero();
        ToRechargePage();
    }

    private void OnBtnAlchemy(GameObject go)
    {
        HideHero();
        ToAlchemyPage();
    }

    /// <summary>
    /// Recharge can change gems, so the close callback refreshes the targets before showing the
    /// hero.
    /// </summary>
    public void ToRechargePage()
    {
        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, true, null, (int n) =>
        {
            UpdateTopbar();
            ShowHero();
        }, true);
    }

    /// <summary>
    /// Opens on ngui_2d_root rather than the top panel; closing it refreshes the bar, restores the
    /// hero and clears the flag.
    /// </summary>
    public void ToAlchemyPage()
    {
        WidgetStateAlchemy.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, (int n) =>
        {
            UpdateTopbar();
            ShowHero();
            isPopupUseItemDialog = false;
        }, true);
    }

    /// <summary>
    /// During battle the pending list is dropped and the chat panel hidden. Outside battle, the
    /// shared countdown runs only while nothing is showing, and a request goes out only when the
    /// list is empty. The countdown is reset to 60 before sending, so the next poll comes 60
    /// seconds later.
    /// </summary>
    private void MboxHelp_Update()
    {
        if (BattleStatus.IsInBattle)
        {
            if (mboxchatlist != null && mboxchatlist.Count > 0)
            {
                mbox_needshow = false;
                mboxchatlist.Clear();
                GameObject chatPanel = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                if (chatPanel != null)
                {
                    chatPanel.SetActive(false);
                }
            }
            return;
        }
        if (!mbox_needshow)
        {
            mbox_check_delaytime -= Time.deltaTime;
            if (mbox_check_delaytime <= 0f)
            {
                if (mboxchatlist == null || mboxchatlist.Count == 0)
                {
                    mbox_check_delaytime = 60f;
                    WWWRequestHelper.SendRequest2<getHelpListResponse>(WWWURL.getHelpList, new Action<getHelpListResponse>(getMboxHelpListCallback), false, false, 100f);
                }
            }
        }
        // Setting mbox_curshowtime to zero makes state 3 go negative on its next frame and start
        // the slide out. In state 2 the value is later overwritten with 3, so the click has no
        // effect there.
        if (clickid > 0L)
        {
            if (mbox_curshow >= 0 && mboxchatlist != null && mbox_curshow < mboxchatlist.Count && mboxchatlist[mbox_curshow].user_id == clickid)
            {
                mbox_curshowtime = 0f;
            }
            clickid = 0L;
        }
        if (!mbox_needshow)
        {
            return;
        }
        switch (mboxmsgshowstate)
        {
            case 0:
                mbox_curshow++;
                // Once the index passes the end, showing stops, the list is dropped, the countdown
                // is reset and the panel is hidden.
                if (mbox_curshow >= mboxchatlist.Count)
                {
                    mbox_needshow = false;
                    mboxchatlist = null;
                    mbox_check_delaytime = 60f;
                    GameObject chatPanel = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                    if (chatPanel != null)
                    {
                        chatPanel.SetActive(false);
                    }
                }
                else
                {
                    mboxmsgshowstate++;
                }
                break;
            case 1:
                // Entries without content or head are skipped by returning to state 0, which
                // advances to the next one.
                if (mboxchatlist[mbox_curshow].content == null || mboxchatlist[mbox_curshow].head == null)
                {
                    mboxmsgshowstate = 0;
                    break;
                }
                pchat = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                // If the chat panel does not exist yet, the prefab is instantiated under the
                // add_money node and found again by name.
                if (pchat == null)
                {
                    GameObject prefab = ResManager.LoadNGUIRes("ui_mbox_msg");
                    GameObject parent = GenericHelper.FindChildByName(mUIRoot, "add_money", true);
                    NGUITools.AddChild(parent, prefab);
                    pchat = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                }
                mboxmsgxpos = 139;
                mboxmsgypos = 112;
                mboxmsgyposoff = -18;
                Vector3 startPos = pchat.transform.localPosition;
                // The panel starts at y 112 - 18 = 94, above its resting place.
                pchat.transform.localPosition = new Vector3(mboxmsgxpos, mboxmsgyposoff + mboxmsgypos, startPos.z);
                pchat.SetActive(true);
                UpdateData(mboxchatlist[mbox_curshow]);
                mboxmsgshowstate++;
                break;
            case 2:
                // At 10 per frame, ypos goes 112, 102 and so on down to 2 and then -8, which takes
                // 12 frames; the panel rests at -18 - 8 = -26, and a 3-second hold starts.
                mboxmsgypos -= 10;
                pchat = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                Vector3 inPos = pchat.transform.localPosition;
                pchat.transform.localPosition = new Vector3(mboxmsgxpos, mboxmsgyposoff + mboxmsgypos, inPos.z);
                if (mboxmsgypos <= 0)
                {
                    mboxmsgshowstate++;
                    mbox_curshowtime = 3f;
                }
                break;
            case 3:
                mbox_curshowtime -= Time.deltaTime;
                if (mbox_curshowtime < 0f)
                {
                    mboxmsgshowstate = 4;
                }
                break;
            case 4:
                // Rises 10 per frame from -8 until ypos reaches 112 (12 frames), then state 0
                // picks the next message.
                mboxmsgypos += 10;
                pchat = GenericHelper.FindChildByName(mUIRoot, "panel_chat", true);
                Vector3 outPos = pchat.transform.localPosition;
                pchat.transform.localPosition = new Vector3(mboxmsgxpos, mboxmsgyposoff + mboxmsgypos, outPos.z);
                if (mboxmsgypos >= 112)
                {
                    mboxmsgshowstate = 0;
                }
                break;
        }
    }

    private void getMboxHelpListCallback(getHelpListResponse response)
    {
        // An empty list returns without setting mbox_needshow, so polling resumes after the
        // 60-second countdown. Otherwise display starts from index -1 in state 0.
        mboxchatlist = response.box_list;
        if (mboxchatlist.Count == 0)
        {
            return;
        }
        mbox_needshow = true;
        mbox_curshow = -1;
        mbox_curshowtime = 0f;
        mboxmsgshowstate = 0;
    }

    /// <summary>
    /// The widgets are looked up under pchat, so pchat must be set first, as state 1 does. Text is
    /// coloured with NGUI [002590]...[-] tags.
    /// </summary>
    public void UpdateData(ChatInfo info)
    {
        UITexture icon = GenericHelper.FindChildWidgetByName<UITexture>(pchat, "icon_player", false);
        UILabel levelLabel = GenericHelper.FindChildWidgetByName<UILabel>(pchat, "label_level", false);
        UILabel nameLabel = GenericHelper.FindChildWidgetByName<UILabel>(pchat, "label_name", false);
        UILabel chatLabel = GenericHelper.FindChildWidgetByName<UILabel>(pchat, "label_chat", false);
        icon.mainTexture = ResManager.LoadTexture(info.head);
        levelLabel.text = "[002590]Lv." + info.level.ToString() + "[-]";
        // With no nickname2, the plain nickname is shown. For the player's own message, Text00512
        // is formatted with nickname2; for anyone else, Text00513 is formatted with nickname.
        if (string.IsNullOrEmpty(info.nickname2))
        {
            nameLabel.text = "[002590]" + info.nickname + "[-]";
        }
        else if (info.user_id == GameRuntimeData.userinfo.id)
        {
            nameLabel.text = "[002590]" + string.Format(MLString.Text00512, info.nickname2) + "[-]";
        }
        else
        {
            nameLabel.text = "[002590]" + string.Format(MLString.Text00513, info.nickname) + "[-]";
        }
        // With user_id 0 the content is shown as is; otherwise it goes through
        // TStateChatNoticeNew.onNoticeChange.
        if (info.user_id == 0L)
        {
            chatLabel.text = info.content;
        }
        else
        {
            chatLabel.text = TStateChatNoticeNew.onNoticeChange(info.content);
        }
    }

    /// <summary>
    /// m_init stays true, so AttachUI will not look these up again; UpdateUI's null checks then
    /// skip the cleared labels.
    /// </summary>
    public void DestroyMe()
    {
        mUIRoot = null;
        label_gem_n = null;
        label_money_n = null;
        label_tili_n = null;
        tipLabel = null;
        tipPos = null;
    }

    /// <summary>
    /// Both hero helpers do nothing when StateMainStage.share is null.
    /// </summary>
    public void HideHero()
    {
        if (StateMainStage.share != null)
        {
            StateMainStage.share.HideHero();
        }
    }

    public void ShowHero()
    {
        if (StateMainStage.share != null)
        {
            StateMainStage.share.ShowHero();
        }
    }
}
