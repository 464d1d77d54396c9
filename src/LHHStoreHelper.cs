/*
 * Buy stores the order in m_orderInfo, then collects its product name, price, id, description,
 * order time and area id and writes most of them to the debug log.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class LHHStoreHelper : StoreHelper {
	public LHHStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("LHHStoreHelper.Init", LogLevel.DEBUG);
	}
	
	public override void Buy(OrderInfo orderInfo) {
		Logger.Out("LHHStoreHelper.Buy", LogLevel.DEBUG);
		this.m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		string itemPrice = orderInfo.productInfo.cost.ToString();
		string orderId = orderInfo.orderId;
		string itemID = orderInfo.productInfo.id.ToString();
		string itemDesc = orderInfo.productInfo.description;
        // The order time is kept as the stored string and is not parsed.
        string itemTime = orderInfo.orderTime;
        string server = string.Empty;
        // With no current area, server stays empty; otherwise it holds the numeric area_id as
        // text, so area 3 becomes "3".
        AreaInfo areaInfo = GameRuntimeData.GetArea();
        if (areaInfo != null)
        {
            server = areaInfo.area_id.ToString();
        }
        Logger.Out("orderId:" + orderInfo.orderId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        Logger.Out("itemID:" + itemID, LogLevel.DEBUG);
        Logger.Out("itemDesc:" + itemDesc, LogLevel.DEBUG);
        Logger.Out("itemTime:" + itemTime, LogLevel.DEBUG);
    }
}
