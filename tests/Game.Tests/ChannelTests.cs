// Tests of the channels: with config's Platform set to a channel, the game's platform helper logs
// in through the channel SDK (its stand-in answers OnLoginFinish) and the server takes the
// channel's user as an account of its own; useuro's rewarded ads pay.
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

	// A new channel user logs out of the guest's game and in through xiaomi's SDK, to the main city.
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

	// Under useuro a player past stage 1103 is offered an ad; its prompt shows the ad's reward, and
	// the ad watched pays it once.
	[Fact]
	public void AWatchedAdPaysItsRewardOnce()
	{
		EnsureMainMenu();
		string path = Path.Combine(AppInfo.Get().GetPath("documents"), "config.ini");
		byte[] saved = File.ReadAllBytes(path);
		try
		{
			SetPlatform("useuro", saved);
			OnServer(p =>
			{
				foreach (int id in new[] { 1101, 1102, 1103 })
					if (!p.D.userStory.ContainsKey(id))
						p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 };
			});
			Sync();
			ToMainMenu();
			int ad = Me.U.question_id;
			long gem = Me.U.gem;
			int reward = Player.RewardDetails(99999991 + ad)[0].object_num;
			Click("ui_scene_main_menu(Clone)/btn_ad");
			Until(() => Label("ui_widget_ad(Clone)/Sprite_bak/ad_reward_1(Clone)/icon/label_number_normal") == reward.ToString(), "the ad's reward shown");
			Click("ui_widget_ad(Clone)/btn_right");
			Until(() => Me.U.question_id == ad + 1, "the ad's reward paid");
			Wait(2f);
			Settle();
			Assert.Equal(ad + 1, Me.U.question_id);
			Assert.Equal(gem + reward, Me.U.gem);
		}
		finally
		{
			SetPlatform("None", saved);
			ToMainMenu();
		}
	}
}
