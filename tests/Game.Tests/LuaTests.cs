// Tests of the story dialogue: the stage's Lua script (Lua/en/01101l.lua, after dialog_core.lua)
// run by ScriptManager through the dialog and scene bindings, shown by DialogManager's dialogue
// box.
using System;
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class LuaTests
{
	const string Box = "dialog_model_2d(Clone)/";
	const string FirstLine = "Raiders at the ford! Hold the line until the bells ring.";
	const string WinLine = "The ford is ours. Tend the wounded.";

	// Waits for the line to be typed out whole; returns its speaker.
	static string Line(string text, float timeout = 60)
	{
		Until(() => Label(Box + "label_text") == text, "the line \"" + text + "\"", timeout);
		return Label(Box + "label_name");
	}

	static void Next()
	{
		Click(Box + "button_fullscreen");
	}

	// Stage 1101 fought as for the first time (the dialogue plays only while a stage is not cleared;
	// its clearing is set back as it was afterwards): from its stage info to the first line. The
	// clears from 1104 on (chapter 2 open: the quest button opens the chapter list instead of the
	// map) are set aside meanwhile too, and so are treasures the heroes wear (a first-time player
	// has none).
	static void FirstPlay(Action battle)
	{
		EnsureMainMenu();
		UserStory cleared = null;
		List<KeyValuePair<int, UserStory>> later = null;
		List<KeyValuePair<UserCard, int>> wearing = null;
		OnServer(p =>
		{
			wearing = p.D.userCard.Values.Where(c => c.goods != 0).Select(c => new KeyValuePair<UserCard, int>(c, c.goods)).ToList();
			foreach (KeyValuePair<UserCard, int> w in wearing)
				Wear(p, w.Key, w.Value, false);
			p.D.userStory.TryGetValue(1101, out cleared);
			p.D.userStory.Remove(1101);
			later = p.D.userStory.Where(s => s.Key >= 1104).ToList();
			foreach (KeyValuePair<int, UserStory> s in later)
				p.D.userStory.Remove(s.Key);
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
			Assert.Equal("Aldric", Line(FirstLine));
			Assert.False(InState("StateBattleMain"));
			battle();
		}
		finally
		{
			OnServer(p =>
			{
				if (cleared != null && !p.D.userStory.ContainsKey(1101))
					p.D.userStory[1101] = cleared;
				foreach (KeyValuePair<int, UserStory> s in later)
					p.D.userStory[s.Key] = s.Value;
				foreach (KeyValuePair<UserCard, int> w in wearing)
					Wear(p, w.Key, w.Value, true);
			});
			Sync();
			ToMainMenu();
		}
	}

	static void Wear(Player p, UserCard card, int goods, bool on)
	{
		UserEquipGoods g;
		card.goods = on ? goods : 0;
		if (p.D.userEquipGoods.TryGetValue(goods, out g))
			g.card_id = on ? card.id : 0;
	}

	// The stage's start_battle dialogue opens its first play; the battle begins only after it, and
	// its win dialogue comes before the victory screen. "hero" speaks as the player's lead hero.
	[Fact]
	public void StageDialogueFramesTheFirstBattle()
	{
		FirstPlay(() =>
		{
			Next();
			int lead = Me.U.storyline.Find(l => l.position == 1).id;
			Assert.Equal(GameRuntimeData.FindUserCard(lead).Card.name(), Line("By the Law, none of them crosses this river."));
			Next();
			WaitState("StateBattleMain");
			Assert.Null(Find(Box + "label_text"));

			Line(WinLine, 180);
			Assert.False(InState("VictoryShowPvE"));
			Next();
			Assert.Equal("Aldric", Line("They will be back, and with more than torches."));
			Next();
			WaitState("VictoryShowPvE");
			Assert.True(Me.D.userStory.ContainsKey(1101));
		});
	}

	// The skip button drops the rest of the dialogue and starts the battle at once; the win dialogue
	// of the same battle still plays (skipping ends with the dialogue skipped).
	[Fact]
	public void SkippedDialogueStartsTheBattleAtOnce()
	{
		FirstPlay(() =>
		{
			Click(Box + "button_skip");
			WaitState("StateBattleMain");
			Assert.Null(Find(Box + "label_text"));

			Line(WinLine, 180);
			Next();
			Line("They will be back, and with more than torches.");
			Next();
			WaitState("VictoryShowPvE");
		});
	}
}
