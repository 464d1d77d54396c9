// Tests of the start-up chain and the accounts, through the game's own screens and the server
// stand-in, and of the rules they rest on (config copy, error words, sign-up checks).
using System;
using System.Data.Ini;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;
using static GameHarness;

public class StartupTests
{
	const string Login = "panel_login(Clone)/";
	const string Box = "ui_widget_warning_box(Clone)/";
	const string Box2 = "ui_widget_warning_box2(Clone)/";

	// The player's way to the title: the portrait, log out, OK.
	internal static void LogOut()
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/texture_player");
		Click("ui_widget_userinfo_base(Clone)/but_logout");
		Click(Box2 + "btn_right");
		WaitState("StateLogin");
	}

	internal static void LogIn(string name, string password)
	{
		Type(Login + "input_username", name);
		Type(Login + "input_pw", password);
		Click(Login + "button_ok");
	}

	static string Documents(string file)
	{
		return Path.Combine(AppInfo.Get().GetPath("documents"), file);
	}

	// The first scene as the host builds it; its frames leave the splash screen.
	[Fact]
	public void FirstSceneRunsPastTheSplash()
	{
		Start();
		Until(() => StatesSeen.Count > 1, "a state after the first");
		Assert.Equal("StateSplashScreen", StatesSeen[0]);
		Assert.StartsWith("StateStartup", StatesSeen[1]);
		Assert.NotNull(StateManager.share.ngui_2d_root);
	}

	// The shipped config.ini replaces the saved copy only when its [Version] ID is higher.
	[Fact]
	public void ConfigCopiesTheShippedFileOnlyOverAnOlderOne()
	{
		Start();
		byte[] key = Encoding.UTF8.GetBytes("CONFIG_SCRAMBLE_KEY_PLACEHOLDER");
		byte[] shipped = File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "config.ini"));
		string text = Encoding.UTF8.GetString(Xxtea.XXTEA.Decrypt(shipped, key));
		string shippedUrl = new Ini(Path.Combine(Application.streamingAssetsPath, "config.ini"), true).GetString("Config", "ServerUrl", null);
		int shippedId = new Ini(Path.Combine(Application.streamingAssetsPath, "config.ini"), true).GetInt("Version", "ID", 0);
		string path = Documents("config.ini");
		byte[] ours = File.ReadAllBytes(path);
		Func<int, string> saved = id => System.Text.RegularExpressions.Regex.Replace(text, @"(?m)^ID=\d+", "ID=" + id)
			.Replace("ServerUrl=" + shippedUrl, "ServerUrl=http://edited/");
		try
		{
			File.WriteAllBytes(path, Xxtea.XXTEA.Encrypt(Encoding.UTF8.GetBytes(saved(shippedId - 1)), key));
			Config.Reload();
			Assert.Equal(shippedUrl, Config.Get().ServerUrl);
			Assert.Equal(shipped, File.ReadAllBytes(path));

			File.WriteAllBytes(path, Xxtea.XXTEA.Encrypt(Encoding.UTF8.GetBytes(saved(shippedId)), key));
			Config.Reload();
			Assert.Equal("http://edited/", Config.Get().ServerUrl);
		}
		finally
		{
			File.WriteAllBytes(path, ours);
			Config.Reload();
		}
		Assert.Equal("http://127.0.0.1:" + Port + "/", Config.Get().ServerUrl);
	}

	// The data package lands in data/ (the dialogue scripts the prologue played), the game-info
	// tables in documents/, read by the client (not the server's own objects).
	[Fact]
	public void DataPackageAndTablesAreDownloaded()
	{
		EnsureMainMenu();
		Assert.Equal(Tables.PackageVersion, FileManager.Get().GetVersion());
		string script = FileManager.Get().GetDataPath("Lua/en/prologue.lua");
		Assert.Equal(File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "Lua", "en", "prologue.lua")), File.ReadAllBytes(script));
		foreach (string type in new[] { "base", "story", "reward", "config", "sign", "equip" })
			Assert.True(File.Exists(Documents("gameinfo." + type + ".bin")), type);
		Assert.NotSame(Tables.Base, GameInfoDatabase.info);
		Assert.Equal(Tables.Base.card.Select(c => c.id), GameInfoDatabase.info.card.Select(c => c.id));
	}

	// Logging out from the profile resets the player's data and brings the title with the version
	// label, then the login screen (the base platform's own); a login on a new day.
	[Fact]
	public void LogoutReturnsToTheTitle()
	{
		EnsureMainMenu();
		// nothing of the main city (top bar, profile) goes on running on the data just reset
		NoException(LogOut);
		Assert.Null(GameRuntimeData.GameUserInfo);
		Assert.False(GameRuntimeData.enterGame);
		Assert.Equal("v" + Config.Get().Version + " " + Config.Get().BuildTime, Label("ui_scene_startup(Clone)/Anchor/label_version"));
		Assert.Equal(AccountName, Find(Login + "input_username").GetComponent<UIInput>().value);
		// back as the first request of a new day: in, with the day's resets from the first answer on
		// (the sign-in open again)
		OnServer(p => { p.U.now_day--; p.U.is_sign = 1; });
		NoException(() =>
		{
			Click(Login + "button_fastlogin");
			Until(() => InState("StateMainStage"), "the main city");
		});
		Assert.Equal(0, GameRuntimeData.userinfo.is_sign);
		EnsureMainMenu();
	}

	// Name and password, the server's notice and name, enter.
	[Fact]
	public void LoginWithNameAndPassword()
	{
		LogOut();
		File.Delete(Documents("login.dat"));
		LogIn(AccountName, AccountPassword);
		WaitState("StateEnterGame");
		Assert.Equal(World.Areas().Find(a => a.id == World.ByName(AccountName).LastArea).name, Label("panel_entergame(Clone)/label_servername"));
		Assert.True(File.Exists(Documents("login.dat")));
		Click("panel_entergame(Clone)/button_enter");
		Until(() => InState("StateMainStage"), "the main city");
		Assert.Equal(Me.U.nickname, Label("ui_scene_main_menu(Clone)/label_username"));
		Assert.Equal(Me.U.id, GameRuntimeData.userinfo.id);
	}

	[Fact]
	public void WrongPasswordShowsTheErrorBox()
	{
		LogOut();
		LogIn(AccountName, AccountPassword + "x");
		WaitFor(Box + "btn_ok");
		Assert.Equal(MLString.Text00487, Label(Box + "label_content"));
		Click(Box + "btn_ok");
		Assert.True(InState("StateLogin"));
		Assert.Null(Find(Box + "btn_ok"));
		EnsureMainMenu();
	}

	// The quick start of a device that has an account logs that account in again.
	[Fact]
	public void FastLoginReusesTheDeviceAccount()
	{
		EnsureMainMenu();
		int accounts = World.Accounts.Count;
		string name = AccountName;
		LogOut();
		Click(Login + "button_fastlogin");
		Until(() => InState("StateMainStage"), "the main city");
		Assert.Equal(name, GameInfoDatabase.loginInfo.name);
		Assert.Equal(accounts, World.Accounts.Count);
		Assert.False(string.IsNullOrEmpty(GameRuntimeData.userinfo.nickname));
	}

	// Sign up makes the account on the server and logs it in; then back to the device's account.
	[Fact]
	public void SignupMakesAnAccountAndLogsIn()
	{
		EnsureMainMenu();
		string name = AccountName, password = AccountPassword;
		LogOut();
		Click(Login + "button_singup");
		string newName = "signup" + Port;
		Type("panel_singup(Clone)/input_username", newName);
		Type("panel_singup(Clone)/input_pw1", "secret12");
		Type("panel_singup(Clone)/input_pw2", "secret12");
		Click("panel_singup(Clone)/button_singup");
		WaitState("StateEnterGame");
		Assert.Equal("secret12", World.ByName(newName).Password);
		Assert.Equal(newName, GameInfoDatabase.loginInfo.name);
		Click("panel_entergame(Clone)/button_logout");
		WaitState("StateLogin");
		LogIn(name, password);
		WaitState("StateEnterGame");
		EnsureMainMenu();
		Assert.Equal(name, AccountName);
	}

	// Sign-up's checks: short name, short password, passwords that differ (client side); a name
	// another account holds (the server refuses).
	[Fact]
	public void SignupRefusesBadInput()
	{
		LogOut();
		Click(Login + "button_singup");
		Action<string, string, string, string> signup = (name, pw1, pw2, message) =>
		{
			Type("panel_singup(Clone)/input_username", name);
			Type("panel_singup(Clone)/input_pw1", pw1);
			Type("panel_singup(Clone)/input_pw2", pw2);
			Click("panel_singup(Clone)/button_singup");
			WaitFor(Box + "btn_ok");
			Assert.Equal(message, Label(Box + "label_content"));
			Click(Box + "btn_ok");
		};
		signup("abc", "secret12", "secret12", MLString.Text00500 + "\n\n" + MLString.Text00501);
		signup("abcdefg", "sec", "sec", MLString.Text00502 + "\n\n" + MLString.Text00503);
		signup("abcdefg", "secret12", "secret13", MLString.Text00504);
		signup(AccountName, "another1", "another1", MLString.Text00485);
		Assert.True(InState("StateSignup"));
		Assert.Null(World.ByName("abcdefg"));
		EnsureMainMenu();
	}

	// A session's first server screen shows the server's notice, all of which its close button
	// hides; another area from the server list is a new player there: the prologue, the chaos side,
	// a name (one taken there is refused), the lead hero, the main city.
	[Fact]
	public void AnotherAreaStartsANewPlayer()
	{
		LogOut();
		StateEnterGame.servernoticeshowed = false;    // as in a new session
		LogIn(AccountName, AccountPassword);
		WaitState("StateEnterGame");
		Assert.Contains(Tables.Data.notice, Tree("panel_entergame(Clone)/pgo_servernotice"));
		Click("panel_entergame(Clone)/pgo_servernotice/btn_close");
		Assert.DoesNotContain(Tables.Data.notice, Tree("panel_entergame(Clone)"));
		int home = World.ByName(AccountName).LastArea;
		int area = home == 1 ? 2 : 1;
		string areaName = World.Areas().Find(a => a.id == area).name;
		Click("panel_entergame(Clone)/button_server");
		WaitState("StateServerAll");
		Click(WithLabel("panel_serverall(Clone)/grid_server", areaName));
		WaitState("StateEnterGame");
		Assert.Equal(areaName, Label("panel_entergame(Clone)/label_servername"));
		Click("panel_entergame(Clone)/button_enter");
		WaitState("StatePrologue");
		Assert.Equal(area, Me.Area);
		Until(() => InState("StateSelectLawChaos") || Find("dialog_model_2d(Clone)/button_fullscreen") != null, "the prologue's dialogue");
		while (!InState("StateSelectLawChaos"))
		{
			if (Find("dialog_model_2d(Clone)/button_fullscreen") != null)
				Click("dialog_model_2d(Clone)/button_fullscreen");
			Wait(0.5f);
		}
		Click("ui_scene_select_law_chaos(Clone)/btn_chaos");
		WaitFor("tutorial_get_card(Clone)");
		Key(KeyCode.Mouse0);
		Until(() => InState("StateInputName") || Find("dialog_model_2d(Clone)/button_fullscreen") != null, "the second part");
		while (!InState("StateInputName"))
		{
			if (Find("dialog_model_2d(Clone)/button_fullscreen") != null)
				Click("dialog_model_2d(Clone)/button_fullscreen");
			Wait(0.5f);
		}
		string taken = World.PlayersOf(area).First(p => p.Acc.IsNpc).U.nickname;
		Type("ui_scene_input_name(Clone)/pgo_input_nickname", taken);
		Click("ui_scene_input_name(Clone)/but_decide");
		Wait(1f);
		Assert.True(InState("StateInputName"));
		Type("ui_scene_input_name(Clone)/pgo_input_nickname", "Chaos" + area);
		Click("ui_scene_input_name(Clone)/but_decide");
		WaitState("StateSelectHero");
		Click("ui_scene_select_hero(Clone)/but_entergame");
		Until(() => InState("StateMainStage"), "the main city");
		Assert.Equal("Chaos" + area, Me.U.nickname);
		Assert.Equal(-1, Me.U.spirit_type);
		Assert.Contains(Me.D.userCard.Values, c => c.card_id == 2003);
		Assert.Equal("Chaos" + area, Label("ui_scene_main_menu(Clone)/label_username"));

		// back to the first area's player, whom the other tests play; "My servers" lists both areas,
		// the last entered first
		LogOut();
		LogIn(AccountName, AccountPassword);
		WaitState("StateEnterGame");
		Click("panel_entergame(Clone)/button_server");
		WaitState("StateServerAll");
		Click(WithLabel("panel_serverall(Clone)/grid_menu", MLString.Server_HasAccount));
		string homeName = World.Areas().Find(a => a.id == home).name, mine = Tree("panel_serverall(Clone)/grid_server");
		Assert.True(mine.IndexOf(areaName) >= 0 && mine.IndexOf(areaName) < mine.IndexOf(homeName), mine);
		Click(WithLabel("panel_serverall(Clone)/grid_server", homeName));
		WaitState("StateEnterGame");
		Click("panel_entergame(Clone)/button_enter");
		Until(() => InState("StateMainStage") && Me.Area == home, "the first area's main city");
	}

	// From the title, a device with a saved account issues an id and password, page by page (each
	// page's controls under it); they take that account to another device (here: the device after
	// it signed up another account).
	[Fact]
	public void MigrationTakesTheAccountOver()
	{
		const string Mig = "ui_data_migration(Clone)/";
		LogOut();
		string name = AccountName;
		Click(Login + "button_data");
		Click(Mig + "pgo_1_firstselect/btn_1_issue");
		Until(() => !string.IsNullOrEmpty(Label(Mig + "pgo_2_setpass/label_2_id")), "the migration id");
		string id = Label(Mig + "pgo_2_setpass/label_2_id");
		Type(Mig + "pgo_2_setpass/input_2_pw_1", "moveme12");
		Type(Mig + "pgo_2_setpass/input_2_pw_2", "moveme12");
		Click(Mig + "pgo_2_setpass/btn_2_regist");
		Until(() => Label(Mig + "pgo_3_confirm/label_3_pass") == "moveme12", "the confirmation");
		Assert.Equal(id, World.ByName(name).MigrationId);
		Assert.Null(Find(Mig + "pgo_3_confirm/btn_3_cancel"));
		Click(Mig + "pgo_3_confirm/btn_3_confirm");
		Until(() => !InState("StateLogin"), "the way back to the title");
		WaitState("StateLogin");
		GameInfoDatabase.SetAccountInfo("other" + Port, "other123");
		Click(Login + "button_data");
		Click(Mig + "pgo_1_firstselect/btn_1_migration");
		Type(Mig + "pgo_5_input/input_5_id", id);
		Type(Mig + "pgo_5_input/input_5_pw", "moveme12");
		Click(Mig + "pgo_5_input/btn_5_confirm");
		Click(Mig + "pgo_6_takeover/btn_6_yes");
		Until(() => GameInfoDatabase.loginInfo.name == name, "the account taken over");
		Click(Mig + "pgo_7_finished/btn_7_yes");
		Until(() => !InState("StateLogin"), "the way back to the title");
		WaitState("StateLogin");
		Assert.Equal(name, Find(Login + "input_username").GetComponent<UIInput>().value);
		Assert.Null(World.ByName(name).MigrationPassword);
		EnsureMainMenu();
		Assert.Equal(name, AccountName);
	}

	// Clearing the cache removes the tables, the data package and the user settings; the title downloads them again.
	[Fact]
	public void CacheClearDownloadsTheDataAgain()
	{
		LogOut();
		Click(Login + "button_cacheclear");
		Click(Box2 + "btn_right");
		Assert.False(File.Exists(Documents("gameinfo.base.bin")));
		Assert.Empty(Directory.GetFiles(Documents(""), "usersetting_*", SearchOption.AllDirectories));
		Assert.Equal(0, FileManager.Get().GetVersion());
		Click(Box + "btn_ok");
		WaitFor(Box2 + "btn_right");
		Assert.True(InState("StateLoadingCheckData"));
		Click(Box2 + "btn_right");
		WaitState("StateLogin");
		Assert.True(File.Exists(Documents("gameinfo.base.bin")));
		Assert.Equal(Tables.PackageVersion, FileManager.Get().GetVersion());
		EnsureMainMenu();
	}

	// The back key asks before quitting; Cancel stays, OK quits.
	[Fact]
	public void BackKeyAsksBeforeQuitting()
	{
		EnsureMainMenu();
		Key(KeyCode.Escape);
		Click(Box2 + "btn_left");
		Assert.Null(Find(Box2 + "btn_left"));
		Assert.False(PlayerLoop.QuitRequested);
		Key(KeyCode.Escape);
		Click(Box2 + "btn_right");
		Assert.True(PlayerLoop.QuitRequested);
		PlayerLoop.QuitRequested = false;
	}

	// The error words of an answer (JPParser → WWWManager): "relogin" after the session is gone.
	[Fact]
	public void LostSessionAsksToLogInAgain()
	{
		EnsureMainMenu();
		OnServer(p => p.Acc.Session = "gone");
		Sync();
		Assert.Equal(MLString.Text00216, Label(Box + "label_content"));
		Click(Box + "btn_ok");
		WaitState("StateLogin");
		EnsureMainMenu();
	}

	// "Maintain:<text>": the maintenance box shows the text; its OK goes to the title, where the
	// box comes again until the maintenance ends.
	[Fact]
	public void MaintenanceShowsTheNotice()
	{
		EnsureMainMenu();
		try
		{
			World.Maintenance = "Back at noon";
			Sync();
			WaitFor("ui_widget_maintenance_box(Clone)/btn_ok");
			Assert.Equal("Back at noon", Label("ui_widget_maintenance_box(Clone)/label_content"));
			Click("ui_widget_maintenance_box(Clone)/btn_ok");
			WaitFor("ui_widget_maintenance_box(Clone)/btn_ok", 10f);
			Assert.True(InState("StateStartup"));
		}
		finally
		{
			World.Maintenance = null;
		}
		EnsureMainMenu();
	}

	// A client older than the server's client_version must update: the box's only button opens the
	// download page and quits.
	[Fact]
	public void OlderClientMustUpdate()
	{
		EnsureMainMenu();
		string version = Tables.Data.client_version;
		try
		{
			Tables.Data.client_version = "9.0.0";
			StateManager.share.goTitle();
			WaitFor(Box + "btn_ok");
			Assert.True(InState("StateLoadingCheckVersion"));
			Assert.Equal(MLString.Text00467, Label(Box + "label_content"));
			Click(Box + "btn_ok");
			Assert.True(PlayerLoop.QuitRequested);
		}
		finally
		{
			Tables.Data.client_version = version;
			PlayerLoop.QuitRequested = false;
		}
		// the player starts the game again
		Frames(1);
		StateManager.share.ToStartUp();
		EnsureMainMenu();
	}
}
