// Tests of the personal crystal mines: the mine map from the main city's mine button, occupying a
// free mine, robbing a held one through a fight, giving a mine up.
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class MineTests
{
	const string Mines = "ui_mine_battle(Clone)";
	const string Box2 = "ui_widget_warning_box2(Clone)";

	// The mine map of the low mines, with the player's first mine line-up set (the story's heroes).
	static void OpenMines()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.mineline1.Clear();
			p.U.mineline1.AddRange(p.U.storyline.Where(l => l.position <= 9).Select(l => new Lineup { id = l.id, position = l.position, site = l.site }));
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_mine");
		WaitState("StateMineBattle");
		Settle();
	}

	static string Icon(string slot)
	{
		return Mines + "/widget_mineicon_" + slot + "/label_name";
	}

	// The mine's panel and its right button (occupy, or give up for the player's own); a line-up
	// with room left asks first, and its left button occupies as it is.
	static void OpenAndOccupy(string slot)
	{
		Click(Mines + "/widget_mineicon_" + slot + "/btn_mine");
		Settle();
		Click(Mines + "/pgo_mine_info/btn_info_right");
		Settle();
		if (Find(Box2 + "/btn_left") != null)
			Click(Box2 + "/btn_left");
	}

	static void GiveUp(string slot)
	{
		Click(Mines + "/widget_mineicon_" + slot + "/btn_mine");
		Settle();
		Click(Mines + "/pgo_mine_info/btn_info_right");
		Click(Box2 + "/btn_right");
		Settle();
	}

	// A free mine is taken at once: the server holds it for the player's first line with its full
	// time to mine, the map shows the player's name on it; given up, it is free again.
	[Fact]
	public void AFreeMineIsOccupiedShownAndGivenUp()
	{
		OpenMines();
		// the reports' rows sit in their popup: none on the map before it opens or after it closes
		Assert.Null(Find(Mines + "/wrap_history_item"));
		Click(Mines + "/btn_history");
		WaitFor(Mines + "/pgo_history/wrap_history_item");
		Click(Mines + "/pgo_history/btn_close_history");
		Assert.Null(Find(Mines + "/pgo_history"));
		Until(() => Label(Icon("q3b")) == MLString.NotOccupied, "mine 102 free on the map");
		OpenAndOccupy("q3b");
		Until(() => Me.U.mineinfo.Any(l => l.mine_id == 102), "mine 102 held");
		MineLine line = Me.U.mineinfo.Single(l => l.mine_id == 102);
		Assert.Equal(13, line.line_id);
		Assert.InRange(line.lave_time, Tables.Base.mineconfig.Single(m => m.id == 102).hold_time - 60, 14400);
		Until(() => Label(Icon("q3b")) == "[00ff00]" + Me.U.nickname + "[-]", "the player's name on mine 102");

		GiveUp("q3b");
		Until(() => !Me.U.mineinfo.Any(l => l.mine_id == 102), "mine 102 given up");
		Until(() => Label(Icon("q3b")) == MLString.NotOccupied, "mine 102 free again");
	}

	// The first low mine is held by a resident: taking it means a fight against the resident's
	// line-up; won, the mine is the player's and the resident has the fight in its history; lost,
	// the resident keeps it (and has its defence in its history all the same).
	[Fact]
	public void AHeldMineIsFoughtFor()
	{
		OpenMines();
		string holder = null;
		Until(() => (holder = Label(Icon("q3a"))) != MLString.NotOccupied && !string.IsNullOrEmpty(holder), "mine 101 held on the map");
		Player npc = World.PlayersOf(Me.Area).Single(p => p.U.nickname == holder && p.Acc.IsNpc);
		int events = npc.U.new_mine_battle_event;
		OpenAndOccupy("q3a");
		Until(() => InState("StateBattleVictory") || InState("StateBattleFail"), "the battle's end", 60f);
		bool won = InState("StateBattleVictory");
		Until(() => npc.U.new_mine_battle_event == events + 1, "the fight reported");
		Settle();
		Assert.Equal(won, Me.U.mineinfo.Any(l => l.mine_id == 101));
		if (won)
		{
			EnsureMainMenu();
			Click("ui_scene_main_menu(Clone)/btn_mine");
			WaitState("StateMineBattle");
			Until(() => Label(Icon("q3a")) == "[00ff00]" + Me.U.nickname + "[-]", "the player's name on mine 101");
			GiveUp("q3a");
			Until(() => !Me.U.mineinfo.Any(l => l.mine_id == 101), "mine 101 given up");
		}
	}

	// A middle mine costs gems to occupy: short of them, the game offers the recharge and the mine
	// stays free; with them, the cost is paid and the mine held.
	[Fact]
	public void AMiddleMineCostsItsGems()
	{
		OpenMines();
		int cost = Tables.Base.mineconfig.Single(m => m.id == 202).occupy_cost;
		long gems = Me.U.gem;
		try
		{
			MiddleMine(cost);
		}
		finally
		{
			OnServer(p => p.U.gem = gems);
			Sync();
		}
	}

	static void MiddleMine(int cost)
	{
		OnServer(p => p.U.gem = cost - 1);
		Sync();
		Click(Mines + "/btn_mine_level_2");
		Settle();
		Until(() => Label(Icon("q3b")) == MLString.NotOccupied, "mine 202 free on the map");
		Click(Mines + "/widget_mineicon_q3b/btn_mine");
		Settle();
		Click(Mines + "/pgo_mine_info/btn_info_right");
		Assert.NotNull(Find(Box2));
		Click(Box2 + "/btn_left");
		Settle();
		Assert.DoesNotContain(Me.U.mineinfo, l => l.mine_id == 202);
		Assert.Equal(cost - 1, Me.U.gem);

		EnsureMainMenu();
		OnServer(p => p.U.gem = cost + 10);
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_mine");
		WaitState("StateMineBattle");
		Click(Mines + "/btn_mine_level_2");
		Settle();
		OpenAndOccupy("q3b");
		Until(() => Me.U.mineinfo.Any(l => l.mine_id == 202), "mine 202 held");
		Assert.Equal(10, Me.U.gem);
		GiveUp("q3b");
		Until(() => !Me.U.mineinfo.Any(l => l.mine_id == 202), "mine 202 given up");
	}
}
