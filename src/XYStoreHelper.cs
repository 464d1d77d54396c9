/*
 * Implements the store hooks with logging only: Buy reads the order id and cost and logs the cost,
 * with no order stored and no native call.
 */
using UnityEngine;
public class XYStoreHelper : StoreHelper
{
    public override void Init()
    {
        Logger.Out("XYStoreHelper.Init",LogLevel.DEBUG);
      
    }

    public override void Buy(OrderInfo orderInfo)
    {
        Logger.Out("XYStoreHelper.Buy",LogLevel.DEBUG);
        string ordernum = orderInfo.orderId;
        string pay_price = orderInfo.productInfo.cost.ToString();
        Logger.Out("itemPrice:" + pay_price, LogLevel.DEBUG);
    }

}
