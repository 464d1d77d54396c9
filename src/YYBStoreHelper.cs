/*
 * Starts a purchase through a native method that receives only Store.tencentBuy and the product's
 * number as a string; name, price and priority are read for logging.
 */
using UnityEngine;

public class YYBStoreHelper : StoreHelper
{
    public override void Init()
    {
        Logger.Out("YYBStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        string itemName = orderInfo.productInfo.name;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        int priority =orderInfo.productInfo.priority;
        string number = orderInfo.productInfo.number.ToString();
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        // Logs the product priority under the pid label.
        Logger.Out("pid: " + priority, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        {
            int tencentBuy = Store.tencentBuy;
            AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.YingYongBaoHelper");
            wg.CallStatic("yybPay", tencentBuy, number);

        }
    }
}
