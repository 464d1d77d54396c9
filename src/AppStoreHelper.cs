/*
 * Apple store helper: Buy only opens a network-waiting state for the product's platform code.
 * Query dismisses that state and posts the order to the pay-verify endpoint, with OnQueryResponse
 * handling the reply. afterCancel and afterFailed dismiss the state before deferring to the base
 * class.
 */
using UnityEngine;
using Card2pb;

public class AppStoreHelper : StoreHelper
{
	TStateNetworkWaiting waiting;
	
	public override void Init()
	{
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		string itemName = orderInfo.productInfo.platform_code;
		// Held in the field so that a later afterCancel, afterFailed or Query can dismiss it.
		waiting = TStateNetworkWaiting.Create(string.Empty);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
	}
	
	public override void afterCancel (OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
		base.afterCancel (orderInfo);
	}
	
	public override void afterFailed (OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
		base.afterFailed (orderInfo);
	}
	
	public override void Query (OrderInfo orderInfo)
	{
		if (waiting!=null)
			waiting.DestroyMe();
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
			+ " Game order id : " + orderInfo.orderId + " verify string : " + orderInfo.getExtraData(),LogLevel.DEBUG);
		Debug.Log("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
			+ " Game order id : " + orderInfo.orderId + " verify string : " + orderInfo.extraData);
		VerifyPayRequest request = new VerifyPayRequest();
		request.order = orderInfo.orderId;
		request.platform = orderInfo.productInfo.platform;
		request.verify_string = orderInfo.getExtraData();
		// Saves the global UseGet flag and forces it off so this verify request goes as POST, then
		// restores it as soon as SendRequest2 returns, so the override covers only this send.
		var UseGet=Config.Get().UseGet;
		Config.Get().UseGet = false;

		Logger.Out("use post",LogLevel.DEBUG);

		var www=WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, request, OnQueryResponse, true, true, 180);
		Config.Get().UseGet = UseGet;
	}
}
