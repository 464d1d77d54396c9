// Tests of the team screen's grid (job 31): heroes moved by a finger's drag of their 3D models.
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

	// Job 31: a hero of the line-up dragged onto an empty cell stands there after a relogin.
	[Fact]
	public void AHeroDraggedToAnEmptyCellStaysThereAfterARelogin()
	{
		EnsureMainMenu();
		Lineup lead = Me.U.storyline.First(l => l.position == 1);
		int empty = Enumerable.Range(1, 9).First(site => Me.U.storyline.All(l => l.position > 9 || l.site != site));
		OpenTeam();
		string model = WaitFor(Grid + (lead.site - 1)).GetComponent<HeroModel>().model.name;
		new Commands(System.Console.Out) { FramesPerSecond = 0 }.Drag(Grid + (lead.site - 1) + "/" + model, Grid + (empty - 1));
		Click("ui_scene_team(Clone)/btn_back");
		WaitState("StateMainStage");
		Settle();
		Assert.Equal(empty, Me.U.storyline.Single(l => l.id == lead.id).site);

		Click("ui_scene_main_menu(Clone)/texture_player");
		Click("ui_widget_userinfo_base(Clone)/but_logout");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		WaitState("StateLogin");
		EnsureMainMenu();
		OpenTeam();
		Assert.NotNull(WaitFor(Grid + (empty - 1) + "/" + model));
		Assert.Null(Find(Grid + (lead.site - 1) + "/" + model));
		Click("ui_scene_team(Clone)/btn_back");
		WaitState("StateMainStage");
	}
}
