/*
 * Starts a purchase through an Android Java helper by passing the order id, a two-decimal price
 * string, the raw extra data and the product name to its static Buy method.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class HuaWeiStoreHelper : StoreHelper {
	public HuaWeiStoreHelper() : base() {

	}
    public override void Init()
    {
        Logger.Out("HuaWeiStoreHelper.Init", LogLevel.DEBUG);
    }
	public override void Buy(OrderInfo orderInfo) {
		this.m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		string itemName = orderInfo.productInfo.name;
		string itemDesc = orderInfo.productInfo.description;
        // InvariantCulture keeps the decimal point a dot whatever the device locale, so a cost of
        // 6 becomes "6.00" and never "6,00".
        string itemPrice = orderInfo.productInfo.cost.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
		string orderId = orderInfo.orderId;

        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("extraData: " + orderInfo.extraData, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);

		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.HuaWeiHelper");
		// extraData is sent exactly as stored, so a value set through OrderInfo.setExtraData still
		// carries its Base64 prefix here.
		javaClass.CallStatic("Buy", orderId, itemPrice, orderInfo.extraData, itemName); 
	}
}
