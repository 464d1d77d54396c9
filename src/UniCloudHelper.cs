/*
 * Wraps tracking events as static methods. Each one builds an AndroidJavaClass for the same Java
 * class and calls one static method with its arguments passed through unchanged, returning
 * nothing. No state is kept between calls, and none of them needs an instance of this class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UniCloudHelper : ScriptableObject
{
    /// <summary>
    /// Forwards a sign-in with the uuid, id, server id and level in that order; the Java method
    /// must accept the same argument types.
    /// </summary>
    public static void tracksign(string uuid, string id, string serverid, int level)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_signin", uuid, id, serverid, level);
    }

    public static void tracklevelup(int level)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_levelup", level);
    }

    public static void trackregistration(string uid, string id)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_registration", uid, id);
    }

    public static void trackrolecreate(string uid, string id, string serverid, int level,string nickname)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_rolecreate", uid, id, serverid, level, nickname);
    }

    /// <summary>
    /// money is passed as a double and the item count as an int, so the Java side receives those
    /// primitive types.
    /// </summary>
    public static void trackpayment(string orderid, string productname, double money, int daojunum)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_payment", orderid, productname, money, daojunum);
    }

    public static void trackconsumecoin(string cointype, long coinamount, string itemtype, string item)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_consumecoin", cointype, coinamount, itemtype, item);
    }

    public static void trackobtaincoin(string cointype, long coinamount, string itemtype, string item)
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_obtaincoin", cointype, coinamount, itemtype, item);
    }

   

    /// <summary>
    /// Sends the event with no arguments.
    /// </summary>
    public static void tracklogout()
    {
        AndroidJavaClass unicloudHelper = new AndroidJavaClass("com.lorberen.unicloud.UniCloudHelper");
        unicloudHelper.CallStatic("track_logout");
    }

 }
