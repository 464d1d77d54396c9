using System;
using Debug = UnityEngine.Debug;

#if UNITY_ANDROID
using UnityEngine;
#endif

public class DLPlatformHelper : PlatformHelper
{
	const string TAG = "DLPlatformHelper";
	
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
	
	public override void Init()
	{
		#if UNITY_ANDROID
		Debug.Log ("DL Init");
		#endif
	}

	public override void Login()
	{		
		#if UNITY_ANDROID
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.DownJoyHelper");
		jc.CallStatic("djLogin");
		#endif
	}
	
	public override void Logout()
	{		
		#if UNITY_ANDROID
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.DownJoyHelper");
		jc.CallStatic("djLogout");
		#endif
		
		LogoutFinish(string.Empty);
	}

	public override void SwitchAccount()
	{
	}
	
	public override void LoginFinish(string session)
	{
		Debug.Log ("DL LoginFinish");
		string[] ss = session.Split (','); 
		string uid = ss[0];
		string sid = ss[1];
		StateStartup.share.LoginFinish (uid, sid);
	}

	public override void EnterUserCenter ()
	{
		#if UNITY_ANDROID
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.DownJoyHelper");
		jc.CallStatic("djEnterUserCenter");
		#endif
	}
}
