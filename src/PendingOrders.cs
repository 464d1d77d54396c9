/*
 * Keeps the unfinished orders as one JSON string in the current user's settings under
 * PendingOrderHeader. Each public method reads and parses the whole list, and the ones that change
 * it write it all back, so no in-memory copy needs syncing. Orders are matched by orderId.
 * UpdateOrder drops orders that are at least ten days old, and saved JSON that cannot be read is
 * logged and treated as an empty list.
 */
using System;
using LitJson;
using System.Collections.Generic;
using UnityEngine;

public class PendingOrders
{

    private static string PendingOrderHeader = "PendingOrderHeader";
    /// <summary>
    /// Age in days at or past which UpdateOrder removes an order.
    /// </summary>
    private static int OrderKeepDays = 10;
	public PendingOrders() {
    }

    /// <summary>
    /// Returns an empty list when nothing is saved or the JSON fails to parse; the stored text
    /// stays as it is until a changing method saves over it.
    /// </summary>
    private static List<OrderInfo> getPendingOrders(){
        List<OrderInfo> orders = null;
        string ordersJson = UserSetting.getCurUserSetting().getAttr(PendingOrderHeader, string.Empty);
        if(string.IsNullOrEmpty(ordersJson))
        {
            orders = new List<OrderInfo>();
        }
        else
        {
            try
            {
                orders = JsonMapper.ToObject<List<OrderInfo>>(ordersJson);
            }
            catch(Exception e)
            {
                Debug.LogError("getPendingOrders: " + ordersJson);
                orders = new List<OrderInfo>();
            }
        }
        return orders;
    }

    public static void AddOrder(OrderInfo info){
        List<OrderInfo> orders = getPendingOrders();
        bool found = false;
        foreach(OrderInfo o in orders)
        {
            // CompareTo returns 0 only for equal ids, so an order already in the list is kept and
            // the new one is not added.
            if(o.orderId.CompareTo(info.orderId) == 0)
            {
                found = true;
                break;
            }
        }
        if(!found)
        {
            orders.Add(info);
        }
        // The list is written back even when nothing was added.
        string ordersJson = LitJson.JsonMapper.ToJson(orders);
        UserSetting.getCurUserSetting().setAttr(PendingOrderHeader, ordersJson, string.Empty);
    }

    public static void RemoveOrder(OrderInfo info)
    {
        List<OrderInfo> orders = getPendingOrders();
        OrderInfo removedInfo = null;
        foreach(OrderInfo o in orders)
        {
            if(o.orderId.CompareTo(info.orderId) == 0)
            {
                removedInfo = o;
                break;
            }
        }
        // An unknown id leaves the list unchanged, but it is still saved.
        if(removedInfo != null)
        {
            orders.Remove(removedInfo);
        }
        string ordersJson = LitJson.JsonMapper.ToJson(orders);
        UserSetting.getCurUserSetting().setAttr(PendingOrderHeader, ordersJson, string.Empty);
    }

    public static void RemoveOrderAll()
    {
        List<OrderInfo> orders = getPendingOrders();
        orders.Clear();
        string ordersJson = LitJson.JsonMapper.ToJson(orders);
        UserSetting.getCurUserSetting().setAttr(PendingOrderHeader, ordersJson, string.Empty);
    }

    public static void UpdateOrder()
    {
        Logger.Out("PendingOrders.UpdateOrder", LogLevel.DEBUG);
        List<OrderInfo> orders = getPendingOrders();
        List<OrderInfo> expiredOrders = new List<OrderInfo>();
        foreach(OrderInfo o in orders)
        {
            int orderTime = 0;
            try
            {
                // orderTime is parsed as Unix time in an int; text that cannot be parsed leaves it
                // at 0, and that value is what gets converted below.
                orderTime = int.Parse(o.orderTime);
            }
            catch(Exception e)
            {
                Logger.Out(e.ToString(), LogLevel.DEBUG);
            }
            TimeSpan res = (DateTime.UtcNow - MyTime.ConvertUnixTimeToDateTime(orderTime));
            Logger.Out("time span : "+res.TotalDays, LogLevel.DEBUG);
            // For example, an order placed 10.0 days ago has TotalDays of 10.0 and is removed,
            // while one at 9.9 days stays.
            if(res.TotalDays >= PendingOrders.OrderKeepDays)
            {
                expiredOrders.Add(o);
            }
        }
        // Expired orders are collected first and removed afterwards, because removing from a list
        // while foreach walks it throws.
        foreach(OrderInfo o in expiredOrders)
        {
            orders.Remove(o);
        }
        string ordersJson = LitJson.JsonMapper.ToJson(orders);
        UserSetting.getCurUserSetting().setAttr(PendingOrderHeader, ordersJson, string.Empty);
    }

    /// <summary>
    /// Returns the first order with a matching id, or null when none matches.
    /// </summary>
    public static OrderInfo FindOrder(string orderId)
    {
        OrderInfo oInfo = null;
        List<OrderInfo> orders = PendingOrders.getPendingOrders();
        foreach(OrderInfo o in orders)
        {
            if(o.orderId.CompareTo(orderId) == 0)
            {
                oInfo = o;
                break;
            }
        }
        return oInfo;
    }

    public static bool HasOrderByProductId(int productId)
    {
        List<OrderInfo> orders = PendingOrders.getPendingOrders();
        foreach(OrderInfo o in orders)
        {
                 // Orders with a null productInfo are skipped instead of failing the check.
                 if(o.productInfo != null && o.productInfo.id == productId)
                        return true;
        }
        return false;
    }

}
