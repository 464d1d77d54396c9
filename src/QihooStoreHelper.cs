/*
 * Hands a purchase to the Qihoo SDK on Android. It logs the order, then packs the product, price,
 * notify URI, user ids and order id into a PayInfo. LitJson serializes that to JSON, and the
 * string goes to a static Buy method on a Java class. m_orderInfo keeps the order so the base
 * class's verify and query handlers can use it.
 */
using UnityEngine;

public class QihooStoreHelper : StoreHelper
{
    public QihooStoreHelper() : base() {}

    public override void Init() {
		Logger.Out("QihooStoreHelper.Init",LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo) {
		var imp = new AndroidJavaClass("com.lorberen.platform.QihooHelper");
        m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ",LogLevel.DEBUG);
		var itemName = orderInfo.productInfo.name;
		var itemPrice = orderInfo.productInfo.cost;
		var orderId = orderInfo.orderId;
		var productId = orderInfo.productInfo.id.ToString();
		Logger.Out("orderId:" + orderId,LogLevel.DEBUG);
		Logger.Out("pid: " + productId,LogLevel.DEBUG);
		Logger.Out("itemName:" + itemName,LogLevel.DEBUG);
		Logger.Out("itemPrice:" + itemPrice,LogLevel.DEBUG);
		Logger.Out("qihoouserid:" + StateProcess.platformid,LogLevel.DEBUG);
		Logger.Out("notifyuri:" + GameInfoDatabase.gameinfoConfig.baseConfig.notifyuri,LogLevel.DEBUG);
        Logger.Out("id:" + GameRuntimeData.userinfo.id, LogLevel.DEBUG);
        // The price is sent as cost times 100, so a cost of 6 becomes fen = 600. The platform user
        // id comes from StateProcess.platformid, and the app user name and id come from
        // GameRuntimeData.userinfo.
        PayInfo payInfo = new PayInfo
        {
            productName = itemName,
            productId = productId,
            fen = itemPrice * 100,
            notifyUri = GameInfoDatabase.gameinfoConfig.baseConfig.notifyuri,
            appUserName = GameRuntimeData.userinfo.nickname,
            appUserId = GameRuntimeData.userinfo.id.ToString(),
            qihooUserId = StateProcess.platformid,
            appOrderId = orderId
        };
        var info = LitJson.JsonMapper.ToJson(payInfo);
        Debug.Log(info);
        imp.CallStatic("Buy",
            info
        );
    }


    /// <summary>
    /// Serialization shape only: each field name becomes a JSON key in the string passed to Buy.
    /// </summary>
    class PayInfo
    {
        public string productName;
        public string productId;
        public int fen;
        public string notifyUri;
        public string appUserName;
        public string appUserId;
        public string qihooUserId;
        public string accessToken;
        public string appOrderId;
    }
}
