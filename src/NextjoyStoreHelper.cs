/*
 * Drives a purchase through an Android Java helper while a network-waiting state stays on screen
 * until a later callback clears it. Confirm merges Store.sdkData into product.platform before the
 * order request. Buy rebuilds a short sign JSON from the server's orderSign and a role JSON from
 * the current player and area. Done, afterCancel and afterFailed release the waiting state through
 * WaitingDestroy, while Query or QueryPolling ask the server to verify the payment.
 */
using LitJson;
using System;
using Card2pb;
using UnityEngine;

public class NextjoyStoreHelper : StoreHelper {
    private TStateNetworkWaiting waiting;
	public NextjoyStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("NextjoyStoreHelper.Init", LogLevel.DEBUG);
	}

	/// <summary>
	/// Writes the product's original platform into the SDK JSON as platformId and replaces
	/// product.platform with the resulting JSON text before running requestAction.
	/// </summary>
	public override void Confirm(UserProduct product, System.Action requestAction)
    {
        JsonData sdkJson = LitJson.JsonMapper.ToObject(Store.sdkData);
        sdkJson["platformId"] = product.platform;
        product.platform = sdkJson.ToJson();
        requestAction.Invoke();
    }

	public override void Buy(OrderInfo orderInfo) {
        // Created first so the waiting state covers the whole purchase; Done, afterCancel and
        // afterFailed clear it through WaitingDestroy.
        this.waiting = TStateNetworkWaiting.Create("");
        this.m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		float itemPrice = orderInfo.productInfo.cost;
		string orderId = orderInfo.orderId;
        // orderSign must be JSON with status and data.param holding pay_url and and; only those
        // three values are copied, giving a sign shaped like {"status":1,"pay_url":"u","and":"a"}.
        JsonData data = LitJson.JsonMapper.ToObject(orderInfo.orderSign);
        JsonData newData = new JsonData();
        newData["status"] = data["status"];
        JsonData tmp1_PJsonData = data["data"];
        JsonData tmp2_PJsonData = tmp1_PJsonData["param"];
        newData["pay_url"] = tmp2_PJsonData["pay_url"];
        newData["and"] = tmp2_PJsonData["and"];
        string orderSign = newData.ToJson();
		Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
		Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
		// Above debug level 5 the price sent becomes 1 whatever the cost, although the log line
		// above still shows the real price.
		if(Config.Get().DebugLevel > 5) itemPrice = 1f;
        string roleid=GameRuntimeData.userinfo.id.ToString(); //订单角色情况json玩家角色id
        string rolename = GameRuntimeData.userinfo.nickname;  //角色名称
        int grade = GameRuntimeData.userinfo.level; //角色等级
        string serverid= GameRuntimeData.GetArea().area_id.ToString(); //区服id
        // servername and partyname both come from the area name; when it is empty, partyRoleName
        // gets a fixed fallback string instead.
        string servername = GameRuntimeData.GetArea().name;  //区服名称
        long moneynum = GameRuntimeData.userinfo.money; //角色余额
        int vip = GameRuntimeData.userinfo.vip;  //vip等级 
        string partyname = GameRuntimeData.GetArea().name;  //公会
        if (string.IsNullOrEmpty(partyname))
			partyname = "无";
        // The role details travel to the Java helper as one JSON string, shaped like
        // {"roleID":"42","roleLevel":10,...}, with the level, money and vip kept as numbers.
        JsonData jdt=new JsonData();
        jdt["roleID"] = roleid;
        jdt["roleName"] = rolename;
        jdt["roleLevel"] = grade;
        jdt["serverID"] = serverid;
        jdt["serverName"] = servername;
        jdt["moneyNum"] = moneynum;
        jdt["vip"] = vip;
        jdt["partyRoleName"] = partyname;
        string str = jdt.ToJson();
        UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.NextjoyHelper");
        // The price is passed as a float, so a cost of 6 arrives as 6.0.
        javaClass.CallStatic("Buy", orderId, itemPrice, orderSign, str);
	}

    /// <summary>
    /// Clears the waiting state once the purchase is finished.
    /// </summary>
    public override void Done()
    {
        this.WaitingDestroy();
    }

    /// <summary>
    /// Clears the waiting state before the base cancel handling runs.
    /// </summary>
    public override void afterCancel(OrderInfo orderInfo) 
    { 
        this.WaitingDestroy();
        base.afterCancel(orderInfo);
    }

    /// <summary>
    /// Clears the waiting state before the base failure handling runs.
    /// </summary>
    public override void afterFailed(OrderInfo orderInfo) 
    {
        this.WaitingDestroy();
        base.afterFailed(orderInfo);
    }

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

    /// <summary>
    /// Verifies like Query, but shows no waiting indicator, stores the order in m_orderInfo and
    /// reports to OnQueryResponsePolling.
    /// </summary>
    public override void QueryPolling(OrderInfo orderInfo) 
    {
        if(this.waiting != null)
        {
            this.waiting.DestroyMe();
        }
        this.m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id + " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);
        VerifyPayRequest req = new VerifyPayRequest();
        req.order = orderInfo.orderId;
        req.platform = orderInfo.productInfo.platform;
        req.verify_string = orderInfo.getExtraData();
        
        WWWRequest mRequest = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, req, OnQueryResponsePolling, showWaiting:false, timeOut:180.0f);
    }

    /// <summary>
    /// Destroys the waiting state and sets the field to null, so calls after the first do nothing.
    /// </summary>
    private void WaitingDestroy()
    {
        if(this.waiting != null)
        {
            this.waiting.DestroyMe();
            this.waiting = null;
        }
    }
}
