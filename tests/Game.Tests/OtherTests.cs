// Tests of the other features: settings and language and the star fortune (pray), through the
// screens the player opens from the main city.
using System;
using UnityEngine;
using Xunit;
using static GameHarness;

public class OtherTests
{
	const string Settings = "ui_widget_system(Clone)";
	const string Pray = "ui_scene_pray(Clone)/panel_pray";
	const int StargazerMission = 108;

	static void OpenSettings()
	{
		EnsureMainMenu();
		Click("texture_player");
		Click("ui_widget_userinfo_base(Clone)/but_system");
		WaitFor(Settings);
	}

	static void CloseSettings()
	{
		Click(Settings + "/but_close");
		Click("ui_widget_userinfo_base(Clone)/btn_close");
	}

	static UIToggle Toggle(string name)
	{
		return WaitFor(Settings + "/" + name).GetComponent<UIToggle>();
	}

	[Fact]
	public void MusicSwitchedOffStaysOffAndSilencesTheMusic()
	{
		OpenSettings();
		Assert.True(Toggle("toggle_music").value);
		Click(Settings + "/toggle_music");
		Assert.Equal(0, SystemSettings.Music_Volume);
		Assert.Equal(0f, MusicPlayer2D.share.GetComponent<AudioSource>().volume);
		CloseSettings();

		// kept: the screen opens again with music off; switching it on brings the music back
		OpenSettings();
		Assert.False(Toggle("toggle_music").value);
		Click(Settings + "/toggle_music");
		Assert.Equal(1, SystemSettings.Music_Volume);
		Assert.True(MusicPlayer2D.share.GetComponent<AudioSource>().volume > 0f);
		CloseSettings();
	}

	// The push toggle switches the stamina alarm; the two other push alarms it writes keep what
	// is stored.
	[Fact]
	public void ThePushToggleKeepsTheOtherAlarms()
	{
		PlayerPrefs.SetInt(Alarmer.FreeTili1, 0);
		PlayerPrefs.SetInt(Alarmer.Shop1, 1);
		try
		{
			OpenSettings();
			bool push = Toggle("toggle_push").value;
			Click(Settings + "/toggle_push");
			Assert.Equal(push ? 0 : 1, PlayerPrefs.GetInt(Alarmer.Tili, 1));
			Assert.Equal(0, PlayerPrefs.GetInt(Alarmer.FreeTili1, 1));
			Assert.Equal(1, PlayerPrefs.GetInt(Alarmer.Shop1, 1));
			Click(Settings + "/toggle_push");
			CloseSettings();
		}
		finally
		{
			PlayerPrefs.SetInt(Alarmer.FreeTili1, 1);
		}
	}

	[Fact]
	public void ChoosingALanguageLoadsTheGameAnewInIt()
	{
		OpenSettings();
		Click(Settings + "/btn_change_language");
		Assert.NotNull(Find(Settings + "/panel_language/btn_english/checkmark"));
		Assert.Null(Find(Settings + "/panel_language/btn_chinese/checkmark"));

		// the game logs out and enters again through the login screen, its account filled in
		Click(Settings + "/panel_language/btn_english");
		Until(() => Find("panel_login(Clone)/input_username") != null
			&& Find("panel_login(Clone)/input_username").GetComponent<UIInput>().value == AccountName, "the login screen with the account");
		Assert.Equal("en", PlayerPrefs.GetString("Language"));
		Assert.Equal("en", BattleStatus.curLanguage);
		Wait(1);
		Click("panel_login(Clone)/button_ok");
		Click("panel_entergame(Clone)/button_enter");
		WaitState("StateMainStage");
		Assert.Equal(Me.U.nickname, Label("ui_scene_main_menu(Clone)/label_username"));
	}

	// A new player (signed up on this device) is led in the first session by an arrow to the
	// summons, to one summon and back (the first-summon tutorial, guide group 11, guide.json); the
	// group then counts as done, locally and in the guide data every request carries to the server.
	// Then back to the device's account.
	[Fact]
	public void ANewPlayersGuideLeadsToASummonAndBackInTheFirstSession()
	{
		EnsureMainMenu();
		string name = AccountName, password = AccountPassword;
		StartupTests.LogOut();
		try
		{
			Click("panel_login(Clone)/button_singup");
			Type("panel_singup(Clone)/input_username", "guide" + Port);
			Type("panel_singup(Clone)/input_pw1", "secret12");
			Type("panel_singup(Clone)/input_pw2", "secret12");
			Click("panel_singup(Clone)/button_singup");
			WaitState("StateEnterGame");
			Click("panel_entergame(Clone)/button_enter");
			EnsureMainMenu();
			Assert.Equal("guide" + Port, AccountName);
			Until(() => GuideManager.Share.IsCurrentGuide(GuideType.Guide_2ndChuangGuan_GoDrawCard), "the guide to the summons");
			GameObject link = WaitFor("guide_linkobject");
			Assert.NotNull(Find("guide_linkobject/Arrow(Clone)"));
			Assert.Equal(Find("ui_scene_main_menu(Clone)/btn_drawcard").transform.position.x, link.transform.position.x);

			Click("ui_scene_main_menu(Clone)/btn_drawcard");
			WaitState("StateDrawCard");
			Until(() => GuideManager.Share.IsCurrentGuide(GuideType.Guide_2ndChuangGuan_DrawCard), "the guide to a summon");
			Click(WaitFor("ui_widget_calling_tab_hero_2d(Clone)/btn_usestoneonce"));
			WaitState("StateGetCard");
			BackToTheSummonScreen();
			Until(() => GuideManager.Share.IsCurrentGuide(GuideType.Guide_2ndChuangGuan_Back), "the guide back");
			Assert.NotNull(Find("guide_linkobject/Arrow(Clone)"));

			Click("ui_scene_calling(Clone)/btn_back");
			WaitState("StateMainStage");
			Assert.True(GuideManager.Share.IsGroupFinish(GuideType.Guide_2ndChuangGuan_GoDrawCard));
			Assert.Null(Find("guide_linkobject/Arrow(Clone)"));
			Sync();
			string saved = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Me.U.guide));
			Assert.Contains("{\"ID\":11,\"Num\":1,\"Finish\":true}", saved);
			// read back as a relogin does
			GuideManager.Share.Reset();
			Assert.True(GuideManager.Share.IsGroupFinish(GuideType.Guide_2ndChuangGuan_GoDrawCard));
		}
		finally
		{
			// back to the device's account, whom the other tests play
			StartupTests.LogOut();
			StartupTests.LogIn(name, password);
			WaitState("StateEnterGame");
			EnsureMainMenu();
		}
	}

	// The way to the star fortune: the day's Stargazer mission, its "go" button (the mission is set
	// back to not done, so its button goes there rather than claiming the reward). The fortune is
	// first set as the test needs it; a sign is chosen if there is none yet.
	static void OpenPray(Action<Player> fortune)
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.D.userActivity[StargazerMission].currentTime = 0;
			fortune(p);
		});
		Sync();
		Click("btn_daymission");
		GameObject row = null;
		Until(() => (row = MissionRow("Stargazer")) != null, "the Stargazer mission");
		row.transform.Find("Btn_Goto_Daily").gameObject.SendMessage("OnClick");
		WaitState("StatePray");
		if (Me.U.star_id == 0)
		{
			Click("ui_scene_pray(Clone)/panel_star/star_3");
			Click("ui_scene_pray(Clone)/panel_star/but_close_star");
			Until(() => Me.U.star_id == 3 && Find(Pray) != null, "the chosen sign");
		}
	}

	static GameObject MissionRow(string title)
	{
		GameObject grid = Find("ui_widget_DayMission(Clone)/grid_daily");
		if (grid == null)
			return null;
		foreach (Transform row in grid.transform)
		{
			Transform label = row.Find("Label_Title");
			if (row.gameObject.activeInHierarchy && label != null && label.GetComponent<UILabel>().text.StartsWith(title))
				return row.gameObject;
		}
		return null;
	}

	static void ClosePray()
	{
		Click(Pray + "/btn_shutdown");
		ToMainMenu();
	}

	[Fact]
	public void APrayerDrawsAFortuneWhoseRewardIsTakenOnce()
	{
		OpenPray(p => { p.U.fortune_info = null; p.U.starfortune_left_time = 0; });
		long gold = Me.U.money;

		Click(Pray + "/panel_start/btn_startpray");
		WaitFor(Pray + "/panel_player/btn_get", 60);
		Card2pb.FortuneInfo f = Me.U.fortune_info;
		Assert.Equal(1, f.fortune_times);
		Assert.Equal(f.fortune_level >= 2, Find(Pray + "/panel_player/s_2") != null);
		Assert.Null(Find(Pray + "/panel_player/s_" + (f.fortune_level + 1)));
		Assert.Equal("x" + (2000 * f.fortune_level), Label(Pray + "/panel_player/reward_1/label_tip"));

		Click(Pray + "/panel_player/btn_get");
		Until(() => Me.U.money == gold + 2000 * f.fortune_level, "the reward on the server");
		WaitFor("ui_rewardshow(Clone)");
		CloseRewardBoxes();

		// taken: a second claim gives nothing
		Click(Pray + "/panel_player/btn_get");
		Wait(1);
		Assert.Null(Find("ui_rewardshow(Clone)"));
		Assert.Equal(gold + 2000 * f.fortune_level, Me.U.money);
		ClosePray();
	}

	[Fact]
	public void NoPrayerIsSentDuringTheCoolDownOrOnceTheDaysPrayersAreUsed()
	{
		// a taken fortune and an hour of cool-down: the countdown shows, and praying only tells to wait
		OpenPray(p =>
		{
			p.U.fortune_info = new Card2pb.FortuneInfo { fortune_star_id = 5, fortune_level = 1, is_receive = 1, nickname = "Orla", user_id = p.U.id };
			p.U.starfortune_left_time = 3600;
		});
		Until(() => (Label(Pray + "/label_count_down") ?? string.Empty).Contains("00:5"), "the countdown");
		Click(Pray + "/panel_player/btn_pray");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Assert.Equal(0, Me.U.fortune_info.fortune_times);

		// the day's prayers used (the VIP level's star_fortune): the limit box, and still no prayer
		int limit = GameInfoDatabase.VIPInfo[GameRuntimeData.userinfo.vip].star_fortune;
		OnServer(p => { p.U.starfortune_left_time = 0; p.U.fortune_info.fortune_times = limit; });
		Sync();
		Click(Pray + "/panel_player/btn_pray");
		WaitFor("ui_widget_warning_box(Clone)/btn_ok");
		// a one-button box whose caller names no caption reads OK
		Assert.Equal("OK", Label("ui_widget_warning_box(Clone)/label_ok"));
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Assert.Equal(limit, Me.U.fortune_info.fortune_times);
		Assert.Equal(5, Me.U.fortune_info.fortune_star_id);
		ClosePray();
	}
}
