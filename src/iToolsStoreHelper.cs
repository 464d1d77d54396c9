/*
 * Buy stores the order in m_orderInfo and reads its name, price and id, and above debug level 5
 * the price becomes 0.1.
 */
using LitJson;
using Card2pb;
using UnityEngine;

internal class iToolsStoreHelper : StoreHelper {

	public iToolsStoreHelper() : base() {
		
	}
	public override void Init() {
	}
	
	public override void Buy(OrderInfo orderInfo) {
		Logger.Out("iToolsStoreHelper.Buy", LogLevel.DEBUG);
		this.m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		float itemPrice = orderInfo.productInfo.cost;
		string itemId = orderInfo.orderId;
		if(Config.Get().DebugLevel > 5)
			itemPrice = 0.1f;
	}
}
