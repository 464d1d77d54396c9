using UnityEngine;

public class CoolpadStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("CoolPadStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		
		string itemName = orderInfo.productInfo.name;
		string itemDesc = orderInfo.productInfo.description;
		double itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		int pid = orderInfo.productInfo.priority;
		
		string userid=GameRuntimeData.userinfo.id.ToString();
		
		string accessToken = StateProcess.accesstoken;
		string openid = StateProcess.platformid;
		Logger.Out("orderId:"+gameOrderId,LogLevel.DEBUG);
		Logger.Out("pid: "+pid,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);
		Logger.Out("accesstoken:"+(string.IsNullOrEmpty(accessToken) ? string.Empty : "***"),LogLevel.DEBUG);
		Logger.Out("openid:"+openid,LogLevel.DEBUG);
		#if UNITY_ANDROID
		AndroidJavaClass android_class = new AndroidJavaClass("com.lorberen.platform.CoolPadHelper");
		android_class.CallStatic("cpPay",pid,itemPrice,gameOrderId,userid,accessToken,openid);
		#endif
	}
}
