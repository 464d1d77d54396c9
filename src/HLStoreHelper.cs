/*
 * Store helper whose Buy keeps the order in the inherited m_orderInfo and turns the cost and
 * product id into strings. It logs them together with the name, description, order time and a
 * fixed app id, and sends nothing to a platform.
 */
using UnityEngine;

public class HLStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("HLStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		Logger.Out("HLStoreHelper.Buy",LogLevel.DEBUG);
		m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		string itemPrice = orderInfo.productInfo.cost.ToString();
		string gameOrderId = orderInfo.orderId;
		string itemID = orderInfo.productInfo.id.ToString();
		string itemDesc = orderInfo.productInfo.description;
		string itemTime = orderInfo.orderTime;
		string appid = "APP_ID_PLACEHOLDER"; //平台号
		Logger.Out("orderId:"+orderInfo.orderId,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);
		Logger.Out("itemID:"+itemID,LogLevel.DEBUG);
		Logger.Out("itemDesc:"+itemDesc,LogLevel.DEBUG);
		Logger.Out("itemTime:"+itemTime,LogLevel.DEBUG);
		Logger.Out("appid:"+appid,LogLevel.DEBUG);

	}
}
