/*
 * Buy logs the order and passes the integer cost, product name, order id, product id text and
 * description to the static buy method of an Android Java helper.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class MzwStoreHelper : StoreHelper {
	public MzwStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("MzwStoreHelper.Init", LogLevel.DEBUG);
	}

	public override void Buy(OrderInfo orderInfo) {
		this.m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		string itemName = orderInfo.productInfo.name;
		// The cost is sent unscaled, so a cost of 6 stays 6.
		int itemPrice = orderInfo.productInfo.cost;
		string orderId = orderInfo.orderId;
		string itemID = orderInfo.productInfo.id.ToString();
		string itemDesc = orderInfo.productInfo.description;

		Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
		Logger.Out("pid: " + itemID, LogLevel.DEBUG);
		Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
		Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
		Logger.Out("itemDesc:" + itemDesc, LogLevel.DEBUG);

		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.MzwHelper");
		javaClass.CallStatic("buy", itemPrice, itemName, orderId, itemID, itemDesc);
	}
}
