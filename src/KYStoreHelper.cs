/*
 * Buy gathers the order id, product name, price text and current area name, then writes them to
 * the debug log; it leaves m_orderInfo untouched.
 */
using LitJson;
using Card2pb;
using UnityEngine;



public class KYStoreHelper : StoreHelper {
	public KYStoreHelper() : base() {

	}

    public override void Init() {
        Logger.Out("KYStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo) {
        Logger.Out("KYStoreHelper.Buy", LogLevel.DEBUG);
        string orderId = orderInfo.orderId;
        string itemName = orderInfo.productInfo.name;
        string itemPrice = orderInfo.productInfo.cost.ToString();
        string server = string.Empty;
        string userserver = string.Empty;
        // GetArea may return null, and then server and userserver stay empty strings instead of
        // failing.
        AreaInfo areaInfo = GameRuntimeData.GetArea();
        if (areaInfo != null)
        {
           
            server = areaInfo.name();
            userserver = areaInfo.name();
            


        }
        
        // Above debug level 5 the price text is replaced by the fixed "0.20", whatever the product
        // cost.
        if(Config.Get().DebugLevel > 5)
		{
            itemPrice = "0.20";
		}
       
        Logger.Out("orderId: " + orderInfo.orderId, LogLevel.DEBUG);
        Logger.Out("itemName: " + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice: " + itemPrice, LogLevel.DEBUG);
        Logger.Out("server: " + server, LogLevel.DEBUG);
        Logger.Out("userserver:" + userserver, LogLevel.DEBUG);
    }
}
