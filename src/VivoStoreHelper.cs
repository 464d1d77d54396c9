/*
 * Builds a JSON payment request from the order and passes it as a single string to a native Buy
 * method. Buy fills a private PayInfo object, serializes it with LitJson and logs the JSON before
 * the call.
 */
using UnityEngine;

public class VivoStoreHelper : StoreHelper
{

    public override void Init()
    {        
      Logger.Out("VivoStoreHelper.Init", LogLevel.DEBUG);    
    }

    public override void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        string itemName = orderInfo.productInfo.name;
        string itemDesc = orderInfo.productInfo.description;
        // The cost is scaled by 100 before sending, so a cost of 6 goes out as 600.
        int itemPrice = orderInfo.productInfo.cost * 100;
        string orderId = orderInfo.orderId;
        string itemId;
        itemId = orderInfo.productInfo.id.ToString();
        string sign = orderInfo.orderSign;
        // Empty signature and description get fallbacks so the JSON never carries null for them:
        // the signature becomes a fixed text and the description copies the item name.
        if (string.IsNullOrEmpty(sign))
        {
            sign = "no sign";
        }

        if (string.IsNullOrEmpty(itemDesc))
        {
            itemDesc = itemName;
        }

        PayInfo payinfo = new PayInfo();
        payinfo.itemName = itemName;
        payinfo.itemDesc = itemDesc;
        payinfo.itemPrice = itemPrice;
        payinfo.appId = string.Empty; 
        payinfo.orderId = orderId;
        payinfo.ext = orderInfo.extraData;
        payinfo.vivoSign = sign;
        string jsonData = LitJson.JsonMapper.ToJson(payinfo);
        Logger.Out("StoreHelper.Buy jsonData=" + jsonData, LogLevel.DEBUG);
        AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.VivoHelper");
        wg.CallStatic("Buy", jsonData);
    }   


    /// <summary>
    /// Its public field names become the JSON keys.
    /// </summary>
    private class PayInfo
    {  
        public string itemName;
        public string itemDesc;
        public int itemPrice;
        public string vivoSign;
        public string orderId;
        public string appId;
        public string ext;
    }  
}
