/*
 * Buy forwards a purchase to the static pay method of an Android Java helper, and Query asks the
 * game server to verify a finished payment. Query sends the decoded extra data as the verification
 * string, and the inherited OnQueryResponse receives the server's VerifyPayResponse.
 */
using LitJson;
using Card2pb;

public class LenovoStoreHelper : StoreHelper {
	public LenovoStoreHelper() : base() {

	}
	public override void Init() {
		Logger.Out("LenovoStoreHelper.Init", LogLevel.DEBUG);
	}

	public override void Buy(OrderInfo orderInfo) {
		this.m_orderInfo = orderInfo;
		Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
		string itemName = orderInfo.productInfo.name;
		string itemDesc = orderInfo.productInfo.description;
		int itemPrice = orderInfo.productInfo.cost;
		string orderId = orderInfo.orderId;
        // The value sent to the helper as pid is the product's priority field, not its id.
        string pid = orderInfo.productInfo.priority.ToString();
		string callbackUrl = string.Empty;

		Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
		Logger.Out("pid: " + pid, LogLevel.DEBUG);
		Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
		Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
		Logger.Out("callbackUrl:" + callbackUrl, LogLevel.DEBUG);

		UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.lenovo.LenovoHelper");
        // The price goes out as the unscaled int cost, so a cost of 6 stays 6.
        javaClass.CallStatic("pay", pid, itemPrice, orderId);
	}

	public override void Query(OrderInfo orderInfo) 
	{
		this.m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Query | Product id : " + orderInfo.productInfo.id + " Game order id : " + orderInfo.orderId + " Platform order id : " + orderInfo.getExtraData(), LogLevel.DEBUG);
		VerifyPayRequest req = new VerifyPayRequest();
		req.order = orderInfo.orderId;
		req.platform = orderInfo.productInfo.platform;
		// getExtraData removes a Base64 prefix and decodes the rest, so the server receives the
		// original text.
		req.verify_string = orderInfo.getExtraData();
		
		// The request shows a waiting indicator and uses a timeOut of 100.
		WWWRequest mRequest = WWWRequestHelper.SendRequest2<VerifyPayRequest, VerifyPayResponse>(WWWURL.PayVerify, req, OnQueryResponse, showWaiting:true, timeOut:100.0f);
	}
}
