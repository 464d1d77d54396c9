/*
 * Buy formats the cost as a decimal money string, packs order and role details into two JSON
 * strings, and hands them with the order id to the native Buy. Done, cancel and failure clear the
 * waiting field through WaitingDestroy, and cancel and failure then fall through to the base
 * handlers. Query and QueryPolling post the same verify request and differ only in the response
 * handler and in the first flag given to SendRequest2.
 */
using UnityEngine;
using Card2pb;
using LitJson;

/// <summary>
/// Ralvilor Android helper: Buy passes the order and role data to the native RalvilorHelper, and results
/// come back through Query or QueryPolling.
/// </summary>
public class RalvilorStoreHelper : StoreHelper {

    TStateNetworkWaiting waiting;
	public override void Init()
	{
		Logger.Out("RalvilorStoreHelper.Init",LogLevel.DEBUG);
	}
	
	#region implemented abstract members of StoreHelper
	
	public override void Confirm (UserProduct product, System.Action requestAction)
	{
		requestAction();
	}
    public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy:  OrderId=" + orderInfo.orderId
					+ ", platformcode=" + orderInfo.productInfo.platform_code
					+ ", productprice=" + orderInfo.productInfo.cost,LogLevel.DEBUG);
        
        string orderinfo = string.Empty;
        // The order id reaches the native side twice: as this first argument and inside the order
        // JSON.
        string gameParamter = orderInfo.orderId;
        string channelUserId = string.Empty;
        string roleData = string.Empty;

        try{
            // The digits are split so that the last two follow a decimal point: 7 gives "0.07", 35
            // gives "0.35" and 1299 gives "12.99".
            int khpriceNumber = orderInfo.productInfo.cost;
            string khprice = khpriceNumber.ToString();
            int length = khprice.Length;
            string orderprice = string.Empty;
            if (length <= 1)
            {
                orderprice = "0.0" + khprice;
            }
            else if (length == 2)
            {
                orderprice = "0." + khprice;
            }
            else
            {
                string dian1 = khprice.Substring(0, khprice.Length - 2);
                string dian2 = khprice.Substring(khprice.Length - 2);
                orderprice = dian1 + "." + dian2;
            }
            // channelUserId is filled with the raw cost as a string, so a cost of 1299 becomes
            // "1299".
            int priceInt = orderInfo.productInfo.cost;
            channelUserId = priceInt.ToString();
            JsonData jd = new JsonData();
            jd["productID"] = orderInfo.productInfo.platform_code;
            jd["payMoney"] = orderprice;
            jd["payStone"] = orderInfo.productInfo.number;
            jd["orderID"] = orderInfo.orderId;
            orderinfo = jd.ToJson();
            
            // Reads the current user and area from GameRuntimeData. If this throws, roleData stays
            // empty while orderinfo, which is already built, is kept.
            string roleId = GameRuntimeData.userinfo.id.ToString();
            string roleName = GameRuntimeData.userinfo.nickname;
            int level = GameRuntimeData.userinfo.level;
            int areaId = GameRuntimeData.GetArea().area_id;
            string serverId = areaId.ToString();
            string serverName = GameRuntimeData.GetArea().name;

            JsonData jd2 = new JsonData();
            jd2["_roleID"] = roleId;
            jd2["_roleName"] = roleName;
            jd2["_roleLevel"] = level;
            jd2["_serverID"] = serverId;
            jd2["_serverName"] = serverName;
            roleData = jd2.ToJson();
        }
        catch (System.Exception e)
        {
            Logger.Out("status has error : "+e.Message,LogLevel.DEBUG);
        }
        // This runs outside the try block, so the native Buy is still called after an exception,
        // with empty strings for whichever JSON was not finished.
        AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.platform.RalvilorHelper");
        android_class.CallStatic("Buy", gameParamter, channelUserId, orderinfo, roleData);

	}

    public override void Done()
    {
        WaitingDestroy();
    }
	
	public override void afterCancel(OrderInfo orderInfo)
	{
		WaitingDestroy();
		base.afterCancel(orderInfo);
	}
	
	public override void afterFailed (OrderInfo orderInfo)
	{
		WaitingDestroy();
		base.afterFailed(orderInfo);
	}
	
	public override void Query(OrderInfo orderInfo)
	{
		if (waiting != null)
			waiting.DestroyMe();
		Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
					+ " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(),LogLevel.DEBUG);
        VerifyPayRequest request = new VerifyPayRequest();
		request.order = orderInfo.orderId;
		request.platform = orderInfo.productInfo.platform;
		request.verify_string = orderInfo.getExtraData();
        WWWRequest www = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, request, OnQueryResponse, true, true, 180);
	}

    public override void QueryPolling(OrderInfo orderInfo)
    {
        if (waiting != null)
            waiting.DestroyMe();
        // Unlike Query, this stores the order in m_orderInfo before sending.
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
                    + " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);		
        VerifyPayRequest request = new VerifyPayRequest();
		request.order = orderInfo.orderId;
		request.platform = orderInfo.productInfo.platform;
		request.verify_string = orderInfo.getExtraData();
        WWWRequest www = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, request, OnQueryResponsePolling, false, true, 180);
    }
	
	#endregion

    /// <summary>
    /// Also sets the field to null, so repeated calls from Done, afterCancel or afterFailed destroy
    /// the state at most once.
    /// </summary>
    private void WaitingDestroy()
    {
        if (waiting != null)
        {
            waiting.DestroyMe();
            waiting = null;
        }
    }
}
