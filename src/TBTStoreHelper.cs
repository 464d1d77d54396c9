/*
 * Platform helper whose Buy stores the order for the base verify and query handlers and logs the
 * order id and price. When DebugLevel is above 5, the logged price is forced to 1.
 */
using UnityEngine;

public class TBTStoreHelper : StoreHelper
{
    public TBTStoreHelper() : base() {}

    public override void Init()
    {
        Logger.Out("TBTStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        Logger.Out("TBTStoreHelper.Buy", LogLevel.DEBUG);
        m_orderInfo = orderInfo;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;

        if (Config.Get().DebugLevel > 5) 
        {
            itemPrice = 1;
        }

        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
    }
}
