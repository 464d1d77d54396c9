/*
 * Buy stores the order and logs its id and time, then passes only those two values to the static
 * buy method of an Android Java helper.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class jinLiStoreHelper : StoreHelper {
	public jinLiStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("JinLiStoreHelper.Init", LogLevel.DEBUG);
	}

	public override void Buy(OrderInfo orderInfo) {
		this.m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		string itemName = orderInfo.productInfo.name;
		string itemPrice = orderInfo.productInfo.cost.ToString();
		string orderId = orderInfo.orderId;
		string itemID = orderInfo.productInfo.id.ToString();
        // The order time is passed on as the stored string, without parsing.
        string orderTime = orderInfo.orderTime;
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("ordertime:" + orderTime, LogLevel.DEBUG);
        AndroidJavaClass jclass = new AndroidJavaClass("com.lorberen.platform.AmigoHelper");
        jclass.CallStatic("buy", orderId, orderTime);
    }
}
