// Tests of the story dialogue (jobs.md §13 job 89, §16): the stage's Lua script (Lua/en/01101l.lua,
// after dialog_core.lua) run by ScriptManager through the dialog and scene bindings, shown by
// DialogManager's dialogue box.
using Card2pb;
using Xunit;
using static GameHarness;

public class LuaTests
{
	const string Box = "dialog_model_2d(Clone)/";

	// Waits for the line to be typed out whole; returns its speaker.
	static string Line(string text)
	{
		Until(() => Label(Box + "label_text") == text, "the line \"" + text + "\"", 60);
		return Label(Box + "label_name");
	}

	static void Next()
	{
		Click(Box + "button_fullscreen");
	}

	// The stage's first play (a stage not yet cleared) opens with its start_battle dialogue; the
	// battle begins only after it, and its win dialogue comes before the victory screen. "hero"
	// speaks as the player's lead hero.
	[Fact]
	public void StageDialogueFramesTheFirstBattle()
	{
		EnsureMainMenu();
		UserStory cleared = null;
		OnServer(p =>
		{
			p.D.userStory.TryGetValue(1101, out cleared);
			p.D.userStory.Remove(1101);
			p.AP = 60;
		});
		try
		{
			Sync();
			PveTests.OpenStage("point01");
			Click(PveTests.StageInfo + "RightInfoRoot/Btn_Fight");
			Frames(2);
			if (Find("ui_widget_warning_box2(Clone)/btn_right") != null)
				Click("ui_widget_warning_box2(Clone)/btn_right");

			Assert.Equal("Aldric", Line("Raiders at the ford! Hold the line until the bells ring."));
			Assert.False(InState("StateBattleMain"));
			Next();
			int lead = Me.U.storyline.Find(l => l.position == 1).id;
			Assert.Equal(GameRuntimeData.FindUserCard(lead).Card.name(), Line("By the Law, none of them crosses this river."));
			Next();
			WaitState("StateBattleMain");
			Assert.Null(Find(Box + "label_text"));

			Until(() => Label(Box + "label_text") == "The ford is ours. Tend the wounded.", "the win dialogue", 180);
			Assert.False(InState("VictoryShowPvE"));
			Next();
			Assert.Equal("Aldric", Line("They will be back, and with more than torches."));
			Next();
			WaitState("VictoryShowPvE");
			Assert.True(Me.D.userStory.ContainsKey(1101));
		}
		finally
		{
			OnServer(p =>
			{
				if (cleared != null && !p.D.userStory.ContainsKey(1101))
					p.D.userStory[1101] = cleared;
			});
			Sync();
			ToMainMenu();
		}
	}
}
