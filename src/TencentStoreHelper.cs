/*
 * Packs the order into JSON with LitJson and passes it to a Java helper's static Buy. The order is
 * kept in m_orderInfo for the base class's verify and query handlers.
 */
using UnityEngine;

public class TencentStoreHelper : StoreHelper
{
    public TencentStoreHelper() : base() { }

    public override void Init() {
        Logger.Out("TencentStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo) {
        m_orderInfo = orderInfo;
        var itemName = orderInfo.productInfo.name;
        var itemDesc = orderInfo.productInfo.description;
        int itemPrice = orderInfo.productInfo.cost;
        var orderId = orderInfo.orderId;
        var callback = orderInfo.callbackURL;
        // An empty description falls back to the product name, so itemDesc carries the name
        // instead.
        if (string.IsNullOrEmpty(itemDesc)) 
        {
            itemDesc = itemName;
        }
        // The price is the product cost, unscaled. ext carries the order's extra data next to the
        // callback URL set when the server created the order.
        PayInfo info = new PayInfo
        {
            itemName = itemName,
            itemDesc = itemDesc,
            itemPrice = itemPrice,
            callbackUrl = callback,
            ext = orderInfo.extraData,
            orderId = orderId,
        };
        var jsonData = LitJson.JsonMapper.ToJson(info);
        Logger.Out("StoreHelper.Buy jsonData=" + jsonData, LogLevel.DEBUG);
        AndroidJavaClass imp = new AndroidJavaClass("com.lorberen.platform.TencentHelper");
        imp.CallStatic("Buy", jsonData);
    }

    class PayInfo
    {
        public string itemName;
        public string itemDesc;
        public int itemPrice;
        public string callbackUrl;
        public string ext;
        public string orderId;
    }

}
