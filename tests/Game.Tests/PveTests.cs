// Tests of the PvE jobs (jobs.md §9): the story map and its stage info, through the game's own
// screens and the server stand-in, and the rules they rest on.
using System.Linq;
using Xunit;
using static GameHarness;

public class PveTests
{
	internal const string StageInfo = "ui_widget_stage_info(Clone)/";
	internal const string StageSelect = "ui_scene_stage_select(Clone)/";

	// The player's way to a stage of the newest chapter: adventure, quest, the stage on the map.
	internal static void OpenStage(string point)
	{
		EnsureMainMenu();
		Click("btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_quest");
		WaitState("StateStageSelect");
		// the stages take taps once the map's camera has come to rest on the newest one
		Until(() => Find("stages/" + point) != null && Find("stages/" + point).GetComponents<UIEventListener>().Any(l => l.onClick != null), "the map");
		Click("stages/" + point);
		WaitFor(StageInfo + "Label_title");
	}

	// Job 60: the chapter's map shows its stages as far as they are open; a stage's info names it,
	// its stamina and its rewards.
	[Fact]
	public void StageMapOpensTheStageInfo()
	{
		OpenStage("point01");
		Assert.Equal("The Border Keeps", Label(StageSelect + "label_title"));
		Assert.Equal("The Ford", Label(StageInfo + "Label_title"));
		Assert.Equal("-6", Label(StageInfo + "RightInfoRoot/EnergyNum"));
		Assert.NotNull(Find(StageInfo + "LeftInfoRoot/Obj_RewardItem/r_1/RewardItem"));
		Click(StageInfo + "Btn_Close");
		Until(() => Find(StageInfo + "Label_title") == null, "the stage info to close");
		if (!Me.D.userStory.ContainsKey(1103))
			Assert.Null(Find("stages/point04"));
	}
}
