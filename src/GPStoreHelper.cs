/*
 * Store helper whose Init only logs and whose Buy keeps the order in the inherited m_orderInfo and
 * logs the order id, item name and price.
 */
using UnityEngine;

public class GPStoreHelper : StoreHelper
{
	public override void Init()
	{
		Logger.Out("GPStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo)
	{
		Logger.Out("GPStoreHelper.Buy",LogLevel.DEBUG);
		m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		float itemPrice = orderInfo.productInfo.cost;
		string gameOrderId = orderInfo.orderId;
		string pid = orderInfo.productInfo.id.ToString();
		int npsTimes = orderInfo.productInfo.number;
		Logger.Out("orderId:"+orderInfo.orderId,LogLevel.DEBUG);
		Logger.Out("itemName:"+itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:"+itemPrice,LogLevel.DEBUG);
	}
}
