// The one game of the test process: the server stand-in on a free port, a fresh working folder
// (a fresh device) whose documents/config.ini points the client at it, the first scene as the host
// builds it, and the frames run until what a test waits for holds.
using System;
using System.Collections.Generic;
using System.Data.Ini;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameHarness
{
	static Commands sCommands;
	static LogTail sLog;

	public static int Port { get; private set; }
	public static string Folder { get; private set; }
	/// <summary>The account EnsureMainMenu made (its name and password as the client keeps them).</summary>
	public static string AccountName { get; private set; }
	public static string AccountPassword { get; private set; }

	/// <summary>Starts the server and the game once; every other member calls it.</summary>
	public static void Start()
	{
		if (sCommands != null)
			return;
		Folder = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
		if (Directory.Exists(Folder))
			Directory.Delete(Folder, true);
		Directory.CreateDirectory(Folder);
		Directory.SetCurrentDirectory(Folder);
		if (Environment.GetEnvironmentVariable("GAME_TESTS_KEEP") == null)
			AppDomain.CurrentDomain.ProcessExit += (s, e) =>
			{
				try { Directory.SetCurrentDirectory(Path.GetTempPath()); Directory.Delete(Folder, true); } catch (Exception) { }
			};
		sLog = new LogTail(Path.Combine(Folder, "game.log"));
		Console.SetOut(sLog);
		PlayerLoop.LogWriter = sLog;
		Port = FreePortPair();
		Server.Start(Port);
		WriteConfig(Port);
		sCommands = new Commands(sLog) { FramesPerSecond = 0 };
		FirstScene.Build();
		Frames(1);
	}

	// documents/config.ini as the shipped one with the server's port and a higher [Version] ID, so
	// Config keeps it (it copies the shipped file only over an older one).
	static void WriteConfig(int port)
	{
		byte[] key = Encoding.UTF8.GetBytes("CONFIG_SCRAMBLE_KEY_PLACEHOLDER");
		byte[] shipped = File.ReadAllBytes(Path.Combine(Application.streamingAssetsPath, "config.ini"));
		string text = Encoding.UTF8.GetString(Xxtea.XXTEA.Decrypt(shipped, key));
		var ini = new Ini();
		ini.ReadLines(text.Replace('\r', ' ').Split('\n').Select(l => l.Trim()).ToList());
		int version = ini.GetInt("Version", "ID", 0) + 1;
		text = Regex.Replace(text, @"127\.0\.0\.1:\d+", "127.0.0.1:" + port);
		text = Regex.Replace(text, @"PvPServerPort=\d+", "PvPServerPort=" + (port + 1));
		text = Regex.Replace(text, @"(?m)^ID=\d+", "ID=" + version);
		AppInfo.Get().Init();
		string documents = AppInfo.Get().GetPath("documents");
		Directory.CreateDirectory(documents);
		File.WriteAllBytes(Path.Combine(documents, "config.ini"), Xxtea.XXTEA.Encrypt(Encoding.UTF8.GetBytes(text), key));
	}

	static int FreePortPair()
	{
		for (int i = 0; i < 50; i++)
		{
			var a = new TcpListener(IPAddress.Loopback, 0);
			a.Start();
			int port = ((IPEndPoint)a.LocalEndpoint).Port;
			try
			{
				var b = new TcpListener(IPAddress.Loopback, port + 1);
				b.Start();
				b.Stop();
				return port;
			}
			catch (SocketException)
			{
			}
			finally
			{
				a.Stop();
			}
		}
		throw new InvalidOperationException("no free port pair");
	}

	// ---- frames ----

	/// <summary>Runs n frames (1/30 s of game time each) as fast as they go; none once the game quit (PlayerLoop.QuitRequested).</summary>
	public static void Frames(int n)
	{
		Start();
		for (int i = 0; i < n && !PlayerLoop.QuitRequested; i++)
		{
			sCommands.RunFrames(1);
			string states = string.Join(" > ", CurrentStates);
			if (StatesSeen.Count == 0 || StatesSeen[StatesSeen.Count - 1] != states)
				StatesSeen.Add(states);
		}
	}

	/// <summary>Runs the frames of so many seconds of game time.</summary>
	public static void Wait(float seconds)
	{
		Frames(Math.Max(1, (int)Math.Round(seconds * 30)));
	}

	/// <summary>
	/// Runs frames until the condition holds, at most timeout seconds of wall time and of game time
	/// both (a busy machine runs fewer frames a second). A short sleep per frame lets the game's own
	/// threads (downloads, TCP) and the server go on.
	/// </summary>
	public static void Until(Func<bool> condition, string what, float timeout = 30f)
	{
		Start();
		var clock = Stopwatch.StartNew();
		for (int frames = 0; !condition(); frames++)
		{
			if (PlayerLoop.QuitRequested)
				throw new InvalidOperationException("the game quit (Application.Quit) while waiting for " + what + "\n" + Recent());
			if (clock.Elapsed.TotalSeconds > timeout && frames > timeout * 30)
				throw new TimeoutException("waited " + timeout + " s for " + what + "; states: " + string.Join(" > ", CurrentStates) + "\n" + Recent());
			Frames(1);
			Thread.Sleep(1);
		}
	}

	/// <summary>Every chain of states the game went through ("StateStartup > StateLogin"), in order.</summary>
	public static readonly List<string> StatesSeen = new List<string>();

	/// <summary>Runs frames until a state of that class name is in the current chain.</summary>
	public static void WaitState(string name, float timeout = 30f)
	{
		Until(() => InState(name), "state " + name, timeout);
	}

	/// <summary>The class names of the current states, from the top one down.</summary>
	public static List<string> CurrentStates
	{
		get { return Commands.States(); }
	}

	public static bool InState(string name)
	{
		return CurrentStates.Contains(name);
	}

	// ---- what the player does and sees (as the host's commands: active objects by path) ----

	/// <summary>The active object at a path from a root ("ngui_root/2d/x"), or else anywhere ("x", "panel/x"); null if none.</summary>
	public static GameObject Find(string path)
	{
		Start();
		return sCommands.Find(path, false);
	}

	/// <summary>Waits (up to timeout) for the object at path to be there and active; returns it.</summary>
	public static GameObject WaitFor(string path, float timeout = 30f)
	{
		GameObject go = null;
		Until(() => (go = Find(path)) != null, "object " + path, timeout);
		return go;
	}

	/// <summary>Sends the NGUI click to the object at path (waiting for it to be there) and runs a frame.</summary>
	public static void Click(string path)
	{
		WaitFor(path, 10f);
		Unblocked();
		sCommands.Click(path);
	}

	/// <summary>Sends the NGUI click to that object and runs a frame.</summary>
	public static void Click(GameObject go)
	{
		Start();
		Unblocked();
		sCommands.Click(go);
	}

	// A player's tap waits while the game's waiting box covers the screen for a request (its count of
	// requests; a box of its own, such as the ladder's matching, counts none).
	static void Unblocked()
	{
		Until(() => !Blocked(), "the waiting box's end");
	}

	static bool Blocked()
	{
		var count = typeof(TStateNetworkWaiting).GetField("count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		return TStateNetworkWaiting.Instance != null && (int)count.GetValue(TStateNetworkWaiting.Instance) > 0;
	}

	/// <summary>
	/// The child of the object at path (a list's grid) whose own or a descendant's UILabel shows
	/// text, e.g. WithLabel("grid_server", "Local 1"); null if none.
	/// </summary>
	public static GameObject WithLabel(string path, string text)
	{
		GameObject parent = Find(path);
		if (parent == null)
			return null;
		foreach (Transform child in parent.transform)
			if (child.gameObject.activeInHierarchy && child.GetComponentsInChildren<UILabel>().Any(l => l.text == text))
				return child.gameObject;
		return null;
	}

	/// <summary>Sets the UIInput at path to text and runs a frame.</summary>
	public static void Type(string path, string text)
	{
		WaitFor(path, 10f);
		Assert.True(sCommands.Type(path, text), "no UIInput at " + path);
	}

	/// <summary>Presses a key (KeyCode.Mouse0: the mouse button, a tap anywhere) for a frame, as the host's key command.</summary>
	public static void Key(KeyCode key)
	{
		Start();
		sCommands.Execute("key " + key);
	}

	/// <summary>The text of the UILabel at path; null when there is no active object there.</summary>
	public static string Label(string path)
	{
		GameObject go = Find(path);
		if (go == null)
			return null;
		UILabel label = go.GetComponents<UILabel>().FirstOrDefault();
		return label == null ? null : label.text;
	}

	/// <summary>The active objects under path (every root when empty), as the host's tree prints them.</summary>
	public static string Tree(string path = "")
	{
		Start();
		return sCommands.TreeText(path);
	}

	/// <summary>The last lines of the game's and the server's log (for failure messages).</summary>
	public static string Recent(int lines = 60)
	{
		return sLog == null ? string.Empty : sLog.Tail(lines);
	}

	static int sMarks;

	/// <summary>Runs the steps and fails if the game logged an exception meanwhile (one its frames caught and went on from).</summary>
	public static void NoException(Action steps)
	{
		string mark = "-- steps " + ++sMarks + " --";
		Console.WriteLine(mark);
		steps();
		string log = Recent(400);
		Assert.True(log.Contains(mark), mark + " is past the log's last 400 lines");
		Assert.DoesNotContain("Exception", log.Substring(log.LastIndexOf(mark)));
	}

	// The chat's poll (a request every 10 s of game time) would fill the tail.
	static bool Noise(string line)
	{
		return line.Contains("Chat/getPublicChat");
	}

	// ---- the main city ----

	/// <summary>
	/// To the main city with nothing open on it: from the title or a new device through the data
	/// package, a fast (guest) login, the new player's steps; from any screen of a player in the
	/// game as the game itself goes back (StateManager.ToMainMenu); boxes left open are answered
	/// (confirmations cancelled). Call it first in each test.
	/// </summary>
	public static void EnsureMainMenu()
	{
		Start();
		List<string> states = CurrentStates;
		if (GameRuntimeData.enterGame && GameRuntimeData.GameUserInfo != null && states.Count > 0 && !NewPlayerStates.Contains(states[0]))
		{
			Settle();
			try
			{
				StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			}
			catch (Exception e)
			{
				// A failed test left a screen that throws on leaving: drop it unleft, so that the
				// next tests start from the main city all the same.
				sLog.WriteLine("EnsureMainMenu: the screen left behind threw on leaving: " + e);
				typeof(BaseState).GetField("mCurrent", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(StateManager.share, null);
				StateManager.share.ToMainMenu(StateMainMenu.MainMenuType.MainStage);
			}
		}
		var clock = Stopwatch.StartNew();
		while (!InMainCity() || Find("ui_widget_warning_box2(Clone)") != null || Find("ui_widget_warning_box(Clone)") != null || Find("ui_rewardshow(Clone)/btn_ok") != null || Find(LevelUpOk) != null)
		{
			if (PlayerLoop.QuitRequested || clock.Elapsed.TotalSeconds > 120)
				throw new TimeoutException((PlayerLoop.QuitRequested ? "the game quit; " : "") + "no main city; states: " + string.Join(" > ", CurrentStates) + "\n" + Recent());
			if (!NewPlayerStep())
			{
				Frames(1);
				Thread.Sleep(1);
			}
		}
		AccountName = GameInfoDatabase.loginInfo.name;
		AccountPassword = GameInfoDatabase.loginInfo.password;
		Wait(0.5f);
	}

	/// <summary>Runs frames until no request is on its way and the answers have been read (their callbacks run).</summary>
	public static void Settle()
	{
		Start();
		Until(() => WWWManager.share == null || (WWWManager.share.request_cout == 0 && TStateNetworkWaiting.Instance == null), "the answers read");
		Frames(2);
	}

	/// <summary>The same as EnsureMainMenu (back to the main city between the steps of a test).</summary>
	public static void ToMainMenu()
	{
		EnsureMainMenu();
	}

	/// <summary>Closes the reward boxes left open (a later WaitFor would take one for the test's own).</summary>
	public static void CloseRewardBoxes()
	{
		Until(() =>
		{
			if (Find("ui_rewardshow(Clone)/btn_ok") != null)
				Click("ui_rewardshow(Clone)/btn_ok");
			Wait(0.2f);
			return Find("ui_rewardshow(Clone)") == null;
		}, "the reward boxes closed");
	}

	/// <summary>After a summon: each tap ends a showcase; the last goes back to the summon screen.</summary>
	public static void BackToTheSummonScreen()
	{
		Until(() =>
		{
			if (Find("ui_scene_get_card(Clone)/btn_yes") != null)
				Click("ui_scene_get_card(Clone)/btn_yes");
			Wait(0.5f);
			return InState("StateDrawCard");
		}, "back on the summon screen");
	}

	// The box of a level gained, which a reward's exp opens once its reward box is closed (a
	// mission's, a bounty's) and which stays over every screen until answered.
	public const string LevelUpOk = "root_warningbox_PlayerLevelUp(Clone)/btn_ok";

	static readonly string[] NewPlayerStates = { "StateSplashScreen", "StateStartup", "StatePrologue", "StateSelectLawChaos", "StateInputName", "StateSelectHero" };

	// One step of the way from the splash screen to the main city, by what the screen shows; false
	// when there is nothing to do but wait.
	static bool NewPlayerStep()
	{
		// no tap while the waiting box covers the screen (a login typed in by a test is on its way)
		if (Blocked())
			return false;
		if (Find("ui_widget_warning_box2(Clone)/btn_right") != null)
			return Act("ui_widget_warning_box2(Clone)/" + (InState("StateLoadingCheckData") ? "btn_right" : "btn_left"));
		if (Find("ui_widget_warning_box(Clone)/btn_ok") != null)
			return Act("ui_widget_warning_box(Clone)/btn_ok");
		if (Find("ui_widget_maintenance_box(Clone)/btn_ok") != null)
			return Act("ui_widget_maintenance_box(Clone)/btn_ok");
		if (Find("ui_rewardshow(Clone)/btn_ok") != null)
			return Act("ui_rewardshow(Clone)/btn_ok");
		if (Find(LevelUpOk) != null)
			return Act(LevelUpOk);
		if (InState("StateLogin") && Find("panel_login(Clone)/button_fastlogin") != null)
			return Act("panel_login(Clone)/button_fastlogin");
		if (Find("dialog_model_2d(Clone)/button_fullscreen") != null)
		{
			sCommands.Click("dialog_model_2d(Clone)/button_fullscreen");
			Wait(0.5f);
			return true;
		}
		if (InState("StateSelectLawChaos") && Find("ui_scene_select_law_chaos(Clone)/btn_law") != null)
			return Act("ui_scene_select_law_chaos(Clone)/btn_law");
		if (InState("StateSelectLawChaos") && Find("tutorial_get_card(Clone)") != null)
		{
			Key(KeyCode.Mouse0);
			return true;
		}
		if (InState("StateSignup") && Find("panel_singup(Clone)/button_login") != null)
			return Act("panel_singup(Clone)/button_login");
		if (InState("StateServerAll") && Find("panel_serverall(Clone)/button_return") != null)
			return Act("panel_serverall(Clone)/button_return");
		if (InState("StateEnterGame") && Find("panel_entergame(Clone)/button_enter") != null)
			return Act("panel_entergame(Clone)/button_enter");
		if (InState("StateInputName") && Find("ui_scene_input_name(Clone)/but_decide") != null)
			return Act("ui_scene_input_name(Clone)/but_decide");
		if (InState("StateSelectHero") && Find("ui_scene_select_hero(Clone)/but_entergame") != null)
			return Act("ui_scene_select_hero(Clone)/but_entergame");
		return false;
	}

	// Clicks as a player does: once, then waits for the screen to answer (the button goes or the
	// states change).
	static bool Act(string path)
	{
		string states = string.Join(">", CurrentStates);
		if (!sCommands.Click(path))
			return false;
		var clock = Stopwatch.StartNew();
		while (Find(path) != null && string.Join(">", CurrentStates) == states && clock.Elapsed.TotalSeconds < 15)
		{
			Frames(1);
			Thread.Sleep(1);
		}
		return true;
	}

	static bool InMainCity()
	{
		List<string> states = CurrentStates;
		return states.Count > 0 && states[states.Count - 1] == "StateMainStage";
	}

	// ---- the server's side ----

	/// <summary>The server's record of the logged-in player (its data in the client's own model, Me.D / Me.U).</summary>
	public static Player Me
	{
		get
		{
			Account a = World.ByName(AccountName ?? string.Empty);
			return a == null ? null : a.Current;
		}
	}

	/// <summary>Changes the player's record through the server's own code, while no request runs; the client sees it with its next answer (Sync).</summary>
	public static void OnServer(Action<Player> change)
	{
		lock (Http.Lock)
			change(Me);
	}

	/// <summary>
	/// Sends the client's own refresh request (Player/updateUserTimeAll, which UserDataUpdater sends
	/// at the day's reset) and runs frames until its answer came; every answer brings the changes of
	/// the player's record since the last one. An error answer shows the game's box instead.
	/// </summary>
	public static void Sync()
	{
		Start();
		bool done = false;
		GameObject box = Find("ui_widget_warning_box(Clone)"), notice = Find("ui_widget_maintenance_box(Clone)");
		WWWRequestHelper.SendRequest2<Card2pb.PublicResponse>(WWWURL.updateUserTimeAll, r => done = true, false, true);
		Until(() => done || Find("ui_widget_warning_box(Clone)") != box || Find("ui_widget_maintenance_box(Clone)") != notice, "the refresh");
	}

	// The log file of the run, keeping its last lines for failure messages.
	sealed class LogTail : TextWriter
	{
		readonly StreamWriter mFile;
		readonly Queue<string> mLines = new Queue<string>();
		readonly StringBuilder mLine = new StringBuilder();

		public LogTail(string path)
		{
			mFile = new StreamWriter(path) { AutoFlush = true };
		}

		public override Encoding Encoding
		{
			get { return Encoding.UTF8; }
		}

		public override void Write(char c)
		{
			lock (mLines)
			{
				mFile.Write(c);
				if (c == '\n')
				{
					if (!Noise(mLine.ToString()))
						mLines.Enqueue(mLine.ToString());
					mLine.Clear();
					if (mLines.Count > 400)
						mLines.Dequeue();
				}
				else if (c != '\r')
					mLine.Append(c);
			}
		}

		public override void Write(string s)
		{
			if (s == null)
				return;
			lock (mLines)
				foreach (char c in s)
					Write(c);
		}

		public override void WriteLine(string s)
		{
			lock (mLines)
			{
				Write(s);
				Write('\n');
			}
		}

		public string Tail(int n)
		{
			lock (mLines)
				return string.Join("\n", mLines.Skip(Math.Max(0, mLines.Count - n)));
		}
	}
}
