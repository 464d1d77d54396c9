/*
 * Adds the SDK data to the product before the order request, shows a network-waiting state during
 * Buy, and removes it when the purchase is cancelled, fails or reaches Query. The waiting field
 * links Buy to those later callbacks. Query then sends the decoded extra data to the server for
 * verification.
 */
using LitJson;
using System;
using Card2pb;
using UnityEngine;

public class NextjoyIosStoreHelper : StoreHelper {
    private TStateNetworkWaiting waiting;
    public NextjoyIosStoreHelper() : base() {

    }

    public override void Init() {
        Logger.Out("StoreHelper.Init", LogLevel.DEBUG);
    }

    /// <summary>
    /// Parses Store.sdkData as JSON, stores the product's original platform value under platformId,
    /// writes the merged JSON back into product.platform and only then runs requestAction, so the
    /// request carries the merged text.
    /// </summary>
    public override void Confirm(UserProduct product, System.Action requestAction)
    {
        JsonData sdkJson = LitJson.JsonMapper.ToObject(Store.sdkData);
        sdkJson["platformId"] = product.platform;
        Debug.Log("platform :" + sdkJson.ToJson());
        product.platform = sdkJson.ToJson();
        requestAction.Invoke();
    }

    public override void Buy(OrderInfo orderInfo) {
        this.m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy:  OrderId=" + orderInfo.orderId + ", platformcode=" + orderInfo.productInfo.platform_code + ", productprice=" + orderInfo.productInfo.cost, LogLevel.DEBUG);
        string json = orderInfo.orderSign;


        // orderSign is read as JSON; if it does not parse or lacks an integer status, the
        // exception is logged and no waiting state is created.
        try {
            JsonData path = LitJson.JsonMapper.ToObject(json);
            int status = (int)path["status"];
            // Any status other than 17010 shows a waiting state, which afterCancel, afterFailed or
            // Query later destroys.
            if(status != 17010){
                this.waiting = TStateNetworkWaiting.Create("");
            }
        } catch (Exception e) {
            Logger.Out("status has error : " + e.Message, LogLevel.DEBUG);
        }
        Logger.Out("StoreHelper.Buy: " + json, LogLevel.DEBUG);
    }

    public override void afterCancel(OrderInfo orderInfo) {
        if(this.waiting != null)
        {
            this.waiting.DestroyMe();
        }
    }
    public override void afterFailed(OrderInfo orderInfo) {
        if(this.waiting != null)
        {
            this.waiting.DestroyMe();
        }
    }

    /// <summary>
    /// Removes any waiting state, then asks the server to verify the payment with its own waiting
    /// indicator and a timeOut of 180.
    /// </summary>
    public override void Query(OrderInfo orderInfo) 
    {
        if(this.waiting != null)
        {
            this.waiting.DestroyMe();
        }
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id + " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);
        VerifyPayRequest req = new VerifyPayRequest();
        req.order = orderInfo.orderId;
        req.platform = orderInfo.productInfo.platform;
        req.verify_string = orderInfo.getExtraData();
        
        WWWRequest mRequest = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, req, OnQueryResponse, showWaiting:true, timeOut:180.0f);
    }
}
