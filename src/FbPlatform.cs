/*
 * Bridges Facebook login, logout, access-token lookup, account binding and sharing to a Java
 * helper class through Unity's Android interop. Each public static method forwards to a private
 * one that creates a new AndroidJavaClass and calls the static Java method of the same name. No
 * state is kept on the C# side, and the constructor does nothing.
 */
using UnityEngine;

/// <summary>
/// Facebook 登陆/登出
/// </summary>
public class FbPlatform
{
    public FbPlatform()
    {

    }

    static private void fbLogin()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
        platformhelper_class.CallStatic("fbLogIn");
    }
  
    static private void fbLogOut()
    {

        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
        platformhelper_class.CallStatic("fbLogOut");
    }
    static private string fbGetAccessToken()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
         // CallStatic<string> marshals the Java return value back as a C# string, and
         // getAccessToken hands it to its caller unchanged.
         return  platformhelper_class.CallStatic<string>("fbGetAccessToken");
    }
    static private void fbBind()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
        platformhelper_class.CallStatic("fbBind");
    }
    static private void fbBindSNS()
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
        platformhelper_class.CallStatic("fbBindSNS");
    }
    static private void fbPost(int mode, string contentDescription, string contentUrl, string imageUrl)
    {
        AndroidJavaClass platformhelper_class = new AndroidJavaClass("com.lorberen.helper.FacebookHelper");
        // Arguments are sent by position, so their order must match the parameters of the Java
        // fbPost method.
        platformhelper_class.CallStatic("fbPost",  contentDescription,  contentUrl,  imageUrl);
    }
    static public void login()
    {
        fbLogin();
    }
    static public void logOut()
    {
        fbLogOut();
    }

    static public string getAccessToken()
    {
        string accessToken = string.Empty;

        accessToken = fbGetAccessToken();

        return accessToken;
    }

    static public void bind()
    {
        // Writes a log line through FacebookHelper.PrintLog before the bind call starts.
        FacebookHelper.PrintLog("FbPlatform:bind111", false);
        fbBind();
    }
    static public void bindSNS()
    {
        fbBindSNS();
    }

    /// <summary>
    /// 分享功能.
    /// </summary>
    /// <param name="message">Message.</param>
    static public void post(int mode,string message, string contentUrl, string imageUrl)
    {
        fbPost(mode,message, contentUrl, imageUrl);
    }
}
