/*
 * Implements the store hooks by logging the order details and passing the order id, price,
 * signature and platform id to a static Buy method of an Android Java class.
 */
using UnityEngine;

public class UCStoreHelper : StoreHelper
{

    public override void Init()
    {
        Logger.Out("UCStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        // Stores the order in the inherited field before the native call.
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
        string sign = orderInfo.orderSign;
        float price = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        string pid;
        pid = orderInfo.productInfo.id.ToString();
        string platformid = StateProcess.platformid;
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + pid, LogLevel.DEBUG);
        Logger.Out("signed:" + sign, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + price, LogLevel.DEBUG);
        Logger.Out("platformId:" + platformid, LogLevel.DEBUG);
        // When the config debug level exceeds 5, the price sent is forced to 1 whatever the
        // product costs.
        if (Config.Get().DebugLevel > 5)
        {
            price = 1f;
        }

        AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.UcHelper");
        wg.CallStatic("Buy", orderId, price, sign,platformid);
    }
}
