using UnityEngine;

public class AnZhiStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("AnZhiStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		
		string itemName = orderInfo.productInfo.name;
		float itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		string pid = orderInfo.productInfo.id.ToString();
		Logger.Out("orderId:"+gameOrderId,LogLevel.DEBUG);
		Logger.Out("pid: "+pid,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);		
		#if UNITY_ANDROID
		AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.platform.AnZhiHelper");
		android_class.CallStatic("azPay",gameOrderId,itemPrice,itemName);
		#endif
	}
}
