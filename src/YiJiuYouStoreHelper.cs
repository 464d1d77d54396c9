/*
 * Sends a purchase to a native payment method with the platform id, order id, scaled price,
 * product id, description, name, a vip tag and the level, padding the remaining parameters with
 * empty strings.
 */
using UnityEngine;

public class YiJiuYouStoreHelper : StoreHelper
{
    // Use this for initialization
    public override void Init()
    {
        Logger.Out("YiJiuYouStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        Logger.Out("StoreHelper.Buy", LogLevel.DEBUG);
        m_orderInfo = orderInfo;

        string itemName = orderInfo.productInfo.name;
        int pid = orderInfo.productInfo.id;
        // Cost times 100 is what gets sent, so a cost of 30 becomes 3000.
        int itemPrice = orderInfo.productInfo.cost * 100;
        double doubleprice = orderInfo.productInfo.cost;
        string prodesc = orderInfo.productInfo.description;
        string orderId = orderInfo.orderId;
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        Logger.Out("qihoouserid:" + StateProcess.platformid, LogLevel.DEBUG);
        Logger.Out("id:"+GameRuntimeData.userinfo.id, LogLevel.DEBUG);

        AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        // The vip tag is "vip" followed by the number, so vip 3 gives "vip3"; six empty strings
        // fill the trailing parameters.
        wg.CallStatic("yjyPay",
            StateProcess.platformid, orderId,
            itemPrice, pid.ToString(), orderInfo.productInfo.description, orderInfo.productInfo.name, ("vip" + GameRuntimeData.userinfo.vip),
            GameRuntimeData.userinfo.level, string.Empty, string.Empty, string.Empty,
            string.Empty, string.Empty, string.Empty);
        
    }
}
