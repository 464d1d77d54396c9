/*
 * Sends a purchase to a native Buy method together with player details read from the runtime user
 * info, the current area and GameUserInfo.userSociaty.
 */
using UnityEngine;

public class XMStoreHelper : StoreHelper
{
    public override void Init()
    {
        Logger.Out("XMStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo)
    {
        m_orderInfo = orderInfo;
        Logger.Out("StoreHelper.Buy ", LogLevel.DEBUG);
        string itemName = orderInfo.productInfo.name;
        int itemPrice = orderInfo.productInfo.cost;
        string orderId = orderInfo.orderId;
        string pid;
        pid = orderInfo.productInfo.id.ToString();
        string vipLevel;
        // vipLevel carries userinfo.gem while viplevel carries userinfo.vip, and the native call
        // receives them in that order.
        vipLevel = GameRuntimeData.userinfo.gem.ToString();
        string viplevel;
        viplevel = GameRuntimeData.userinfo.vip.ToString();
        string level;
        level = GameRuntimeData.userinfo.level.ToString();
        string userid;
        userid = GameRuntimeData.userinfo.id.ToString();
        string username = GameRuntimeData.userinfo.nickname;
        // These lookups need the area and userSociaty to be non-null, or Buy throws before any
        // native call.
        string serverid = GameRuntimeData.GetArea().name;
        string rolename = GameRuntimeData.GameUserInfo.userSociaty.name;
        // Above debug level 5 the price becomes 1, and the logs below show the adjusted price.
        if (Config.Get().DebugLevel > 5)
        {
            itemPrice = 1;
        }
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("pid: " + pid, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        {
            AndroidJavaClass wg = new AndroidJavaClass("com.lorberen.platform.XiaomiHelper");
            wg.CallStatic("Buy", itemPrice, orderId, itemName, vipLevel, viplevel, level, rolename, username, userid, serverid);
        }
    }
}
