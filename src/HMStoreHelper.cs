/*
 * Hands a purchase to an Android Java helper: Buy stores the order in the inherited m_orderInfo
 * field, then passes the product name, the float price and the order id to the static hmPay
 * method.
 */
using LitJson;
using System;
using Card2pb;

public class HMStoreHelper : StoreHelper {
	public HMStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("HMStoreHelper.Init", LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo) {
		Logger.Out("HMStoreHelper.Buy", LogLevel.DEBUG);
		this.m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		float itemPrice = orderInfo.productInfo.cost;
		double itemPriceDouble = System.Convert.ToDouble(orderInfo.productInfo.cost);
		string itemId = orderInfo.orderId;

		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.HaiMaHelper");
		// The price is passed as a float, so a cost of 6 reaches hmPay as 6.0.
		javaClass.CallStatic("hmPay",itemName, itemPrice, itemId);
	}
}
