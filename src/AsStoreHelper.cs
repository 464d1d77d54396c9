/*
 * Store helper whose Init and Buy only log. Buy keeps the order in the inherited m_orderInfo and
 * reports the order id, item name and price, and the logged price becomes 1 when DebugLevel
 * exceeds 5.
 */
using UnityEngine;

public class AsStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("AsStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		Logger.Out("AsStoreHelper.Buy",LogLevel.DEBUG);
		
		m_orderInfo = orderInfo;
		
		string itemName = orderInfo.productInfo.name;
		int itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		
		if (Config.Get().DebugLevel > 5)
		{
			itemPrice = 1;
		}
		Logger.Out("orderId:"+orderInfo.orderId,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);
	}
}
