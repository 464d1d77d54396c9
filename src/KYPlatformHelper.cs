/*
 * Login passes a fixed session string straight to the inherited LoginFinish. CheckUpdate and
 * Logout just run the base versions.
 */
using UnityEngine;

public class KYPlatformHelper : PlatformHelper {

	//是否需要绑定
	public override bool NeedBind{
		get{
			return false;
		}
	}
	
	public override void CheckUpdate(){
		base.CheckUpdate();
	}
	
	public override void Login(){
		//直接调登录成功，强制切换帐号功能暂时不支持,强行赋值
		LoginFinish("KY_SESSION_PLACEHOLDER");
	}
	
	public override void Logout(){
		base.Logout();
	}
}
