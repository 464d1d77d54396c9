/*
 * Buy passes the order to the static mzPay method of an Android Java helper, sending the product
 * id, order id, price text, signature, parsed order time and product name.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class MeiZuStoreHelper : StoreHelper {
	public MeiZuStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("MeiZuStoreHelper.Init", LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo) {
		this.m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		string itemName = orderInfo.productInfo.name;
		string itemPrice = orderInfo.productInfo.cost.ToString();
		string orderId = orderInfo.orderId;

		string itemID = orderInfo.productInfo.id.ToString();
		// long.Parse throws when orderTime is empty or not a whole number, so the helper is not
		// called in that case.
		long time_stamp = long.Parse(orderInfo.orderTime);
		string mySign = orderInfo.orderSign;
		// An empty or null sign is replaced with the literal "no sign", so the Java side always
		// receives text.
		if(string.IsNullOrEmpty(mySign))
		{
			mySign = "no sign";
		}
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + itemID, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        
		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.MeiZuHelper");
        javaClass.CallStatic("mzPay", itemID, orderId, itemPrice, mySign, time_stamp, itemName);
	}
}
