using UnityEngine;

public class GooglePlayStoreHelper : StoreHelper
{

	public override void Init()
	{
		Logger.Out("GooglePlayStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		
		string itemName = orderInfo.productInfo.name;
		int itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		string pid = orderInfo.productInfo.platform_code;
		Logger.Out("orderId:"+gameOrderId,LogLevel.DEBUG);
		Logger.Out("pid: "+pid,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);		
		#if UNITY_ANDROID
		AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.store.GooglePlayStoreHelper");
		android_class.CallStatic("Purchase",pid,gameOrderId);
		#endif
		
	}
	
	public override void Query(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id
			+ " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(),LogLevel.DEBUG);
		Card2pb.VerifyPayRequest request = new Card2pb.VerifyPayRequest();
		request.order = orderInfo.orderId;
		request.platform = orderInfo.productInfo.platform;
		request.verify_string = orderInfo.getExtraData();
		
		WWWRequest www=WWWRequestHelper.SendRequest2<Card2pb.VerifyPayRequest, Card2pb.VerifyPayResponse>(WWWURL.PayVerify, request, OnQueryResponse, true, true, 180);
	}
}
