// Tests of the PvP jobs (jobs.md §11: the ranking and peak arena, the real-time ladder over TCP),
// through the game's own screens from the main city and the server stand-in's match server.
using System.Linq;
using Xunit;
using static GameHarness;

public class PvpTests
{
	const string Arena = "ui_scene_arena_pvp(Clone)";
	const string Box = "ui_widget_warning_box(Clone)";

	// The adventure menu's ranking button, as the player opens the arena.
	static void OpenArena()
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_ranking");
		WaitState("StateArenaPVP");
		// the arena opens where the player left it: back from the peak arena to the area's
		if (GameRuntimeData.IsTopArena)
		{
			Until(() => StateArenaPVP.share.peakArenaresponse != null, "the peak arena's list");
			Click(Arena + "/btn_normal_arena");
		}
		Until(() => !string.IsNullOrEmpty(Label(Slot(1) + "/label_desc")), "the arena's opponents");
	}

	static string Slot(int n)
	{
		return Arena + "/pgo_pvplist/widget_list_pvptargetitem_" + n;
	}

	static Player Ranked(int rank)
	{
		return World.PlayersOf(Me.Area).First(p => p.U.arena_rank == rank);
	}

	static void CloseBox()
	{
		Click(Box + "/btn_ok");
		Until(() => Find(Box) == null, "the message box to close");
	}

	[Fact]
	public void ArenaListsTheThreeRankedAboveThePlayer()
	{
		OpenArena();
		int mine = Me.U.arena_rank;
		for (int n = 1; n <= 3; n++)
		{
			string name = Label(Slot(n) + "/label_desc");
			Player p = World.PlayersOf(Me.Area).Single(x => x.U.nickname == name);
			Assert.True(p.U.arena_rank < mine || mine <= 3, name + " ranks " + p.U.arena_rank + ", the player " + mine);
			Assert.NotEqual(Me, p);
		}
		Assert.Equal(Me.U.arena_less_num + "/" + Tables.Config.baseConfig.pvpRankMaxDailyTimes, Label(Arena + "/label_challenge_cd"));
	}

	[Fact]
	public void PeakArenaTakesOnlyAnAreasTopThree()
	{
		OpenArena();
		OnServer(p =>
		{
			if (p.U.arena_rank <= 3)
			{
				Player last = World.PlayersOf(p.Area).OrderBy(x => x.U.arena_rank).Last();
				int mine = p.U.arena_rank;
				p.U.arena_rank = last.U.arena_rank;
				last.U.arena_rank = mine;
			}
			p.U.peak_arena_rank = 0;
		});
		Click(Arena + "/btn_normal_arena");
		WaitFor(Box);
		Assert.False(GameRuntimeData.IsTopArena);
		CloseBox();

		// taking the first place of the area's arena opens the peak arena
		OnServer(p =>
		{
			Player first = Ranked(1);
			first.U.arena_rank = p.U.arena_rank;
			p.U.arena_rank = 1;
		});
		Click(Arena + "/btn_normal_arena");
		Until(() => GameRuntimeData.IsTopArena, "the peak arena");
		Assert.True(Me.U.peak_arena_rank > 0);
		Assert.Null(Find(Box));
	}

	[Fact]
	public void WorshippingATopPlayerPaysOnceADay()
	{
		OpenArena();
		OnServer(p => p.U.peak_arena_worship.Clear());
		Click(Arena + "/btn_peak_arena");
		Until(() => StateArenaPVP.share.Is_Warship, "the worship list");
		long money = Me.U.money;
		Click(Slot(1) + "/button_fight_0");
		Until(() => Me.U.money == money + 2000, "the worship's gold");
		Assert.Equal(1, Me.U.peak_arena_worship[0]);
		Wait(1f);

		Click(Slot(1) + "/button_fight_0");
		WaitFor(Box);
		Assert.Equal(money + 2000, Me.U.money);
		CloseBox();
	}

	[Fact]
	public void ClearingTheChallengeCooldownCostsGems()
	{
		OnServer(p => p.D.userInfo.arena_colling = 300);
		OpenArena();
		Until(() => GameRuntimeData.userinfo.arena_colling > 0, "the cooldown");
		long gem = Me.U.gem;
		Click(Arena + "/btn_reset_cd");
		Until(() => Me.U.gem == gem - Tables.Config.baseConfig.clearPvpRankCdPrice, "the gems paid");
		Until(() => GameRuntimeData.userinfo.arena_colling == 0, "the cooldown cleared");
	}
}
