using UnityEngine;

public class DLStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("DLStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		
		string itemName = orderInfo.productInfo.name;
		float itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		string pid = orderInfo.productInfo.id.ToString();

		string itemDesc = orderInfo.productInfo.description;
		
		Logger.Out("orderId:"+gameOrderId,LogLevel.DEBUG);
		Logger.Out("pid: "+pid,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);		
		#if UNITY_ANDROID
		AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.platform.DownJoyHelper");
		android_class.CallStatic("djPay",itemPrice,itemName,gameOrderId,itemDesc);
		#endif
	}
}
