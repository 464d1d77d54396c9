/*
 * Buy stores the order in the inherited m_orderInfo field and writes its order id, product name,
 * integer cost and product id to the debug log.
 */
using LitJson;
using Card2pb;

public class IAppleStoreHelper : StoreHelper {

    public IAppleStoreHelper() : base() {

	}
    public override void Init()
    {
        Logger.Out("IAppleStoreHelper.Init", LogLevel.DEBUG);
    }
    public override void Buy(OrderInfo orderInfo) {
        Logger.Out("IAppleStoreHelper.Buy", LogLevel.DEBUG);
        this.m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        // The numeric product id is turned into text only for the log line below.
        string itemID = orderInfo.productInfo.id.ToString();
        Logger.Out("orderId:" + orderInfo.orderId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        Logger.Out("itemID:" + itemID, LogLevel.DEBUG);
    }
}
