/*
 * Verify requests go through Query, which dismisses any network-waiting state and sends the game
 * order id, platform and the order's extra data to the pay-verify endpoint, with the inherited
 * OnQueryResponse handling the reply. afterCancel and afterFailed only dismiss that state and,
 * unlike the Android helper, do not call the base versions.
 */
using UnityEngine;
using Card2pb;
using LitJson;

/// <summary>
/// Ralvilor iOS helper: Confirm skips any prompt, and Buy only builds the order JSON without passing it
/// on.
/// </summary>
public class RalvilorIosStoreHelper : StoreHelper {

    TStateNetworkWaiting waiting;
	public override void Init()
	{
		Logger.Out("StoreHelper.Init",LogLevel.DEBUG);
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
        try
        {
            // The cost's digits are split so that the last two follow a decimal point, padding
            // with zeros when short: 5 gives "0.05", 42 gives "0.42" and 499 gives "4.99".
            string khprice = orderInfo.productInfo.cost.ToString();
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



            JsonData jd = new JsonData();
            jd["productID"] = orderInfo.productInfo.platform_code;
            jd["usdPrice"] = orderprice;
            // Needs GameRuntimeData.userinfo to be set. Any exception in this block is caught and
            // logged, which leaves orderinfo empty.
            jd["roleLevel"] = GameRuntimeData.userinfo.level.ToString();
            jd["orderID"] = orderInfo.orderId;
            orderinfo = jd.ToJson(); }
        catch (System.Exception e)
        {
            Logger.Out("status has error : "+e.Message,LogLevel.DEBUG);
        }
        Logger.Out("StoreHelper.Buy: " + orderinfo,LogLevel.DEBUG);
	}
	
	public override void afterCancel(OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
	}
	
	public override void afterFailed (OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
	}
	
	public override void Query(OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
		Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
					+ " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(),LogLevel.DEBUG);		
        VerifyPayRequest request = new VerifyPayRequest();
		request.order = orderInfo.orderId;
		request.platform = orderInfo.productInfo.platform;
		request.verify_string = orderInfo.getExtraData();//平台订单号
		WWWRequest www=WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, request, OnQueryResponse, true, true, 180);
	}
	
	#endregion
}
