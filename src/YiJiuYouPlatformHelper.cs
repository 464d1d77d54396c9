/*
 * Connects login, account switching and role-tracking events to a Java helper class. Logout does
 * not log out here: it collects the current user's level, id, nickname, vip and gem, and sends
 * them as an exit-game event through trackexitgame. The static track methods map their arguments
 * onto fixed-position Java calls and fill the unused slots with empty strings.
 */
using UnityEngine;

public class YiJiuYouPlatformHelper : PlatformHelper
{
	  private const string TAG = "YiJiuYouPlatformHelper";
	
    public override bool NeedBind
	{
		get { return false; }
	}

    public override void Login()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        jc.CallStatic("yjyLogin");
    }
	
	public override void Logout()
	{
        // The empty defaults let the exit event go out even when no user info is loaded.
        string level = string.Empty;
        string userId = string.Empty;
        string nickname = string.Empty;
        string vip = string.Empty;
        string gem = string.Empty;

        if (GameRuntimeData.userinfo != null)
        {
            level = GameRuntimeData.userinfo.level.ToString();
            userId = GameRuntimeData.userinfo.id.ToString();
            nickname = GameRuntimeData.userinfo.nickname;
            vip = GameRuntimeData.userinfo.vip.ToString();
            gem = GameRuntimeData.userinfo.gem.ToString();
        }

        string platformId = StateProcess.platformid;
        // Arguments follow trackexitgame's order: platform id in the uid slot, the user id as
        // roleId, an empty party name, and vip with a prefix, so vip 3 becomes "vip3".
        trackexitgame(platformId, userId, nickname, level, string.Empty, "vip"+vip, gem);
	}

    public override void SwitchAccount()
    {
        Debug.Log("YiJiuYouHelper SwitchAccount");
        AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        jc.CallStatic("yjyChangeAccount");
    }


    public override void LoginFinish(string uid)
    {
        // The reply is only a uid, so the second login value is empty.
        StateStartup.share.LoginFinish(uid, string.Empty);
    }

    public override void LogoutFinish(string data)
	{
        Debug.Log("YiJiuYouHelper LogoutFinish");
        // Logs, then runs the full base teardown, including the return to startup.
        base.LogoutFinish(data);
	}

	public static void trackrolecreate(string uid, string id, string roleName, long roleCTime)
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        // The Java method takes seven arguments in this order: uid, two empty strings, id,
        // roleName, an empty string, then roleCTime.
        jc.CallStatic("yjyCreateRole", uid, string.Empty, string.Empty, id, roleName, string.Empty, roleCTime);
	}

    public static void trackentergame(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney)
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        // Empty strings fill the two slots after uid and the one before vip.
        jc.CallStatic("yjyEnterGame", uid, string.Empty, string.Empty, roleId, roleName, level, partyName, string.Empty, vip, 
            gamemoney);
	}

    public static void tracklevelchange(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney, long rolechangeTime)
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        // -1 fills a fixed slot between gamemoney and rolechangeTime.
        jc.CallStatic("yjyLevelChange", uid, string.Empty, string.Empty, roleId, roleName, level, partyName, 
            string.Empty, vip, gamemoney, -1, rolechangeTime);
	}

    public static void trackexitgame(string uid, string roleId, string roleName, string level, string partyName, string vip, string gamemoney)
	{
	    AndroidJavaClass jc = new AndroidJavaClass("com.lorberen.platform.YiJiuYouHelper");
        jc.CallStatic("yjyExitGame", uid, string.Empty, string.Empty, roleId, roleName, level, partyName,
            string.Empty, vip, gamemoney);
	}
}
