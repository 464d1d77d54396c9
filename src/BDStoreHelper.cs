using UnityEngine;

public class BDStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("BDStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		
		string itemName = orderInfo.productInfo.name;
		int itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		string pid = orderInfo.productInfo.id.ToString();

		Logger.Out("orderId:"+gameOrderId,LogLevel.DEBUG);
		Logger.Out("pid: "+pid,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);		
		#if UNITY_ANDROID
		AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.platform.DuoKuHelper");
		android_class.CallStatic("dkPay",gameOrderId,itemPrice,itemName);
		#endif
	}
}
