// Tests of PvE: the story map and its stage info, through the game's own screens and the server
// stand-in, and the rules they rest on.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static GameHarness;

public class PveTests
{
	internal const string StageInfo = "ui_widget_stage_info(Clone)/";
	internal const string StageSelect = "ui_scene_stage_select(Clone)/";
	const string Chapter1 = "ChapterRoot/Chapter_1/ActiveObj/Btn_1";

	// The player's way to a stage of the newest chapter: adventure, quest, the stage on the map.
	internal static void OpenStage(string point, bool fromCity = true)
	{
		if (fromCity)
			OpenMap();
		// the stages take taps once the map's camera has come to rest on the newest one
		Until(() => Find("stages/" + point) != null && Find("stages/" + point).GetComponents<UIEventListener>().Any(l => l.onClick != null), "the map");
		Click("stages/" + point);
		WaitFor(StageInfo + "Label_title");
	}

	// The map reopens the info of the stage last chosen (left open, or fought from it): closed.
	static void CloseStageInfo()
	{
		if (Find(StageInfo + "Btn_Close") == null)
			return;
		Click(StageInfo + "Btn_Close");
		Until(() => Find(StageInfo + "Label_title") == null, "the stage info to close");
	}

	internal static void OpenMap()
	{
		EnsureMainMenu();
		Click("btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_quest");
		// once the second chapter is open the quest button shows the chapters first
		Until(() => InState("StateStageSelect") || Find(Chapter1) != null, "the map or the chapters");
		if (!InState("StateStageSelect"))
			Click(Chapter1);
		WaitState("StateStageSelect");
	}

	// A stage cleared with three stars is swept from its info (from player level 10): one sweep
	// spends a sweep ticket and the stage's stamina and brings its spoils at once, which the result
	// screen lists.
	[Fact]
	public void AThreeStarStageIsSweptWithATicket()
	{
		EnsureMainMenu();
		int level = 0, exp = 0;
		UserCardData hero = null;
		int[] was = null;
		OnServer(p =>
		{
			level = p.U.level;
			exp = p.U.exp;
			// a level whose next asks more than the sweep's experience, so no level-up adds stamina
			p.U.level = System.Math.Max(20, level);
			p.U.exp = 0;
			// a hero of the story line-up at level 1, to rise with the sweep's hero experience
			hero = p.D.userCard[p.U.storyline[0].id];
			was = new[] { hero.level, hero.exp };
			hero.level = 1;
			hero.exp = 0;
			p.D.userStory[1101] = new Card2pb.UserStory { story_id = 1101, score = 3 };
			p.Give(RewardType.Item, GameInfoDatabase.sweepTicketItemID, 1);
			p.AP = 60;
		});
		try
		{
			EnsureMainMenu();
			Sync();
			OpenStage("point01");
			int tickets = Me.ItemCount(GameInfoDatabase.sweepTicketItemID), money = Me.U.money;
			Click(StageInfo + "RightInfoRoot/Btn_Sweep");
			Click("ui_widget_sweep_choice(Clone)/Btn_Sweep1");
			WaitFor("ui_widget_sweep_result(Clone)");
			Assert.Equal(tickets - 1, Me.ItemCount(GameInfoDatabase.sweepTicketItemID));
			Assert.Equal(54, Me.AP);
			Assert.True(Me.U.money > money);
			// the sweep's row: the stage's spoils, its gold among them
			Until(() => Label("ui_widget_sweep_result(Clone)/Scroll View/Item_1/Obj_TextInfo/Label_Gold") == "200", "the sweep's gold");
			// its experience to the line-up's heroes, the player's own (ten a stamina point) to him
			Assert.True(hero.level > 1);
			Assert.Equal(60, Me.U.exp);
		}
		finally
		{
			OnServer(p => { p.U.level = level; p.U.exp = exp; hero.level = was[0]; hero.exp = was[1]; });
		}
	}

	// A far stage of the second chapter's map (2407) opens its info, which names it, its stamina
	// and its rewards; it has its battle map: it is fought to its end and left to the map.
	[Fact]
	public void AFarStageOfTheSecondChapterOpensItsInfoAndIsFoughtAndLeft()
	{
		EnsureMainMenu();
		var added = new List<int>();
		int level = 0;
		OnServer(p =>
		{
			// the second chapter opens at player level 5
			level = p.U.level;
			p.U.level = System.Math.Max(5, level);
			foreach (int id in new[] { 1101, 1102, 1103, 1104, 1105, 1106, 2101, 2102, 2103, 2104, 2404, 2407 })
				if (!p.D.userStory.ContainsKey(id))
				{
					p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 };
					added.Add(id);
				}
		});
		try
		{
			Sync();
			Click("btn_fight");
			Click("ui_widget_adventure_battle_menu(Clone)/btn_quest");
			Click(WaitFor("ChapterRoot/Chapter_2/ActiveObj/Btn_2"));
			WaitState("StateStageSelect");
			CloseStageInfo();
			OpenStage("point06", false);
			Assert.Equal("The Ash Fields", Label(StageSelect + "label_title"));
			Assert.Equal("The Black Tower", Label(StageInfo + "Label_title"));
			Assert.Equal("-6", Label(StageInfo + "RightInfoRoot/EnergyNum"));
			Assert.NotNull(Find(StageInfo + "LeftInfoRoot/Obj_RewardItem/r_1/RewardItem"));
			BattleTests.StartBattle();
			BattleTests.FightUntil(() => InState("VictoryShowPvE") || InState("StateBattleFail"), "the battle's end");
			BattleTests.LeaveTo(InState("VictoryShowPvE") ? BattleTests.Win + "btn_leave" : "battle_fail(Clone)/btn_continue", "StateStageSelect");
			CloseStageInfo();
		}
		finally
		{
			OnServer(p =>
			{
				p.U.level = level;
				added.ForEach(id => p.D.userStory.Remove(id));
			});
		}
	}

	// The chapters' map in a mode with fewer chapters than the map's slots (very hard, opened by
	// hard chapter 2's last stage, has none here) shows those slots locked.
	[Fact]
	public void TheChaptersMapLocksTheSlotsAModeHasNoChapterFor()
	{
		EnsureMainMenu();
		var added = new List<int>();
		int level = 0;
		OnServer(p =>
		{
			level = p.U.level;
			p.U.level = System.Math.Max(5, level);
			foreach (int id in new[] { 1101, 1102, 1103, 1104, 1105, 1106, 23070 })
				if (!p.D.userStory.ContainsKey(id))
				{
					p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 };
					added.Add(id);
				}
		});
		try
		{
			Sync();
			Click("btn_fight");
			Click("ui_widget_adventure_battle_menu(Clone)/btn_quest");
			WaitFor(Chapter1);
			NoException(() => Click("ui_widget_world_map(Clone)/btn_very_hard"));
			Assert.True(Find("ChapterRoot/Chapter_1/LockIcon").activeSelf);
			Assert.True(Find("ChapterRoot/Chapter_2/LockIcon").activeSelf);
			Click("ui_widget_world_map(Clone)/btn_back");
		}
		finally
		{
			StateStageSelect.InHardDiff = 0;
			OnServer(p =>
			{
				p.U.level = level;
				added.ForEach(id => p.D.userStory.Remove(id));
			});
		}
	}

	// A hard stage's info opened from a hero's shard sources (Aldric's shards drop in hard stage
	// 1-2) starts no battle once the day's tries are spent, as its counter shows.
	[Fact]
	public void AHardStageFromTheShardSourcesStartsNoBattleWithNoTriesLeft()
	{
		EnsureMainMenu();
		bool added = false;
		OnServer(p =>
		{
			if (!p.D.userStory.ContainsKey(1202))
			{
				p.D.userStory[1202] = new Card2pb.UserStory { story_id = 1202, score = 1 };
				added = true;
			}
			p.U.zhixian.RemoveAll(z => z.chapter_id == 101 && z.stage_id == 2);
			p.U.zhixian.Add(new Card2pb.ZhiXian { chapter_id = 101, stage_id = 2, times = 3 });
			p.AP = 60;
		});
		try
		{
			Sync();
			HeroesTests.OpenHero(1001);
			Click("ui_scene_hero(Clone)/Toggle_4");
			WaitState("StateHeroUpgrade");
			Click("btn_stone_source");
			UnityEngine.GameObject row = null;
			Until(() => (row = Find("source_popbox(Clone)/source_grid")?.GetComponentsInChildren<SourceBoxItem>()
				.FirstOrDefault(s => s.GetComponentsInChildren<UILabel>().Any(l => l.text == "1-2 Raider Chief"))?.gameObject) != null, "the hard stage's row");
			Click(row);
			WaitFor(StageInfo + "Label_LeftTime");
			Assert.Equal("0[FEFACD]/3", Label(StageInfo + "Label_LeftTime"));
			Click(StageInfo + "RightInfoRoot/Btn_Fight");
			Wait(2f);
			Assert.False(InState("StateBattleManager"));
			// the row's tap reaches its listener and, by name, the row's own OnClick: two infos
			while (Find(StageInfo + "Btn_Close") != null)
				Click(StageInfo + "Btn_Close");
		}
		finally
		{
			OnServer(p =>
			{
				p.U.zhixian.RemoveAll(z => z.chapter_id == 101 && z.stage_id == 2);
				if (added)
					p.D.userStory.Remove(1202);
			});
		}
	}

	// The hard chapter opens once the first chapter's boss stage is cleared; a hard stage is fought
	// at most three times a day: a win spends one of the day's tries (the server's record, which
	// the info's counter shows), and with none left its fight button asks for a reset, which a
	// player without VIP cannot buy.
	[Fact]
	public void AHardStageSpendsTheDaysTriesAndThenAsksForAReset()
	{
		EnsureMainMenu();
		int vip = 0;
		OnServer(p =>
		{
			vip = p.U.vip;
			p.U.vip = 0;
			foreach (int id in new[] { 1101, 1102, 1103, 1104 })
				if (!p.D.userStory.ContainsKey(id))
					p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 };
			p.U.zhixian.RemoveAll(z => z.chapter_id == 101);
			p.AP = 60;
		});
		try
		{
			Sync();
			OpenStage("point01");
			Click(StageInfo + "Btn_Close");
			Click(StageSelect + "btn_hard");
			Until(() => Label(StageSelect + "label_title") == "The Border Keeps (hard)", "the hard chapter");
			OpenStage("point01", false);
			Assert.Equal("Keep Gate", Label(StageInfo + "Label_title"));
			Assert.Equal("3[FEFACD]/3", Label(StageInfo + "Label_LeftTime"));
			BattleTests.StartBattle();
			BattleTests.FightUntil(() => InState("VictoryShowPvE"), "the victory");
			Assert.Equal(1, Me.U.zhixian.Find(z => z.chapter_id == 101 && z.stage_id == 1).times);
			BattleTests.LeaveTo(BattleTests.Win + "btn_leave", "StateStageSelect");
			// the city's quest button (the second chapter locked) opens the chapter of the mode kept
			OpenMap();
			Until(() => Label(StageSelect + "label_title") == "The Border Keeps (hard)", "the hard chapter kept");

			OnServer(p => p.U.zhixian.Find(z => z.chapter_id == 101 && z.stage_id == 1).times = 3);
			Sync();
			OpenStage("point01", false);
			Assert.Equal("0[FEFACD]/3", Label(StageInfo + "Label_LeftTime"));
			Click(StageInfo + "RightInfoRoot/Btn_Fight");
			// no VIP level allows a reset: the box leads to the recharge screen, the tries stay spent
			Click("ui_widget_warning_box2(Clone)/btn_right");
			WaitFor("ui_widget_recharge(Clone)");
			Assert.Equal(3, Me.U.zhixian.Find(z => z.chapter_id == 101 && z.stage_id == 1).times);
			Assert.False(InState("StateBattleManager"));
			Click("ui_widget_recharge(Clone)/Btn_Close");
			Click(StageInfo + "Btn_Close");
			Click(StageSelect + "btn_normal");
			Until(() => Label(StageSelect + "label_title") == "The Border Keeps", "the normal chapter");
		}
		finally
		{
			StateStageSelect.InHardDiff = 0;
			OnServer(p => p.U.vip = vip);
		}
	}
}

public class PveTowerTests
{
	const string Tower = "ui_tower_2d(Clone)/";

	// The tower from the main city, with the floor last cleared and the highest one ever cleared;
	// its enemies are placed without an exception.
	internal static void OpenTower(int cleared, int highest)
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.farm_exp = cleared;
			p.U.farm_level = highest;
			p.U.farm_thief_number = 0;
		});
		Sync();
		NoException(() =>
		{
			Click("btn_tower");
			WaitState("StateTower");
			Wait(1);
		});
	}

	// The tower from the city shows the highest floor cleared; its next floor is fought, and the
	// win climbs the tower (the server's record), brings the floor's spoils, and leads back to the
	// tower, which now shows the floor won.
	[Fact]
	public void AFloorWonClimbsTheTower()
	{
		OpenTower(7000001, 7000001);
		Until(() => Label(Tower + "label_wavecount") == "1", "the tower's floor");
		int money = Me.U.money;
		// the achievements popup waits for its button; the attack is on the enemy panel
		Assert.Null(Find(Tower + "pgo_reward_info"));
		Click(Tower + "pgo_panel_enemy/btn_attack");
		Until(() => InState("StateBattleMain"), "the battle", 60);
		BattleTests.FightUntil(() => Find("ui_rewardshow(Clone)/btn_ok") != null, "the floor's spoils");
		Assert.Equal(7000002, Me.U.farm_exp);
		Assert.Equal(7000002, Me.U.farm_level);
		Assert.True(Me.U.money > money);
		Click("ui_rewardshow(Clone)/btn_ok");
		WaitState("StateTower", 60);
		Until(() => Label(Tower + "label_wavecount") == "2", "the floor won");
	}

	// A floor's treasure waits until it is opened (once: the floor's boss reward); a reset takes
	// the climb back to the foot of the tower, the first of the day free; a player without VIP has
	// no second one, which the tower refuses without asking the server. The tower on a new day (the
	// client's refresh finds the player's day past) of a player without a guild (a member's day
	// brings the rob-star tries in the same field) shows the day's reset, the one used the day
	// before given back.
	[Fact]
	public void TheTreasureOpensOnceAndAResetIsFreeOnceADay()
	{
		EnsureMainMenu();
		int vip = 0;
		OnServer(p =>
		{
			vip = p.U.vip;
			p.U.vip = 0;
			if (p.U.sociaty_id > 0)
				Api.Leave(Api.GuildOf(p), p);
			p.U.rob_star = 1;
			p.U.now_day--;
			p.U.farm_exp = 7000003;
			p.U.farm_level = 7000003;
			p.U.farm_thief_number = 1;
		});
		try
		{
			Sync();
			Click("btn_tower");
			WaitState("StateTower");
			long money = Me.U.money, gems = Me.U.gem;
			// at the chest no attack shows
			Assert.DoesNotContain(Find("ui_tower_2d(Clone)").GetComponentsInChildren<UnityEngine.Transform>(), t => t.name == "btn_attack");
			Click(Tower + "pgo_panel_treasure/btn_treasure");
			WaitFor("ui_rewardshow(Clone)/btn_ok");
			Assert.Equal(0, Me.U.farm_thief_number);
			Assert.Equal(money + 500, Me.U.money);
			Click("ui_rewardshow(Clone)/btn_ok");
			Settle();
			Until(() => Label(Tower + "label_reset_time") != string.Empty, "the resets shown");
			Assert.Equal("1/1", Label(Tower + "label_reset_time"));

			gems = Me.U.gem;
			Click(Tower + "btn_reset");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			Until(() => Me.U.farm_exp == 7000000, "the reset");
			Assert.Equal(gems, Me.U.gem);
			Assert.Equal(1, Me.U.rob_star);
			Until(() => Label(Tower + "label_reset_time") == "0/1", "the day's reset used");
			Settle();
			Click(Tower + "btn_reset");
			Frames(5);
			Assert.Null(Find("ui_widget_warning_box2(Clone)/btn_right"));
			Assert.Equal(1, Me.U.rob_star);
		}
		finally
		{
			OnServer(p => p.U.vip = vip);
		}
	}

	// After a reset the floors up to the highest ever cleared are swept at once: each floor brings
	// its spoils, a row each on the result, and the climb goes on from the highest floor.
	[Fact]
	public void TheSweepClearsTheFloorsUpToTheHighestCleared()
	{
		OpenTower(7000000, 7000002);
		long money = Me.U.money;
		Click(Tower + "btn_refresh");
		WaitFor("ui_widget_sweep_result(Clone)/Scroll View/Item_2");
		Assert.Null(Find("ui_widget_sweep_result(Clone)/Scroll View/Item_3"));
		Assert.Equal(7000002, Me.U.farm_exp);
		Assert.Equal(money + 400, Me.U.money);
		Click("ui_widget_sweep_result(Clone)/Btn_Close");
		Until(() => Find("ui_widget_sweep_result(Clone)") == null, "the result to close");
		Assert.Equal("T-3", Label(Tower + "label_rewarddesc"));
	}
}

public class PveEventTests
{
	const string Events = "ui_widget_events_story(Clone)/";

	// Adventure > trial lists the event chapters with the day's tries left; a chapter opens its
	// stage's info, and a win there spends one of the day's tries (the server's record, shown again
	// in the list). The trial (is_challenge 2) has no star rules: won with fewer than 3 stars, it
	// is swept, with a ticket and a try.
	[Fact]
	public void AnEventStageWonSpendsOneOfTheDaysTries()
	{
		EnsureMainMenu();
		int level = 0, exp = 0;
		OnServer(p =>
		{
			Api.EventStages(p);
			p.AP = 60;
			level = p.U.level;
			exp = p.U.exp;
			// sweeps from level 10; at 20 neither the win's nor the sweep's experience levels up
			p.U.level = System.Math.Max(20, level);
			p.U.exp = 0;
			p.Give(RewardType.Item, GameInfoDatabase.sweepTicketItemID, 1);
		});
		try
		{
			Sync();
			Click("btn_fight");
			Click("ui_widget_adventure_battle_menu(Clone)/btn_trial");
			string row = Events + "scrollview_proving_trial/chapter_grid/ui_proving_trial_scrollitem(Clone)/";
			WaitFor(row + "label_name");
			Assert.Equal("Trial of Steel", Label(row + "label_name"));
			Click(row.TrimEnd('/'));
			WaitFor(PveTests.StageInfo + "Label_title");
			Assert.Equal("3", Label(PveTests.StageInfo + "Label_LeftTime"));
			BattleTests.StartBattle();
			BattleTests.FightUntil(() => InState("VictoryShowPvE"), "the victory");
			Assert.Equal(2, Me.U.activitystage.Find(a => a.id == 2001).lavetime);
			BattleTests.LeaveTo(BattleTests.Win + "btn_leave", "StateMainStage");
			WaitFor(row + "label_name");
			Click(row.TrimEnd('/'));
			Until(() => Label(PveTests.StageInfo + "Label_LeftTime") == "2", "the tries left");
			Assert.True(Me.D.userStory[200101].score < 3);
			int tickets = Me.ItemCount(GameInfoDatabase.sweepTicketItemID);
			Click(PveTests.StageInfo + "RightInfoRoot/Btn_Sweep");
			Click("ui_widget_sweep_choice(Clone)/Btn_Sweep1");
			WaitFor("ui_widget_sweep_result(Clone)/Scroll View/Item_1");
			Assert.Equal(1, Me.U.activitystage.Find(a => a.id == 2001).lavetime);
			Assert.Equal(tickets - 1, Me.ItemCount(GameInfoDatabase.sweepTicketItemID));
			Click("ui_widget_sweep_result(Clone)/Btn_Close");
			Click("ui_widget_sweep_choice(Clone)/Btn_Close");
			Until(() => Label(PveTests.StageInfo + "Label_LeftTime") == "1", "the try swept");
			// back to the list, and from there to the city
			Click(PveTests.StageInfo + "Btn_Return");
			WaitFor(row + "label_name");
			Click(Events + "btn_back");
			Until(() => Find(Events + "btn_back") == null, "the list to close");
		}
		finally
		{
			OnServer(p => { p.U.level = level; p.U.exp = exp; });
		}
	}

	// With none of the day's tries left the stage (won before) is neither swept, with the sweep
	// choice's tip, nor fought, with a box, before any request: no battle, no logout, the stamina
	// and the ticket stay.
	[Fact]
	public void AnEventStageWithoutTriesLeftIsNotFought()
	{
		EnsureMainMenu();
		int level = 0;
		OnServer(p =>
		{
			Api.EventStages(p);
			p.U.activitystage.Find(a => a.id == 2001).lavetime = 0;
			p.AP = 60;
			level = p.U.level;
			p.U.level = System.Math.Max(10, level);
			if (!p.D.userStory.ContainsKey(200101))
				p.D.userStory[200101] = new Card2pb.UserStory { story_id = 200101, score = 1 };
			p.Give(RewardType.Item, GameInfoDatabase.sweepTicketItemID, 1);
		});
		try
		{
			Sync();
			Click("btn_fight");
			Click("ui_widget_adventure_battle_menu(Clone)/btn_trial");
			string row = Events + "scrollview_proving_trial/chapter_grid/ui_proving_trial_scrollitem(Clone)";
			WaitFor(row + "/label_name");
			Click(row);
			WaitFor(PveTests.StageInfo + "Label_title");
			Assert.Equal("0", Label(PveTests.StageInfo + "Label_LeftTime"));
			int tickets = Me.ItemCount(GameInfoDatabase.sweepTicketItemID);
			Click(PveTests.StageInfo + "RightInfoRoot/Btn_Sweep");
			System.Console.WriteLine("-- the sweep at 0 --");
			Click("ui_widget_sweep_choice(Clone)/Btn_Sweep1");
			Until(() => Label("ui_floatTextBox(Clone)/label_text") == "No tries left today. ", "the tip");
			Settle();
			string log = Recent(100);
			Assert.DoesNotContain("Story/clean", log.Substring(log.LastIndexOf("-- the sweep at 0 --")));
			Assert.Null(Find("ui_widget_warning_box(Clone)"));
			Assert.Equal(tickets, Me.ItemCount(GameInfoDatabase.sweepTicketItemID));
			Click("ui_widget_sweep_choice(Clone)/Btn_Close");
			Click(PveTests.StageInfo + "RightInfoRoot/Btn_Fight");
			Click("ui_widget_warning_box(Clone)/btn_ok");
			Settle();
			Assert.False(InState("StateBattleManager"));
			Assert.Equal(60, Me.AP);
			Click(PveTests.StageInfo + "Btn_Return");
			WaitFor(row + "/label_name");
			Click(Events + "btn_back");
			Until(() => Find(Events + "btn_back") == null, "the list to close");
		}
		finally
		{
			OnServer(p => { Api.EventStages(p); p.U.level = level; });
		}
	}
}

public class PveBoxTests
{
	const string Box = PveTests.StageSelect + "mbox/";

	// A chapter's first star box opens once the chapter has its stars (5): a tap brings its reward
	// (pack 11: 2,000 gold, 10 gems) once; the open box takes no second claim.
	[Fact]
	public void AChapterStarBoxOpensOnceWithTheChaptersStars()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			foreach (int id in new[] { 1101, 1102 })
			{
				Card2pb.UserStory done;
				if (!p.D.userStory.TryGetValue(id, out done))
					p.D.userStory[id] = done = new Card2pb.UserStory { story_id = id };
				done.score = 3;
			}
			p.D.userStoryChapterReward.Remove(1);
		});
		Sync();
		long money = Me.U.money, gems = Me.U.gem;
		PveTests.OpenMap();
		Click(PveTests.StageSelect + "widget_starrewarditem_1");
		WaitFor("ui_rewardshow(Clone)");
		Assert.Equal(new[] { 1 }, Me.D.userStoryChapterReward[1].box);
		Assert.Equal(money + 2000, Me.U.money);
		Assert.Equal(gems + 10, Me.U.gem);
		Click(PveTests.StageSelect + "widget_starrewarditem_1");
		Wait(1f);
		Assert.Equal(money + 2000, Me.U.money);
	}

	// A magic box found on a boss stage's first clear is offered on the story map; asked, the
	// player's friend opens it, and a tap on it brings the magic box table's reward.
	[Fact]
	public void AFriendOpensTheMagicBoxFoundOnTheMap()
	{
		EnsureMainMenu();
		const long friend = -60;
		OnServer(p =>
		{
			// the box comes with the first clear of the chapter's boss stage
			foreach (int id in new[] { 1101, 1102, 1103, 1104 })
				if (!p.D.userStory.ContainsKey(id))
					p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 };
			p.Friends[friend] = new Player.FriendState();
			p.U.boxinfo = null;
			Api.FindBox(p, Tables.Story.storyStage.Find(s => s.id == 1104), true);
		});
		try
		{
			Sync();
			int money = Me.U.money;
			PveTests.OpenMap();
			Assert.Contains("magic box", Label("panel_find_mbox/Label_msg"));
			Click("panel_find_mbox/button_ok");
			Until(() => Me.U.boxinfo.player_count == 1, "the friend's help");
			Until(() => Label(Box + "time") == MLString.Text00129, "the open box");
			Click(Box + "button_icon");
			WaitFor("ui_magicbox_reward(Clone)");
			Assert.Equal(0, Me.U.boxinfo.box_id);
			Assert.Equal(money + 5000, Me.U.money);
			Assert.NotNull(WithLabel("ui_magicbox_reward(Clone)/ScrollView_Content/GiftItemRoot", "5000"));
			Click("ui_magicbox_reward(Clone)/Btn_Close");
			Until(() => Find("ui_magicbox_reward(Clone)") == null, "the reward window to close");
		}
		finally
		{
			OnServer(p => { p.Friends.Remove(friend); p.U.boxinfo = new Card2pb.BoxInfo(); });
		}
	}
}
