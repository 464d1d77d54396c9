/*
 * Provides the base for pop-up UI widgets that run as scene states. The static factory creates a
 * GameObject, attaches the widget, wires its parents, data and destroy callback, and then calls
 * OnEnter. DestroyMe fires that callback once with eventid, runs OnLeave and destroys the object.
 * Subclasses can add a shared top bar whose labels show gems, money and action points from
 * GameRuntimeData. Its buttons open the recharge, alchemy and action-point flows, and those flows
 * pass UpdateBindTopBarInfo back as their callback so the labels are redrawn.
 */
using UnityEngine;
using System;
using Card2pb;
using System.Collections.Generic;

public abstract class WidgetState : SceneState
{
	protected int eventid;
	/// <summary>
	/// Invoked at most once, from DestroyMe, with eventid as its argument.
	/// </summary>
	protected Action<int> m_destroy_action;
    public object m_data { get; set; }

    protected UILabel goldCountLabel;
    protected UILabel stoneCountLabel;
    protected UILabel bodyPointLabel;
	
	/// <summary>
	/// OnEnter runs last, so the subclass already sees stateParent, uiParent, m_data and the
	/// destroy callback. The GameObject is renamed to the widget type's name. The condition on
	/// state_parent uses Unity's bool conversion, so a null or destroyed parent leaves the object
	/// unparented.
	/// </summary>
	public static T CreateWidget<T>(SceneState state_parent = null, GameObject ui_parent = null, object data = null, Action<int> action_destroy_me = null) where T : WidgetState
	{
		GameObject go = new GameObject();
		
		T script = go.AddComponent<T>();
		script.gameObject.name = typeof(T).ToString();
		script.stateParent = state_parent;
        if (state_parent)
        {
            go.transform.parent = state_parent.transform;
        }
        script.uiParent = ui_parent;
		script.m_destroy_action = action_destroy_me;
        script.m_data = data;

        script.OnEnter();
		return script;
	}
	
	public virtual void DestroyMe()
	{
		if (null != m_destroy_action)
		{
			// The callback is cleared before it is called, so a callback that re-enters DestroyMe
			// will not fire it a second time.
			Action<int> cache_destroy_action = m_destroy_action;
			m_destroy_action = null;
			cache_destroy_action(eventid);
		}

		OnLeave();
		
		// Unity's overloaded equality makes this false once the component has been destroyed, for
		// example by the callback or by OnLeave. In that case the Destroy call is skipped.
		if(this != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

    /// <summary>
    /// A click on the background mask closes the widget.
    /// </summary>
    public virtual void OnMaskClick(GameObject go)
    {
        this.DestroyMe();       
    }

    /// <summary>
    /// Instantiates the top-bar prefab under rootObj and points its UIAnchor at the 2D NGUI camera.
    /// This expects the prefab to load and to carry a UIAnchor, because the result of GetComponent
    /// is used without a check.
    /// </summary>
    public void AddTopBarDefault(GameObject rootObj)
    {
        GameObject parent = rootObj;
        GameObject prefab = Resources.Load<GameObject>("ui_new/ui_widget_topbar_base");
        GameObject topbarRoot = NGUITools.AddChild(parent, prefab);
        UIAnchor anchor = topbarRoot.GetComponent<UIAnchor>();
        anchor.uiCamera = StateManager.share.ngui_2d_camera.GetComponent<Camera>();
        BindTopBar(topbarRoot);
    }
    /// <summary>
    /// Every label and button is looked up by child name and treated as optional, so a missing
    /// button gets no click handler and a missing label is skipped when the bar is refreshed.
    /// </summary>
    protected void BindTopBar(GameObject rootObj)
    {
        this.goldCountLabel = GenericHelper.FindChildWidgetByName<UILabel>(rootObj, "GoldCountLab");
        this.stoneCountLabel = GenericHelper.FindChildWidgetByName<UILabel>(rootObj, "StoneCountLab");
        this.bodyPointLabel = GenericHelper.FindChildWidgetByName<UILabel>(rootObj, "BodyPointLab");
        GameObject add_bodyPoint = GenericHelper.FindChildByName(rootObj, "add_bodyPoint");
        if (add_bodyPoint != null)
        {
            GenericHelper.NGUIOnClickSound(add_bodyPoint, new UIEventListener.VoidDelegate(this.OnAddActionPointByTopBar), string.Empty);
        }
        GameObject add_gem = GenericHelper.FindChildByName(rootObj, "add_gem");
        if (add_gem != null)
        {
            GenericHelper.NGUIOnClickSound(add_gem, new UIEventListener.VoidDelegate(this.OnBtnRechargeByTopBar), string.Empty);
        }
        GameObject add_money = GenericHelper.FindChildByName(rootObj, "add_money");
        if (add_money != null)
        {
            GenericHelper.NGUIOnClickSound(add_money, new UIEventListener.VoidDelegate(this.OnBtnAlchemyByTopBar), string.Empty);
        }
        this.UpdateBindTopBarInfo();
    }
    protected void UpdateBindTopBarInfo()
    {
        if (this.stoneCountLabel != null)
        {
            this.stoneCountLabel.text = GameRuntimeData.userinfo.gem.ToString();
        }
        if (this.goldCountLabel != null)
        {
            this.goldCountLabel.text = GameRuntimeData.userinfo.money.ToString();
        }
        if (this.bodyPointLabel != null)
        {
            // Stays 0 when the level has no table entry. With 35 action points and a level max of
            // 120 the label reads "35/120", and with no entry it reads "35/0".
            int maxActionPoint = 0;
            UserLevel userLevel = GameInfoDatabase.FindUserLevel(GameRuntimeData.userinfo.level);
            if (userLevel != null)
            {
                maxActionPoint = userLevel.max_action_point;
            }
            this.bodyPointLabel.text = GameRuntimeData.userinfo.action_point.ToString() + "/" + maxActionPoint;
        }
    }
    /// <summary>
    /// Opens the buy dialog. The right button starts a gem purchase and the use-item button spends
    /// item 103001. The back key only refreshes the bar, and the left button has no action. The
    /// price shown is the entry of the price list at index actionPointCount.
    /// </summary>
    protected void OnAddActionPointByTopBar(GameObject go)
    {
        List<int> actionPointPrice = GameRuntimeData.GetActionPointPrice();
        int buyActionValue = GameInfoDatabase.gameinfoConfig.baseConfig.buyActionValue;
        int actionPointCount = GameRuntimeData.GetActionPointCount();
        int actionPointMaxCount = GameRuntimeData.GetActionPointMaxCount();
        string itemButtonText = "0";
        int itemCount = GameRuntimeData.GetItemCount(103001);
        // With 3 of the item the button reads "3/1". With none it reads "0".
        if (itemCount >= 1)
        {
            itemButtonText = string.Format("{0}/1", itemCount);
        }
        // One delegate serves the purchase, the item use and the back key, so each of them ends by
        // redrawing the labels.
        Action callback = UpdateBindTopBarInfo;
        string bodyStr = string.Format(MLString.buytilinotice, actionPointCount, actionPointMaxCount);
        PopupUseItemDialogByTopBar(MLString.Text00003, bodyStr, MLString.Text_QuXiao, actionPointPrice[actionPointCount].ToString(), itemButtonText, null, ()=>
        {
            BuyActionPointCallbackByTopBar(callback);
        }, () =>
        {
            UseJituiCallbackByTopBar(callback);
        }, callback);
    }
    /// <summary>
    /// Recharge opens on the top panel, and its close callback redraws the labels.
    /// </summary>
    protected void OnBtnRechargeByTopBar(GameObject go)
    {
        WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, true, null, delegate (int n)
        {
            this.UpdateBindTopBarInfo();
        }, true);
    }
    /// <summary>
    /// Alchemy opens on the 2D root, and its close callback redraws the labels.
    /// </summary>
    protected void OnBtnAlchemyByTopBar(GameObject go)
    {
        WidgetStateAlchemy.Create(StateManager.share, StateManager.share.ngui_2d_root, true, null, delegate (int n)
        {
            this.UpdateBindTopBarInfo();
        }, true);
    }
    /// <summary>
    /// Passes every argument unchanged to MessageBoxMgr.PopDialogWithUseItem.
    /// </summary>
    public static void PopupUseItemDialogByTopBar(string headStr, string bodyStr, string leftStr, string rightStr, string useitemstr, Action leftAction, Action rightAction, Action UseItemAction, Action backKeyAction = null)
    {
        MessageBoxMgr.instance.PopDialogWithUseItem(headStr, bodyStr, leftStr, rightStr, useitemstr, leftAction, rightAction, UseItemAction, backKeyAction);
    }
    /// <summary>
    /// The checks run in order and each one stops the purchase: too few gems, then no purchases
    /// left, then the OneNine cap. Only after all of them pass is the request sent. The callback
    /// runs only on the request's success delegate.
    /// </summary>
    private static void BuyActionPointCallbackByTopBar(Action callback = null)
    {
        List<int> actionPointPrice = GameRuntimeData.GetActionPointPrice();
        int actionPointCount = GameRuntimeData.GetActionPointCount();
        // With 40 gems and a current price of 50, this offers a recharge dialog and sends nothing.
        if (GameRuntimeData.userinfo.gem < actionPointPrice[actionPointCount])
        {
            MessageBoxMgr.instance.PopDialog(string.Empty, MLString.zuanshibuzuqingxianbuzuzuanshi, MLString.Text_QuXiao, MLString.qubuzuan, null, () =>
            {
                WidgetStateRecharge.Create(StateManager.share, StateManager.share.ngui_top_panel, false, null, null, false);
            }, null);
            return;
        }
        if (GameRuntimeData.userinfo.buy_action_less_num <= 0)
        {
            string errorText = MLString.Text00378;
            WarningBoxData data = new WarningBoxData()
            {
                body = errorText,
                Button1String = MLString.Text_QueDing               
            };
            TStateWarningBox.Create(data, null);
            return;
        }
        if (Config.Get().ThirdParty == ThirdPartyType.OneNine)
        {
            int action_point = GameRuntimeData.userinfo.action_point;
            // With 900 action points and max_point 1000, 900 + 120 = 1020 exceeds the cap. The
            // dialog appears, and its confirm button jumps to stage select.
            if (action_point + 120 > GameInfoDatabase.gameinfoConfig.max_point)
            {
                TopbarPanel.PopupDialog(string.Empty, MLString.TextEnemyLimitReceive, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
                {
                }, delegate
                {
                    WidgetStateLevelSelect.ToStageSelectDirect(1,null);
                }, null);
                return;
            }
        }
        if (Config.Get().ThirdParty == ThirdPartyType.fenvevia)
        {
            // On the fenvevia build the gem spend is reported before the request is sent.
            UniCloudHelper.trackconsumecoin(MLString.Text00007, actionPointPrice[actionPointCount], "consume_coin", "consume_coin");
        }
        Card2pb.BuyActionPointRequest request = new Card2pb.BuyActionPointRequest();
        WWWRequestHelper.SendRequest2<Card2pb.BuyActionPointRequest>(WWWURL.buyActionPoint, request, delegate
        {
            SoundPlayer2D.share.PlayEffect("icon_body_power");
            PopupTipByTopBar(MLString.Text00003, MLString.Text00511, null, MLString.Text_QueDing);
            if (callback != null)
            {
                callback();
            }
        }, true, true);
    }
    /// <summary>
    /// Spends one of item 103001. It returns silently when none is held, and on the OneNine build
    /// it applies the same cap check with 50 in place of 120.
    /// </summary>
    private static void UseJituiCallbackByTopBar(Action callback = null)
    {
        int itemCount = GameRuntimeData.GetItemCount(103001);
        if (itemCount < 1)
        {
            return;
        }
        if (Config.Get().ThirdParty == ThirdPartyType.OneNine)
        {
            int action_point = GameRuntimeData.userinfo.action_point;
            if (action_point + 50 > GameInfoDatabase.gameinfoConfig.max_point)
            {
                TopbarPanel.PopupDialog(string.Empty, MLString.TextEnemyLimitReceive, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
                {
                }, delegate
                {
                    WidgetStateLevelSelect.ToStageSelectDirect(1,null);
                }, null);
                return;
            }
        }
        UseItemRequest request = new Card2pb.UseItemRequest();
        string str = string.Empty;
        // Builds a one-element list holding an item_id/item_num pair for a single unit of item
        // 103001.
        str += "[";
        str += "{";
        str += StateBackpack.requestStringProp("item_id", "103001");
        str += ",";
        str += StateBackpack.requestStringProp("item_num", "1");
        str += "}";
        str += "]";
        request.uselist = str;
        WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, request, delegate (UseItemResponse response)
        {
            // When status is false nothing happens, including no label refresh. On success, the
            // open backpack and sweep-choice views are refreshed before the callback runs.
            if (response.status)
            {
                SoundPlayer2D.share.PlayEffect("icon_body_power");
                PopupTipByTopBar(MLString.Text00003, string.Format(MLString.buyactionpointsuccess, 50), null, null);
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
    /// Passes null as PopTip's fourth argument and forwards the button text.
    /// </summary>
    public static void PopupTipByTopBar(string headStr, string bodyStr, Action closeAction = null,string btn1Text = null)
    {
        MessageBoxMgr.instance.PopTip(headStr, bodyStr, closeAction, null, btn1Text);
    }
}
