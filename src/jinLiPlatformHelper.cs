/*
 * Starts login through a Java helper and logs out locally by calling LogoutFinish("") with no Java
 * call. LoginFinish takes a user id and token joined by a vertical bar.
 */
using LitJson;

using UnityEngine;

public class jinLiPlatformHelper : PlatformHelper
{
    private const string TAG = "JinLiPlatformHelper";


    //是否需要绑定
    public override bool NeedBind
    {
        get { return false; }
    }

    public override void Login()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.platform.AmigoHelper");
        platformhelper_class.CallStatic("login");
    }

    public override void Logout()
    {
        this.LogoutFinish("");
    }

    public override void LoginFinish(string param)
    {
        var t = param.Split('|');
        // "42|tok" gives userId "42" and token "tok". Any other number of parts returns silently.
        if (t.Length != 2)
        {
            return;
        }
        var userId = t[0];
        var token = t[1];
        StateStartup.share.LoginFinish(userId, token);
    }
}
