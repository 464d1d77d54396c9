/*
 * Buy stores the order in m_orderInfo and logs its id, product name and integer price.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class PPStoreHelper : StoreHelper {
	public PPStoreHelper() : base() {

	}
	public override void Init() {
        Logger.Out("PPStoreHelper.Init", LogLevel.DEBUG);
    }
	
	public override void Buy(OrderInfo orderInfo) {
        Logger.Out("PPStoreHelper.Buy", LogLevel.DEBUG);
        this.m_orderInfo = orderInfo;
        string itemName = orderInfo.productInfo.name;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        // Above debug level 5 the price is forced to 1.
        if (Config.Get().DebugLevel > 5)
            itemPrice = 1;
        Logger.Out("orderId:" + orderInfo.orderId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
    }
}
