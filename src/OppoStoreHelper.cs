/*
 * Buy packs the order into a private PayInfo object, serialises it with LitJson and passes the
 * single JSON string to the static Buy method of an Android Java helper.
 */
using LitJson;
using Card2pb;
using UnityEngine;

public class OppoStoreHelper : StoreHelper 
{
	public OppoStoreHelper() : base()
	{
	}

	public override void Init()
	{
		Logger.Out("OppoStoreHelper.Init", LogLevel.DEBUG);
	}

	public override void Buy(OrderInfo orderInfo) 
	{
		this.m_orderInfo = orderInfo;
		string itemName = orderInfo.productInfo.name;
		string itemDesc = orderInfo.productInfo.description;
		// The cost is scaled by 100, so 6 becomes 600.
		int itemPrice = orderInfo.productInfo.cost * 100;
		string orderId = orderInfo.orderId;
		string itemID = orderInfo.productInfo.id.ToString();
		string callbackUrl = orderInfo.callbackURL;

		// An empty or null description falls back to the product name.
		if(string.IsNullOrEmpty(itemDesc))
		{
			itemDesc = itemName;
		}

		PayInfo info = new PayInfo();
		info.itemName = itemName;
		info.itemDesc = itemDesc;
		info.itemPrice = itemPrice;
		info.callbackUrl = callbackUrl;
		info.ext = orderInfo.extraData;
		info.orderId = orderId;

		string jsonData = LitJson.JsonMapper.ToJson(info);

		Logger.Out("StoreHelper.Buy jsonData=" + jsonData, LogLevel.DEBUG);
		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.OppoHelper");
		javaClass.CallStatic("Buy", jsonData);
	}

	/// <summary>
	/// The public field names become the JSON keys, giving text shaped like
	/// {"itemName":...,"itemPrice":600,...,"orderId":...}.
	/// </summary>
	private class PayInfo
	{
		public string itemName;
		public string itemDesc;
		public int itemPrice;
		public string callbackUrl;
		public string ext;
		public string orderId;
	}
}
