// Tests of the team screen's grid: heroes moved by a finger's drag of their 3D models.
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using UnityEngine;
using Xunit;
using static GameHarness;

public class TeamScreenTests
{
	const string Grid = "ui_scene_team_3d(Clone)/pivot";

	static void OpenTeam()
	{
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_party");
		WaitState("StateTeam");
	}

	static void Drag(string from, string to)
	{
		new Commands(System.Console.Out) { FramesPerSecond = 0 }.Drag(from, to);
	}

	static void SaveTeam()
	{
		Click("ui_scene_team(Clone)/btn_back");
		WaitState("StateMainStage");
		Settle();
	}

	// The line-up as it was before the test, for the tests after it.
	static void Restore(List<Lineup> line)
	{
		OnServer(p =>
		{
			p.U.storyline.Clear();
			p.U.storyline.AddRange(line);
		});
		Sync();
	}

	// A hero of the line-up dragged onto an empty cell stands there after a relogin.
	[Fact]
	public void AHeroDraggedToAnEmptyCellStaysThereAfterARelogin()
	{
		EnsureMainMenu();
		var line = Me.U.storyline.ToList();
		Lineup lead = line.First(l => l.position == 1);
		int empty = Enumerable.Range(1, 9).First(site => line.All(l => l.position > 9 || l.site != site));
		OpenTeam();
		// the guide's tip and the help's text wait for the guide and btn_help
		Assert.Null(Find("ui_scene_team(Clone)/pgo_guidetip") ?? Find("ui_scene_team(Clone)/mltext_helpcontent"));
		string model = WaitFor(Grid + (lead.site - 1)).GetComponent<HeroModel>().model.name;
		Drag(Grid + (lead.site - 1) + "/" + model, Grid + (empty - 1));
		SaveTeam();
		Assert.Equal(empty, Me.U.storyline.Single(l => l.id == lead.id).site);

		Click("ui_scene_main_menu(Clone)/texture_player");
		Click("ui_widget_userinfo_base(Clone)/but_logout");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		WaitState("StateLogin");
		EnsureMainMenu();
		OpenTeam();
		Assert.NotNull(WaitFor(Grid + (empty - 1) + "/" + model));
		Assert.Null(Find(Grid + (lead.site - 1) + "/" + model));
		SaveTeam();
		Restore(line);
	}

	// A hero pressed in the list comes out as a model; dropped on an empty cell, it joins the line-up.
	[Fact]
	public void AHeroDraggedFromTheListOntoAnEmptyCellJoinsTheLineup()
	{
		EnsureMainMenu();
		var line = Me.U.storyline.ToList();
		Lineup off = line.Last(l => l.position > 1 && l.position <= 9);
		OnServer(p => p.U.storyline.RemoveAll(l => l.id == off.id));
		Sync();
		int empty = Enumerable.Range(1, 9).First(site => Me.U.storyline.All(l => l.position > 9 || l.site != site));
		OpenTeam();
		List<HeroItem4Team> tiles = WaitFor("Grid_Hero").GetComponentsInChildren<HeroItem4Team>().ToList();
		Drag("Grid_Hero/pgo_hero_item(Clone)#" + (tiles.FindIndex(h => h.userCardData.id == off.id) + 1), Grid + (empty - 1));
		SaveTeam();
		Assert.Equal(empty, Me.U.storyline.Single(l => l.id == off.id).site);
		Restore(line);
	}
}
