/*
 * Maps Login and Logout onto static calls of a Java helper class, creating a new AndroidJavaClass
 * for each call. Neither method calls LoginFinish, LogoutFinish or the base logout.
 */
using LitJson;
using UnityEngine;

public class LenovoPlatformHelper : PlatformHelper
{

    private const string TAG = "LenovoPlatformHelper";


    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.lenovo.LenovoHelper");
        platformhelper_class.CallStatic("login");
    }

    public override void Logout()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.lenovo.LenovoHelper");
        platformhelper_class.CallStatic("logout");
    }
}
