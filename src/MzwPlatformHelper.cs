/*
 * Sends login and logout to a Java helper. Logout follows the Java call with LogoutFinish("")
 * right away, while Login makes no further call after the Java one.
 */
using LitJson;
using UnityEngine;

public class MzwPlatformHelper : PlatformHelper
{

    private const string TAG = "MzwPlatformHelper";

    public override void Login()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MzwHelper");
        platformhelper_class.CallStatic("login");
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.MzwHelper");
        platformhelper_class.CallStatic("logout");

        LogoutFinish("");
    }
}
