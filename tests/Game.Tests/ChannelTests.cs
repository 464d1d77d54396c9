// Test of a channel's sign-in (jobs.md job 13, §15): with config's Platform set to a channel, the
// game's platform helper logs in through the channel SDK (its stand-in answers OnLoginFinish) and
// the server takes the channel's user as an account of its own.
using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;
using static GameHarness;

public class ChannelTests
{
	// documents/config.ini with another Platform, read again; the helpers are made again from it.
	static void SetPlatform(string platform, byte[] saved)
	{
		byte[] key = Encoding.UTF8.GetBytes("CONFIG_SCRAMBLE_KEY_PLACEHOLDER");
		string path = Path.Combine(AppInfo.Get().GetPath("documents"), "config.ini");
		string text = Encoding.UTF8.GetString(Xxtea.XXTEA.Decrypt(saved, key));
		text = System.Text.RegularExpressions.Regex.Replace(text, @"(?m)^Platform=\w+", "Platform=" + platform);
		File.WriteAllBytes(path, Xxtea.XXTEA.Encrypt(Encoding.UTF8.GetBytes(text), key));
		Config.Reload();
		typeof(PlatformFactory).GetField("platformHelper", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Store.storeHelper = null;
	}

	// Job 13: a new channel user logs out of the guest's game and in through xiaomi's SDK, to the main city.
	[Fact]
	public void ChannelLoginReachesTheMainCity()
	{
		EnsureMainMenu();
		string name = AccountName, password = AccountPassword;
		long guest = GameRuntimeData.uid;
		string path = Path.Combine(AppInfo.Get().GetPath("documents"), "config.ini");
		byte[] saved = File.ReadAllBytes(path);
		try
		{
			SetPlatform("xiaomi", saved);
			Click("ui_scene_main_menu(Clone)/texture_player");
			Click("ui_widget_userinfo_base(Clone)/but_logout");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			EnsureMainMenu();
			Account a = World.Accounts.Find(x => x.Uid == GameRuntimeData.uid);
			Assert.NotEqual(guest, GameRuntimeData.uid);
			Assert.StartsWith("xiaomi:", a.Name);
			Assert.Equal(GameRuntimeData.userinfo.id, a.Current.U.id);
		}
		finally
		{
			SetPlatform("None", saved);
			PlatformFactory.getPlatformHelper().Logout();
			WaitState("StateLogin");
			Type("panel_login(Clone)/input_username", name);
			Type("panel_login(Clone)/input_pw", password);
			Click("panel_login(Clone)/button_ok");
			EnsureMainMenu();
		}
	}
}
