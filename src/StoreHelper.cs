/*
 * Base payment helper that the platform helpers here extend. Confirm runs the order request at
 * once, and Buy forwards to Store.OnQuery. Verify, Query and QueryPolling all post the same
 * VerifyPayRequest (order id, platform, extra data) and differ only in how the response is
 * handled: popups, a retry dialog, or silent signals to Store's polling loop. m_orderInfo is
 * shared by these calls and their handlers, so a response acts on whichever order was set last.
 */
using System;
using UnityEngine;
using Card2pb;

public class StoreHelper
{
    /// <summary>
    /// Passed as the last argument of every verify request, where the other requests pass 100.
    /// </summary>
    protected const float VERIFY_API_TIME_OUT = 180;

    /// <summary>
    /// Server status codes cast from VerifyPayResponse.status. NoResponse is assigned on the client
    /// when the response is null.
    /// </summary>
    public enum VerifyResult
    {
        NoResponse = -99,
        PlatformPending = -1,
        Success = 0,
        Pending = 1,
        NotExist = 1001,
        Processed = 1002,
        VerifyFail = 1003
    };

    /// <summary>
    /// Order from the latest Buy, Verify, Query or QueryPolling. The response handlers read it
    /// instead of anything captured per request.
    /// </summary>
    protected OrderInfo m_orderInfo;

    /// <summary>
    /// Set by Store before each buy or query, and invoked only on a successful result.
    /// </summary>
    public delegate void UpdateUIDelegate(VerifyPayResponse response);
    public UpdateUIDelegate UpdateUI = null;

    public StoreHelper() { }

    public virtual void Init() { }

    /// <summary>
    /// Base behaviour has no confirmation step and runs requestAction immediately.
    /// </summary>
    public virtual void Confirm(UserProduct product, Action requestAction)
    {
        Logger.Out("StoreHelper.Confirm", LogLevel.DEBUG);
        requestAction();
    }

    public virtual void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;

        Logger.Out("StoreHelper.Buy " + orderInfo.orderId, LogLevel.DEBUG);
        var pid = orderInfo.productInfo.id.ToString();
        Logger.Out("pid: " + pid, LogLevel.DEBUG);

        // The string method name makes Unity call Store.OnQuery on GameStore, which starts polling
        // without a platform payment step.
        GameObject obj = GameObject.Find("GameStore");
        obj.SendMessage("OnQuery",string.Empty);
    }

    public virtual void Done() { }

    public virtual void Verify(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Verify | Product id : " + orderInfo.productInfo.id +
            " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);

        VerifyPayRequest req = new VerifyPayRequest();
        req.order = orderInfo.orderId;
        req.platform = orderInfo.productInfo.platform;
        req.verify_string = orderInfo.getExtraData();

        WWWRequest www = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(
            WWWURL.PayVerify,
            req,
            OnVerifyResponse,
                        true,
                        true,
            VERIFY_API_TIME_OUT
        );
        
    }

    /// <summary>
    /// The order is removed from pending before the status is checked, so a pending or failed
    /// result is not retried from the pending list. A null response leaves the order pending.
    /// </summary>
    protected virtual void OnVerifyResponse(VerifyPayResponse response)
    {
        if (response == null)
        {
            TopbarPanel.PopupTip(string.Empty, MLString.Text00217);
            return;
        }

        RemoveOrder(m_orderInfo);

        // Example: status 1003 casts to VerifyFail and shows Text00303. Statuses 1 and -1, and any
        // unlisted code such as 5, show the pending text Text00300.
        VerifyResult result = (VerifyResult)response.status;
        switch (result)
        {
            case VerifyResult.Success:
                if (UpdateUI != null)
                    UpdateUI(response);
                break;
            case VerifyResult.PlatformPending:
            case VerifyResult.Pending:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00300);
                break;
            case VerifyResult.NotExist:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00301);
                break;
            case VerifyResult.Processed:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00302);
                break;
            case VerifyResult.VerifyFail:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00303);
                break;
            default:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00300);
                break;
        }
    }

    /// <summary>
    /// Same request as Verify, but OnQueryResponse removes the order from pending even when the
    /// response is null.
    /// </summary>
    public virtual void Query(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id +
            " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);

        VerifyPayRequest req = new VerifyPayRequest();
        req.order = orderInfo.orderId;
        req.platform = orderInfo.productInfo.platform;
        req.verify_string = orderInfo.getExtraData();

        WWWRequest www = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(
            WWWURL.PayVerify,
            req,
            OnQueryResponse,
                        true,
                        true,
            VERIFY_API_TIME_OUT
        );
    }

    /// <summary>
    /// Polling variant: its handler shows nothing and only signals Store.
    /// </summary>
    public virtual void QueryPolling(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id +
            " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);

        VerifyPayRequest req = new VerifyPayRequest();
        req.order = orderInfo.orderId;
        req.platform = orderInfo.productInfo.platform;
        req.verify_string = orderInfo.getExtraData();

        // The first flag is false here, while every other request in these files passes true.
        WWWRequest www = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(
            WWWURL.PayVerify,
            req,
            OnQueryResponsePolling,
            false,
            true,
            VERIFY_API_TIME_OUT
            );
    }

    protected virtual void OnQueryResponse(VerifyPayResponse response)
    {
        RemoveOrder(m_orderInfo);

        // A null response keeps NoResponse, which the default branch reports with Text00217.
        VerifyResult result = VerifyResult.NoResponse;
        if (response != null)
        {
            result = (VerifyResult)response.status;
        }

        switch (result)
        {
            case VerifyResult.Success:
                if (UpdateUI != null)
                {
                    Logger.Out("VerifyResult.Success");
                    UpdateUI(response);
                }
                break;
            case VerifyResult.PlatformPending:
            case VerifyResult.Pending:
                // Pending shows a two-button dialog, and the callback passed last re-runs Query on
                // m_orderInfo. That is the same order unless another call has replaced it in the
                // meantime.
                MessageBoxMgr.instance.PopDialog(MLString.Text00003, MLString.Text00300
                , MLString.Text_QuXiao, MLString.ZaiCiYanZheng, null,
                     () =>
                    {
                        Query(m_orderInfo);
                    });
                break;
            case VerifyResult.NotExist:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00301);
                break;
            case VerifyResult.Processed:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00302);
                break;
            case VerifyResult.VerifyFail:
                TopbarPanel.PopupTip(string.Empty, MLString.Text00303);
                break;
            default:
                if (result == VerifyResult.NoResponse)
                {
                    TopbarPanel.PopupTip(string.Empty, MLString.Text00217);
                }
                else
                {
                    // Unknown codes show the fail text with the number appended; for example,
                    // status 7 gives Text00303 + "(7)".
                    TopbarPanel.PopupTip(string.Empty, MLString.Text00303 + "(" + (int)result + ")");
                }
                break;
        }
    }

    /// <summary>
    /// Only Success removes the pending order and stops the loop. Any other result, null included,
    /// marks the poll finished so Store re-polls after its interval, and the order stays pending.
    /// </summary>
    protected virtual void OnQueryResponsePolling(VerifyPayResponse response)
    {
        VerifyResult result = VerifyResult.NoResponse;
        if (response != null)
        {
            result = (VerifyResult)response.status;
        }

        switch (result)
        {
            case VerifyResult.Success:
                if (UpdateUI != null)
                {
                    Logger.Out("VerifyResult.Success");
                    UpdateUI(response);
                }
                RemoveOrder(m_orderInfo);

                // Returning here skips ResetQueryWhenFail, which would otherwise permit another
                // poll.
                Store.Get().StopQueryWhenSuccess();
                return;
            case VerifyResult.PlatformPending:
            case VerifyResult.Pending:
            case VerifyResult.NotExist:
            case VerifyResult.Processed:
            case VerifyResult.VerifyFail:
            default:
                break;
        }
        Store.Get().ResetQueryWhenFail();
    }

    public virtual void afterSuccess(OrderInfo orderInfo)
    {
    }

    /// <summary>
    /// Null orders are ignored. Otherwise the server cancel runs first, and the failure tip appears
    /// from its callback.
    /// </summary>
    public virtual void afterFailed(OrderInfo orderInfo)
    {
        if (orderInfo != null)
            CancelPay(orderInfo.orderId, ()=>
            {
                ShowFailedWindow();
            });
    }

    public virtual void afterCancel(OrderInfo orderInfo)
    {
        if (orderInfo != null)
            CancelPay(orderInfo.orderId, ()=>
            {
                ShowCancelWindow();
            });
    }

    void ShowFailedWindow()
    {
        string title = string.Empty;
        string message = MLString.Text00298;
        TopbarPanel.PopupTip(title, message);

    }

    void ShowCancelWindow()
    {
        string title = string.Empty;
        string message = MLString.Text00299;
        TopbarPanel.PopupTip(title, message);
    }

    /// <summary>
    /// An empty order id returns without sending or running callback, so no tip appears. Otherwise
    /// callback runs whatever the response holds.
    /// </summary>
    public void CancelPay(string orderId, Action callback = null)
    {
        if (string.IsNullOrEmpty(orderId))
            return;

        CancelPayRequest req = new CancelPayRequest();
        req.order = orderId;

        WWWRequest www = WWWRequestHelper.SendRequest2<CancelPayRequest, CancelPayResponse>( 
            WWWURL.CancelOrder,
            req, 
            (CancelPayResponse responce) => 
            {
                if (callback != null)
                    callback();
            },
            true,
            true,
            100
        );
    }

    /// <summary>
    /// AddOrder and RemoveOrder wrap PendingOrders, which Store also reads and refreshes.
    /// </summary>
    public void AddOrder(OrderInfo info)
    {
        PendingOrders.AddOrder(info);
    }

    protected void RemoveOrder(OrderInfo info)
    {
        PendingOrders.RemoveOrder(info);
    }
}
