/*
 * Passes the order's product name, cost and order id to a native pay method, logging each value
 * first.
 */
using UnityEngine;

public class WDJStoreHelper : StoreHelper
{
    public override void Init()
    {
        Logger.Out("WDJStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        string itemName = orderInfo.productInfo.name;
        // The cost is widened to long, so the Java method receives a long.
        long itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        string pid = orderInfo.productInfo.id.ToString();
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + pid, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        {
            AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.WdjHelper");
            wg.CallStatic("pay", itemName, itemPrice, orderId);
        }
    }
}
