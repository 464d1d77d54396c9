using System;
using System.IO;
using System.Linq;
using Xunit;
using static GameHarness;

public class ZzPvpProbe
{
	[Fact]
	public void Probe()
	{
		EnsureMainMenu();
		string info = "";
		OnServer(p => { foreach (var c in p.D.userCard.Values) { c.level = 40; c.upgrade = 5; } });
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_ranking");
		WaitState("StateArenaPVP");
		Until(() => !string.IsNullOrEmpty(Label("ui_scene_arena_pvp(Clone)/pgo_pvplist/widget_list_pvptargetitem_1/label_desc")), "opp");
		info += "rank before " + Me.U.arena_rank + " opp " + Label("ui_scene_arena_pvp(Clone)/pgo_pvplist/widget_list_pvptargetitem_1/label_desc") + "\n";
		Click("ui_scene_arena_pvp(Clone)/pgo_pvplist/widget_list_pvptargetitem_1/button_fight_0");
		Click("ui_scene_arena_pvp(Clone)/player_info/btn_fight");
		try { Until(() => InState("VictoryShowPvP") || InState("StateBattleFail"), "battle end", 120f); } catch (Exception e) { info += e.Message.Substring(0, 300) + "\n"; }
		info += "rank after " + Me.U.arena_rank + " records " + Me.ArenaRecords.Count + "\n";
		Wait(2);
		info += Tree("ngui_root/2d") + "\n";
		try { Click("btn_ok"); Wait(3); Click("btn_ok"); Wait(3); } catch (Exception e) { info += e.Message.Substring(0, 300) + "\n"; }
		info += string.Join("\n", StatesSeen.Skip(Math.Max(0, StatesSeen.Count - 10))) + "\n";
		File.WriteAllText("/tmp/pvp-scratch/probe.txt", info + string.Join(" > ", CurrentStates) + "\n" + Tree("ngui_root/2d") + "\n----\n");
	}
}
