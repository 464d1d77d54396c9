/*
 * Buy collects order, product, player and area details and passes twelve arguments to the static
 * MYPay method of an Android Java helper. The price is scaled to hundredths, and the role and area
 * fields start as "0" and are overwritten only when user info or an area is present.
 */
using LitJson;
using System;
using Card2pb;
using UnityEngine;

public class MiYuStoreHelper : StoreHelper {
    public MiYuStoreHelper() : base() {

    }
    public override void Init() {
        Logger.Out("MiYuStoreHelper.Init", LogLevel.DEBUG);
    }

    public override void Buy(OrderInfo orderInfo) {
        Logger.Out("StoreHelper.Buy", LogLevel.DEBUG);
        this.m_orderInfo = orderInfo;
        string itemName = orderInfo.productInfo.name;
        // The cost is multiplied by 100 before sending, so a cost of 6 becomes 600.
        int itemPrice = orderInfo.productInfo.cost*100;
        int pid = orderInfo.productInfo.id;//给支付那边传的是物品id
        double Tprice = System.Convert.ToDouble(orderInfo.productInfo.cost);
        // Only an empty description is replaced by "0"; a null one is not equal to string.Empty
        // and is passed on as null.
        string itemDesc = orderInfo.productInfo.description == string.Empty ? "0" : orderInfo.productInfo.description;
        string orderId = orderInfo.orderId;
        string server = GameRuntimeData.GetArea().name();
        string level = "0";
        string roleId = "0";
        string vip = "0";
        string area_id = "0";
        string roleName = "0";
        string areaName = "0";
        // The role fields keep their "0" defaults unless user info is loaded.
        if (GameRuntimeData.userinfo != null)
        {
			level = GameRuntimeData.userinfo.level.ToString();
			roleId = GameRuntimeData.userinfo.id.ToString();
			roleName = GameRuntimeData.userinfo.nickname;
			vip = GameRuntimeData.userinfo.vip.ToString();
        }
        // The area id and name keep their "0" defaults unless a current area is set.
        if(GameRuntimeData.GetArea() != null)
        {
			area_id = GameRuntimeData.GetArea().area_id.ToString();
            areaName = GameRuntimeData.GetArea().name();
        }
        Logger.Out("orderId:" + orderId, LogLevel.DEBUG);
        Logger.Out("itemName:" + itemName, LogLevel.DEBUG);
        Logger.Out("itemPrice:" + itemPrice, LogLevel.DEBUG);
        Logger.Out("miyu_uid:" + StateProcess.platformid, LogLevel.DEBUG);
        Logger.Out("id:" + GameRuntimeData.userinfo.id, LogLevel.DEBUG);
        UnityEngine.AndroidJavaClass javaClass = new UnityEngine.AndroidJavaClass("com.lorberen.platform.MiYuHelper");
        // The vip argument is built as text such as "vip3", and the level goes out as the raw int
        // from userinfo rather than the level string prepared above.
        javaClass.CallStatic("MYPay",
                            StateProcess.platformid,//用户 id
                            orderId,//订单号orderid
                            itemPrice,//金额
                            pid.ToString(),//物品id
                            itemDesc,  //物品描述
                            itemName,  //物品名称
                            roleId,  //游戏角色
                            "vip" + GameRuntimeData.userinfo.vip,
                            GameRuntimeData.userinfo.level,  //游戏角色等级
                            roleName,
                            area_id,
                            areaName
                            );
    }
}
