/*
 * Logs the order, then calls a native payment method with the product priority, cost, order id and
 * name, in that order.
 */
using UnityEngine;

public class YYHStoreHelper : StoreHelper
{
    public override void Init()
    {
        Logger.Out("YYHStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        string itemName = orderInfo.productInfo.name;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        // priority is the first argument to the native method.
        int priority = orderInfo.productInfo.priority;
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + priority, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        {
            AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.YingYongHuiHelper");
            wg.CallStatic("yyhPay", priority, itemPrice, orderId, itemName);
        }
    }
}
