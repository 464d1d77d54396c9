/*
 * Gem-for-gold exchange popup. Create builds the widget on the top NGUI panel. OnEnter builds the
 * prefab and fills the labels from the user's exchange count and VIP entry. The single-exchange
 * button either shows a limit tip, shows a gem-shortage dialog, or sends one request. The buy flag
 * blocks repeat sends until AlchemyResponse clears it, refreshes the labels and shows a gain popup
 * cloned from a hidden template. Price and gold for the next exchange both come from the count of
 * exchanges already made, plus one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Card2pb;

public class WidgetStateAlchemy : WidgetState
{
    /// <summary>
    /// Set by each Create call; a later Create replaces the earlier instance here.
    /// </summary>
    public static WidgetStateAlchemy share;

    #region Defines
    private const int RIGHT_BTN_TIME = 5;
    private Vip m_vipInfo;
    /// <summary>
    /// Gold shown for any exchange number past the last key of goldRateTable; CreateUI assigns the
    /// same value again.
    /// </summary>
    int GET_GOLD_MAX = 200000;
    GameObject m_critTip;
    Vector3 CRIT_TIP_START_POS = new Vector3(0, -150);
    Vector3 CRIT_TIP_END_POS = new Vector3(0, 150);
    #endregion

    private ui_widget_alchemy ui;

    /// <summary>
    /// True from sending a GemToGold request until its response arrives; while it is set, further
    /// button presses return at once.
    /// </summary>
    private bool buy = false;
    private bool isPopUp = false;

    /// <summary>
    /// Gold granted by the Nth exchange, keyed by N starting at 1; N of 20 or more falls back to
    /// GET_GOLD_MAX. The key bands line up with the price bands in GetAlchemyPrice.
    /// </summary>
    private static Dictionary<int, int> goldRateTable = new Dictionary<int, int>()
    {
        {1,20000},
        {2,40000}, {3,40000}, {4,40000},
        {5,80000}, {6,80000}, {7,80000}, {8,80000}, {9,80000},
        {10,120000}, {11,120000}, {12,120000}, {13,120000}, {14,120000},
        {15,160000}, {16,160000}, {17,160000}, {18,160000}, {19,160000}
    };

    public static WidgetStateAlchemy Create(SceneState state_parent,
                                            GameObject ui_parent,
                                            bool mask_exsit = false,
                                            object data = null,
                                            Action<int> action_destroy_me = null,
                                            bool isBackKey = false)
    {
        // The widget is parented to the top NGUI panel whatever ui_parent is passed; the back-key
        // handler is attached only when isBackKey is true.
        share = CreateWidget<WidgetStateAlchemy>(state_parent,
                                                StateManager.share.ngui_top_panel,
                                                data,
                                                action_destroy_me);
        GenericHelper.SetLayer(share.gameObject, "ngui");

        if (isBackKey)
        {
            WidgetStateBackKey.Attach(share.gameObject, share.OnBackKey);
        }


        return share;        
    }

    #region Override Functions

    public override void OnEnter()
    {
        CreateUI();
        UpdateUI();
    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }
    }

    public override void OnUpdate()
    {
    }
    #endregion

    // create the UI
    private void CreateUI()
    {
        // alchemy UI
        CreateUIRoot("ui_new/ui_widget_alchemy");
        ui = mUIRoot.GetComponent<ui_widget_alchemy>();
        // The gain template stays hidden; AlchemyResponse shows clones of it instead.
        ui.pgo_gain.SetActive(false);

        GenericHelper.NGUIOnClickSound(ui.btn_close.gameObject, OnBtnClose);
        GenericHelper.NGUIOnClickSound(ui.btn_1times.gameObject, OnBtnAlchemy1Times);

        GET_GOLD_MAX = 200000;
    }

    // update the UI
    private void UpdateUI()
    {
        // Indexes the VIP table directly by the user's VIP level; m_vipInfo must be set here
        // before OnBtnAlchemy1Times reads it, which OnEnter ensures by calling UpdateUI after
        // CreateUI.
        m_vipInfo = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip];

        // Shows exchanges used against the VIP level's exchange_gold allowance, wrapped in NGUI
        // color markup.
        ui.label_remain_times.text = "[FFFF00]"
            + GameRuntimeData.userinfo.exchange_gold_count.ToString()                            
                                                + "/" 
                                                + m_vipInfo.exchange_gold
                                                + "[-]";

        int t_price = GetAlchemyPrice(GameRuntimeData.userinfo.exchange_gold_count);
        // Under this third-party configuration the price label shows double the computed price.
        if (Config.Get().ThirdParty == ThirdPartyType.MiYu)
        {
            t_price *= 2;
        }

        ui.label_result_gem.text = t_price.ToString();
        ui.label_result_gold.text = GetAlchemyGold(GameRuntimeData.userinfo.exchange_gold_count);
    }

    // to recharge
    private void ToRecharge()
    {
        // Closes this popup, hides the main-stage hero if that stage exists, then opens the
        // recharge widget on the top panel.
        DestroyMe();

        if (StateMainStage.share != null)
            StateMainStage.share.HideHero();

        WidgetStateRecharge.Create(StateManager.share,
                                    StateManager.share.ngui_top_panel,
                                    true,
                                    null,
                                    null,
                                    true);
    }

    #region UIHandle

    // close button
    private void OnBtnClose(GameObject go)
    {
        DestroyMe();
        // Gems and gold may have changed, so the equipment screen, if open, refreshes its money
        // display.
        if (StateEquipNew.share != null)
        {
            StateEquipNew.share.UpdateMoney();
        }
    }

    /// <summary>
    /// Callback for the tips and dialog in OnBtnAlchemy1Times; calls HideHero on the main stage
    /// when that stage exists.
    /// </summary>
    private void BackToShowHero()
    {
        if (StateMainStage.share != null)
            StateMainStage.share.HideHero();
    }

    // 1 times
    private void OnBtnAlchemy1Times(GameObject go)
    {
        if (buy)
        {
            return;
        }
        int t_price = GetAlchemyPrice(GameRuntimeData.userinfo.exchange_gold_count);

        // The next exchange would pass the VIP allowance. For example, with an allowance of 5 and
        // 5 already used, 6 > 5, so a tip is shown and nothing is sent.
        if (GameRuntimeData.userinfo.exchange_gold_count + 1 > m_vipInfo.exchange_gold)
        {
            if (m_vipInfo.vip >= GameInfoDatabase.VIPInfo.Count)
            {
                TopbarPanel.PopupTip(string.Empty, MLString.Text00514, BackToShowHero);
            }
            else if (GameInfoDatabase.gameinfoConfig.baseConfig.enable_vip == 0)
            {
                TopbarPanel.PopupTip(string.Empty, MLString.Text00514, BackToShowHero);                
            }
            else
            {
                TopbarPanel.PopupTip(string.Empty, MLString.Text00514, BackToShowHero);
            }
        }

        else if (GameRuntimeData.userinfo.gem < t_price)
        {
            // Not enough gems for the computed price: the dialog offers cancel, or going to
            // recharge through ToRecharge.
            TopbarPanel.PopupDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, 
                MLString.Text_QuXiao, MLString.qubuzuan, BackToShowHero, ToRecharge);
        }
        else
        {
            // Set before sending, so a second tap during the request returns early.
            buy = true;

            GemToGoldRequest request = new GemToGoldRequest();
            request.times = 1;

            WWWRequestHelper.SendRequest2<GemToGoldRequest, GemToGoldResponse>(WWWURL.GemToGold, request,
                AlchemyResponse, true, true, 100f);
        }
    }

    private void AlchemyResponse(GemToGoldResponse response)
    {
        // Cleared on any response, successful or not, so the button works again.
        buy = false;
        if (response.status)
        {
            UpdateUI();

            // 展示获得的金币
            GameObject t_getGold = NGUITools.AddChild(ui.pgo_gain.transform.parent.gameObject, ui.pgo_gain);
            // For each successful exchange, a new copy of the hidden template is added beside it
            // and activated.
            t_getGold.SetActive(true);

            GameObject t_critNum = GenericHelper.FindChildByName(t_getGold, "label_gain_coin");
            UILabel n_critNum = t_critNum.GetComponent<UILabel>();
            GameObject t_getGoldNum = GenericHelper.FindChildByName(t_getGold, "label_coin_number");
            UILabel n_getGoldNum = t_getGoldNum.GetComponent<UILabel>();


            if (n_critNum != null && n_getGoldNum != null)
            {
                // A crit above 1 shows the multiplier text; otherwise a plain gold-gained caption
                // is shown. Both cases show the gold amount with a plus sign.
                if (response.crit > 1)
                {
                    n_critNum.text = response.crit + MLString.Text_BeiBaoJi;
                    n_getGoldNum.text = "+" + response.gold;
                }
                else
                {
                    n_critNum.text = MLString.HuoDeJinBi;
                    n_getGoldNum.text = "+" + response.gold;
                }
            }

            ui.pgo_gain.SetActive(false);
        }
    }

    #endregion

    #region Convert Functions

    // gem price of the next exchange, by the number of exchanges already made
    private int GetAlchemyPrice(int times)
    {
        int price = 0;

        // Converts exchanges already made into the number of the next one. For example, 0 made
        // becomes 1 and costs 10 gems; 4 becomes 5 and costs 40; 19 or more costs 100. A negative
        // count also lands in the first band.
        times += 1;
        if (times <= 1)
        {
            price = 10;
        }
        else if (times >= 2 && times <= 4)
        {
            price = 20;
        }
        else if (times >= 5 && times <= 9)
        {
            price = 40;
        }
        else if (times >= 10 && times <= 14)
        {
            price = 60;
        }
        else if (times >= 15 && times <= 19)
        {
            price = 80;
        }
        else 
        {
            price = 100;
        }

        return price;
    }

    private string GetAlchemyGold(int times)
    {
        // Same conversion as GetAlchemyPrice. For example, 0 made becomes key 1 and gives 20000
        // gold; 19 made becomes key 20, which is not in the table, so GET_GOLD_MAX is shown.
        times += 1;

        if (goldRateTable.ContainsKey(times))
        {
            return goldRateTable[times].ToString();
        }
        return GET_GOLD_MAX.ToString();
    }
    #endregion

    public override void OnBackKey(Action leftAction = null,Action rightAction = null)
    {
        // In this class isPopUp keeps its initial false, so the back key closes the popup.
        if (isPopUp == false)
        {
            DestroyMe();    
        }
    }
}
