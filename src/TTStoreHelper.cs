/*
 * Sends a purchase to a Java helper's static Pay with the order id, price and product name.
 * m_orderInfo keeps the order for the base class's verify and query handlers.
 */
using UnityEngine;

public class TTStoreHelper : StoreHelper
{
    public TTStoreHelper() : base() { }

    public override void Init() {
        Logger.Out("TTStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo) {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        var itemName = orderInfo.productInfo.name;
        float itemPrice = orderInfo.productInfo.cost;
        var orderId = orderInfo.orderId;
        var productId = orderInfo.productInfo.id.ToString();
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + productId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        // With DebugLevel above 5 the price sent becomes 1, while the log above still shows the
        // real cost.
        if (Config.Get().DebugLevel > 5)
        {
            itemPrice = 1f;
        }
        AndroidJavaClass imp = new AndroidJavaClass("com.lorberen.platform.TTHelper");
        imp.CallStatic("Pay", orderId, itemPrice, itemName);
    }
}
