using Debug = UnityEngine.Debug;
using LitJson;

#if UNITY_ANDROID
using UnityEngine;
#endif

public class AnZhiPlatformHelper : PlatformHelper
{
	const string TAG = "AnZhiPlatformHelper";
	
	public override bool NeedCenter
	{
		get
		{
			return true;
		}
	}
	
	public override bool NeedBind
	{
		get
		{
			return false;
		}
	}
	
	public override void Login()
	{
        
        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.AnZhiHelper");
        jc.CallStatic("azLogin");
        #endif


        #if UNITY_IOS
        AnZhiHelper.azLogin();
        #endif

	}
	
	public override void Logout()
	{

        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.AnZhiHelper");
        jc.CallStatic("azLogout");
        #endif

        #if UNITY_IPHONE
        AnZhiHelper.azLogout ();
        #endif

		LogoutFinish(string.Empty);
	}
    public override void EnterUserCenter()
    {
        Debug.Log("AnZhiPlatformHelper.EnterUserCenter");
        #if UNITY_ANDROID
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.AnZhiHelper");
        jc.CallStatic("azEnterUserCenter");
        #endif

        #if UNITY_IPHONE
        AnZhiHelper.azEnterUserCenter();
        #endif
    }
    public override void LoginFinish(string session)
    {
		#if UNITY_ANDROID
		JsonData jd = JsonMapper.ToObject (session);
		try {
			string uid = (string)jd ["uid"];
			string sid = (string)jd ["sid"];
			
			StateStartup.share.LoginFinish (uid, sid);
		} catch (JsonException ex) {
			UnityEngine.Debug.LogError(ex.Message);
		}		
		#endif
    }
}
