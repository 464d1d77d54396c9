// Tests of the missions and events (achievements, daily missions and chests, seven-day targets,
// events, sign-in and gift codes), through the game's own screens.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class MissionsTests
{
	const string Daily = "ui_widget_DayMission(Clone)";
	/// <summary>
	/// This is the key of the friend mission in userActivity; claiming the mission removes the key,
	/// which the test uses as the sign that it was claimed.
	/// </summary>
	const int GoodNeighbour = 104;

	/// <summary>
	/// The grid is polled until it holds an active child whose Label_Title starts with the title,
	/// and the row from the last poll is returned. The prefix match allows the title to have text
	/// after it. Inactive pooled children are skipped, and a missing grid just means another poll.
	/// </summary>
	static GameObject MissionRow(string title)
	{
		GameObject row = null;
		Until(() =>
		{
			GameObject grid = Find(Daily + "/grid_daily");
			row = grid == null ? null : grid.transform.Cast<Transform>().Select(t => t.gameObject)
				.FirstOrDefault(g => g.activeInHierarchy && g.transform.Find("Label_Title").GetComponent<UILabel>().text.StartsWith(title));
			return row != null;
		}, "the mission " + title);
		return row;
	}

	/// <summary>
	/// The button is clicked only while the screen is absent, so a click that was lost gets retried
	/// and an open screen is not opened twice.
	/// </summary>
	static void OpenDaily()
	{
		EnsureMainMenu();
		Until(() =>
		{
			if (Find(Daily) == null)
				Click("ui_scene_main_menu(Clone)/btn_daymission");
			return Find(Daily) != null;
		}, "the daily missions");
	}

	[Fact]
	public void TheFriendMissionLeadsToFriendsAndIsClaimedForActivity()
	{
		EnsureMainMenu();
		// The test needs two NPCs, because it reads npcs[1]; with fewer in the area that index
		// throws.
		Player[] npcs = World.PlayersOf(Me.Area).Where(p => p.Acc.IsNpc).Take(2).ToArray();
		OnServer(p =>
		{
			// Math.Max keeps a level above 5 as it is.
			p.U.level = Math.Max(p.U.level, 5);
			foreach (Player n in npcs)
			{
				// Each friendship is recorded on both players, and the cleanup at the end removes
				// both sides.
				p.Friends[n.U.id] = new Player.FriendState();
				n.Friends[p.U.id] = new Player.FriendState();
			}
			// user_friend_num is kept equal to the size of the Friends map.
			p.U.user_friend_num = p.Friends.Count;
			// Progress starts at 0 so that the two gifts of stamina bring it to exactly 2, as
			// asserted below.
			p.D.userActivity[GoodNeighbour].currentTime = 0;
		});
		Sync();
		OpenDaily();
		Click(MissionRow("Good Neighbour").transform.Find("Btn_Goto_Daily").gameObject);
		WaitState("StateFriendMain");
		// The wait for npcs[1]'s name makes sure the list has loaded before the one-key give is
		// pressed.
		Until(() => WithLabel("ui_friend(Clone)/pro_panel_friend/scrollview_friend/wrap_friend", npcs[1].U.nickname) != null, "the friends");
		Click("ui_friend(Clone)/pro_panel_friend/btn_one_key_give");
		Until(() => npcs.All(n => Me.Friends[n.U.id].Sent), "stamina sent to both");
		Assert.Equal(2, Me.D.userActivity[GoodNeighbour].currentTime);

		// Activity and gold are captured before the claim so the rewards can be measured as
		// differences.
		long active = Me.U.active, gold = Me.U.money;
		OpenDaily();
		GameObject row = MissionRow("Good Neighbour");
		Assert.Equal("2/2", row.transform.Find("Label_Complete").GetComponent<UILabel>().text);
		// Now that the mission is complete, the same Btn_Goto_Daily button claims it instead of
		// leading away.
		Click(row.transform.Find("Btn_Goto_Daily").gameObject);
		Until(() => !Me.D.userActivity.ContainsKey(GoodNeighbour), "the mission claimed");
		Assert.Equal(active + 10, Me.U.active);
		Assert.True(Me.U.money > gold);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => Label(Daily + "/label_active") == Me.U.active.ToString(), "the activity shown");
		Click(Daily + "/btn_close");
		// The cleanup takes the player out of both NPCs' Friends, empties the player's own map and
		// zeroes the count.
		OnServer(p =>
		{
			foreach (Player n in npcs)
				n.Friends.Remove(p.U.id);
			p.Friends.Clear();
			p.U.user_friend_num = 0;
		});
	}

	[Fact]
	public void AChestOpensAtItsActivityOnlyOnce()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.vip = 0;
			// Activity is set one short of the value the first chest opens at later in this test,
			// and the cleared activeList means no chest is marked opened yet.
			p.U.active = 19;
			p.U.activeList.Clear();
		});
		Sync();
		OpenDaily();
		Click(Daily + "/btn_box1");
		Click("ui_stageSelect_boxRewardGet(Clone)/Btn_Get");
		// At 19 activity nothing should happen; the pause lets any reply arrive before the list is
		// checked to still be empty.
		Wait(1f);
		Assert.Empty(Me.U.activeList);
		Click("ui_stageSelect_boxRewardGet(Clone)/btn_close");
		Click(Daily + "/btn_close");

		OnServer(p => p.U.active = 20);
		Sync();
		OpenDaily();
		long gold = Me.U.money;
		Click(Daily + "/btn_box1");
		Click("ui_stageSelect_boxRewardGet(Clone)/Btn_Get");
		// activeList records opened chests by index, and 0 is the first chest.
		Until(() => Me.U.activeList.Contains(0), "the first chest opened");
		Assert.True(Me.U.money > gold);
		gold = Me.U.money;
		// The box must close by itself before it is opened again for the repeat attempt.
		Until(() => Find("ui_stageSelect_boxRewardGet(Clone)") == null, "the chest's box closed");
		Click(Daily + "/btn_box1");
		Click("ui_stageSelect_boxRewardGet(Clone)/Btn_Get");
		Wait(1f);
		// Gold captured after the first opening must not change on the second attempt.
		Assert.Equal(gold, Me.U.money);
		Click("ui_stageSelect_boxRewardGet(Clone)/btn_close");
		Click(Daily + "/btn_close");
	}

	const string Mission = "ui_widget_mission(Clone)";
	/// <summary>
	/// These two grids are the rows of the achievement tab and the bounty tab.
	/// </summary>
	const string Achievements = Mission + "/scrollview_achievement/grid_achievement", Bounties = Mission + "/scrollview_missionreward/grid_missionreward";

	/// <summary>
	/// The row is assigned inside the polled lambda, so it holds the match from the final,
	/// successful poll.
	/// </summary>
	static GameObject Row(string grid, string title)
	{
		GameObject row = null;
		Until(() => (row = WithLabel(grid, title)) != null, title);
		return row;
	}

	static void OpenMissions(string tab)
	{
		EnsureMainMenu();
		// A missions screen that is already open is closed first, so the tab click below lands on
		// a freshly opened screen.
		if (Find(Mission) != null)
			Click(Mission + "/btn_close");
		Until(() =>
		{
			if (Find(Mission) == null)
				Click("ui_scene_main_menu(Clone)/btn_daily_quest");
			return Find(Mission) != null;
		}, "the missions");
		Click(Mission + "/" + tab);
	}

	/// <summary>
	/// Sets the level and marks every userGrow entry unclaimed. It then takes the player out of the
	/// Friends of everyone in the area, clears the player's own map, and befriends the first
	/// `friends` NPCs both ways, keeping the count in step. Called with 0 friends, it only undoes
	/// friendships.
	/// </summary>
	static void ResetAchievements(int level, int friends)
	{
		EnsureMainMenu();
		Player[] npcs = World.PlayersOf(Me.Area).Where(p => p.Acc.IsNpc).Take(friends).ToArray();
		OnServer(p =>
		{
			p.U.level = level;
			foreach (Card2pb.UserGrow g in p.D.userGrow.Values)
				g.isreceive = 0;
			foreach (Player n in World.PlayersOf(p.Area))
				n.Friends.Remove(p.U.id);
			p.Friends.Clear();
			foreach (Player n in npcs)
			{
				p.Friends[n.U.id] = new Player.FriendState();
				n.Friends[p.U.id] = new Player.FriendState();
			}
			p.U.user_friend_num = p.Friends.Count;
		});
		Sync();
	}

	[Fact]
	public void AReachedAchievementIsClaimedOnce()
	{
		ResetAchievements(5, 0);
		OpenMissions("btn_achievement");
		GameObject row = Row(Achievements, "Rising Star");
		// The achievement tab must not show the bounty scroll view.
		Assert.Null(Find(Mission + "/scrollview_missionreward"));
		// At level 5 the Rising Star row reads "5/5".
		Assert.Equal("5/5", row.transform.Find("Label_Complete").GetComponent<UILabel>().text);
		long gold = Me.U.money;
		Click(row.transform.Find("Btn_Goto_Achieve").gameObject);
		Until(() => Me.D.userGrow[1].isreceive == 1, "the achievement claimed");
		Assert.Equal(gold + 5000, Me.U.money);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => WithLabel(Achievements, "Rising Star") == null, "the claimed achievement gone");
		Click(Mission + "/btn_close");
	}

	[Fact]
	public void OneKeyClaimsEveryReachedAchievementAndThenHasNone()
	{
		ResetAchievements(5, 3);
		OpenMissions("btn_achievement");
		Row(Achievements, "Well Liked");
		long gems = Me.U.gem;
		// A task counts as reached when its current_time is at least its time. The expected gem
		// gain adds up object_num over the type-2 details of every reached task, so two reached
		// tasks paying 20 and 30 expect 50 more gems.
		Card2pb.Task[] reached = Tables.Base.task.Where(t => Me.D.userGrow[t.id].current_time >= t.time).ToArray();
		int reward = reached.Sum(t => Player.RewardDetails(t.reward_id).Where(d => d.type == 2).Sum(d => d.object_num));
		Click(Mission + "/btn_onekey");
		Until(() => Me.D.userGrow[1].isreceive == 1 && Me.D.userGrow[4].isreceive == 1, "both achievements claimed");
		// Exactly the reached tasks, and no others, must end up claimed.
		foreach (Card2pb.Task t in Tables.Base.task)
			Assert.Equal(reached.Contains(t) ? 1 : 0, Me.D.userGrow[t.id].isreceive);
		Assert.Equal(gems + reward, Me.U.gem);
		Click("ui_rewardshow(Clone)/btn_ok");
		// A second one-key press has nothing left to claim, so only the tip box appears.
		Click(Mission + "/btn_onekey");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Click(Mission + "/btn_close");
		// The level is kept as it is and the friends are dropped, which leaves no NPC friendships
		// behind for later tests.
		ResetAchievements(Me.U.level, 0);
	}

	[Fact]
	public void ABountyIsFinishedWithGemsOrClaimedAfterItsBattle()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			// Every bounty gets star 1, and the second bounty is given state 1, which the claim
			// further down relies on. The 5 gems are below the cost of 10 shown on the row.
			Api.NewBounty(p);
			foreach (BountyTasks t in p.U.bounty_task)
				t.star = 1;
			p.U.bounty_task[1].state = 1;
			p.U.gem = 5;
		});
		Sync();
		OpenMissions("btn_missionreward");
		GameObject row = Row(Bounties, "Wolf Den");
		Assert.Null(Find(Mission + "/scrollview_achievement"));
		Assert.Equal("Cost: 10", row.transform.Find("Btn_FinishUseDiamond/Diamond").GetComponent<UILabel>().text);
		Click(row.transform.Find("Btn_FinishUseDiamond").gameObject);
		Click("ui_widget_warning_box(Clone)/btn_ok");
		// With too few gems, the first bounty stays in state 0 after the tip is dismissed.
		Assert.Equal(0, Me.U.bounty_task[0].state);

		OnServer(p => p.U.gem = 100);
		Sync();
		long gold = Me.U.money;
		Click(row.transform.Find("Btn_FinishUseDiamond").gameObject);
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Me.U.bounty_task[0].state == 2, "the bounty finished");
		// Finishing with gems takes exactly the 10 shown; the second claim below leaves the
		// remaining 90 as they are.
		Assert.Equal(100 - 10, Me.U.gem);
		Assert.Equal(gold + Me.U.bounty_task[0].reward.money, Me.U.money);
		Click("ui_rewardshow(Clone)/btn_ok");

		gold = Me.U.money;
		row = Row(Bounties, "Bandit Camp");
		Click(row.transform.Find("Btn_Goto_Reward").gameObject);
		Until(() => Me.U.bounty_task[1].state == 2, "the won bounty claimed");
		Assert.Equal(gold + Me.U.bounty_task[1].reward.money, Me.U.money);
		Assert.Equal(90, Me.U.gem);
		Click("ui_rewardshow(Clone)/btn_ok");

		// a bounty's battle won: its win screen shows the bounty's exp and gold and the player's name
		BountyTasks relic = Me.U.bounty_task[2];
		Click(Row(Bounties, "Lost Relic").transform.Find("Btn_Goto_Reward").gameObject);
		BattleTests.FightUntil(() => InState("VictoryShowMissionReward"), "the bounty won");
		const string Win = "uiroot_win_pve_2d(Clone)/widget_chuangguanwin_1/";
		// The three values are joined with slashes, so one assert compares all of them and a
		// mismatch shows every field.
		Assert.Equal(relic.reward.exp + "/" + relic.reward.money + "/" + Me.U.nickname, Label(Win + "label_exp") + "/" + Label(Win + "label_money") + "/" + Label(Win + "label_playername"));
		BattleTests.ClickWired("uiroot_win_pve_2d(Clone)/btn_ok");
		WaitState("StateMainStage", 60);
	}

	const string Seven = "ui_7days_mission_new(Clone)";

	static void OpenSevenDays()
	{
		EnsureMainMenu();
		if (Find(Seven) != null)
			Click(Seven + "/btn_back");
		Until(() =>
		{
			if (Find(Seven) == null)
				Click("ui_scene_main_menu(Clone)/btn_7days_reward");
			return Find(Seven) != null;
		}, "the seven-day targets");
	}

	[Fact]
	public void SevenDayTargetsUnlockDayByDayAndFillTheHerosBar()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			// seven_days is cleared and the start set to today, so the targets begin again from
			// day 1 with the player at level 3.
			p.U.seven_days = null;
			p.U.level = 3;
			Api.SevenDayStarts[p.U.id] = DateTime.Today;
		});
		Sync();
		// The server offers no seven-day gift operation, so State7day's hint has nothing to claim.
		Assert.False(State7day.IsHintActive());
		OpenSevenDays();
		GameObject row = Row(Seven + "/grid_content", "Day 1 gift");
		long gold = Me.U.money;
		Click(row.transform.Find("Btn_Goto_Achieve").gameObject);
		// A flag of 2 on a config entry means claimed; entry 1 is the first day's gift.
		Until(() => Me.U.seven_days.config.Find(c => c.id == 1).flag == 2, "the first day's gift");
		Assert.Equal(gold + 3000, Me.U.money);
		// @int is the points total, and the first gift raises it to 10.
		Assert.Equal(10, Me.U.seven_days.@int);
		Click("ui_rewardshow(Clone)/btn_ok");

		Click(Seven + "/btn_mission1");
		row = Row(Seven + "/grid_content", "Level 3");
		Click(row.transform.Find("Btn_Goto_Achieve").gameObject);
		Until(() => Me.U.seven_days.config.Find(c => c.id == 11).flag == 2, "the level target");
		Click("ui_rewardshow(Clone)/btn_ok");
		Click(Seven + "/btn_back");

		// On the first day the second day's entry is still flag 0.
		Assert.Equal(0, Me.U.seven_days.config.Find(c => c.id == 2).flag);
		OnServer(p => Api.SevenDayStarts[p.U.id] = DateTime.Today.AddDays(-1));
		Sync();
		// Moving the start one day back gives a diff_day of 2, because days are counted from 1.
		Assert.Equal(2, GameRuntimeData.userinfo.seven_days.diff_day);
		OpenSevenDays();
		Click(Seven + "/btn_day_02");
		Click(Seven + "/btn_reward");
		row = Row(Seven + "/grid_content", "Day 2 gift");
		Click(row.transform.Find("Btn_Goto_Achieve").gameObject);
		// The second day's gift raises the points from 10 to 30.
		Until(() => Me.U.seven_days.@int == 30, "the second day's gift");
		Click("ui_rewardshow(Clone)/btn_ok");

		Assert.Null(Find(Seven + "/pgo_heroinfo"));
		Click(Seven + "/btn_hero");
		Click(Seven + "/pgo_heroinfo/btn_ok");
		Wait(1f);
		// With flag 0 the hero cannot be taken, so the first ok leaves the flag unchanged.
		Assert.Equal(0, Me.U.seven_days.flag);
		// Setting the points to the required integral and the flag to 1 is what makes the hero
		// takeable.
		OnServer(p => { p.U.seven_days.@int = p.U.seven_days.integral; p.U.seven_days.flag = 1; });
		Sync();
		Click(Seven + "/pgo_heroinfo/btn_ok");
		Until(() => Me.U.seven_days.flag == 2, "the hero taken");
		// Taking the hero adds card 1004 to the player's cards.
		Assert.Contains(Me.D.userCard.Values, c => c.card_id == 1004);
		Click("ui_rewardshow(Clone)/btn_ok");
		Click(Seven + "/pgo_heroinfo/btn_close");
		Assert.Null(Find(Seven + "/pgo_heroinfo"));
		Click(Seven + "/btn_back");
	}

	// The seven-day targets' gift tab: the day's pack is bought with gems, once; without the gems
	// the screen only tells so.
	[Fact]
	public void TheDaysGiftPackIsBoughtWithGemsOnce()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.seven_days = null;
			p.U.gem = 50;
			Api.SevenDayStarts[p.U.id] = DateTime.Today;
		});
		Sync();
		OpenSevenDays();
		Click(Seven + "/btn_gift");
		GameObject row = Row(Seven + "/grid_content", "Newcomer's pack");
		Click(row.transform.Find("btn_buy").gameObject);
		Click("ui_widget_warning_box(Clone)/btn_ok");
		// Without enough gems, entry 31 stays at flag 1 and is not bought.
		Assert.Equal(1, Me.U.seven_days.config.Find(c => c.id == 31).flag);

		OnServer(p => p.U.gem = 150);
		Sync();
		long gold = Me.U.money;
		int chests = Me.ItemCount(200040);
		Click(row.transform.Find("btn_buy").gameObject);
		Until(() => Me.U.seven_days.config.Find(c => c.id == 31).flag == 2, "the pack bought");
		// Going from 150 to 50 gems means the pack costs 100.
		Assert.Equal(50, Me.U.gem);
		Assert.Equal(gold + 20000, Me.U.money);
		Assert.Equal(chests + 5, Me.ItemCount(200040));
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() =>
		{
			GameObject bought = WithLabel(Seven + "/grid_content", "Newcomer's pack");
			// The row counts as redrawn once its buy button is no longer active.
			return bought != null && !bought.transform.Find("btn_buy").gameObject.activeSelf;
		}, "the pack shown bought");
		Click(Seven + "/btn_back");
	}

	const string Events = "ui_widget_huodong(Clone)";

	static void OpenEvent(string title)
	{
		EnsureMainMenu();
		// A reward box left open would cover the events button, so it is closed first.
		if (Find("ui_rewardshow(Clone)") != null)
			Click("ui_rewardshow(Clone)/btn_ok");
		Until(() =>
		{
			if (Find(Events) == null)
				Click("ui_scene_main_menu(Clone)/btn_gonggao");
			return Find(Events) != null;
		}, "the events");
		Click(Row(Events + "/grid_left", title));
	}

	/// <summary>
	/// Returns the idx-th reward of the operation with this id, as the player's synced data holds
	/// it.
	/// </summary>
	static Card2pb.RewardInfo EventReward(int id, int idx)
	{
		return Me.U.operations.Find(o => o.id == id).reward_info[idx];
	}

	[Fact]
	public void AnEventsGiftIsTakenOnceALevelRewardWaitsForTheLevelAndTheWheelTurns()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.level = 5;
			// Operations 402 and 403 are dropped from the player's list; the later EventReward
			// lookups of both ids expect them to be present again once the events are opened.
			p.U.operations.RemoveAll(o => o.id == 402 || o.id == 403);
		});
		Sync();
		OpenEvent("Welcome Gift");
		long gold = Me.U.money;
		Click("huodong_single_event(Clone)/btn_reward");
		// After the gift is taken, its status reads 0.
		Until(() => EventReward(402, 0).status == 0, "the gift taken");
		Assert.Equal(gold + 8000, Me.U.money);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => Label("huodong_single_event(Clone)/btn_reward/Label") == "Claimed", "the gift's row redrawn");
		Click("huodong_single_event(Clone)/btn_reward");
		Wait(1f);
		Assert.Equal(gold + 8000, Me.U.money);

		OpenEvent("Level Up!");
		GameObject row = null;
		Until(() => (row = WithLabel("huodong_multi_event(Clone)", "Reach level 10")) != null, "the level rewards");
		Assert.Equal("5/10", row.transform.Find("label_progress").GetComponent<UILabel>().text);
		Click(row.transform.Find("btn_reward").gameObject);
		Wait(1f);
		// The level-10 reward cannot be taken at level 5, and it stays at status 2.
		Assert.Equal(2, EventReward(403, 1).status);
		row = WithLabel("huodong_multi_event(Clone)", "Reach level 5");
		Click(row.transform.Find("btn_reward").gameObject);
		Until(() => EventReward(403, 0).status == 0, "the level 5 reward");
		// Gold is counted from before the gift, so it includes the gift's 8000 and the level-5
		// reward's 5000.
		Assert.Equal(gold + 8000 + 5000, Me.U.money);
		Click("ui_rewardshow(Clone)/btn_ok");

		// the lucky wheel: the day's free spin (the client asks to see a ticket held) turns it for a
		// prize and a point, the ticket kept, without an exception
		OnServer(p => { p.U.luckywheel.free_use = 0; p.Give(RewardType.Item, 900121, 1); });
		Sync();
		int score = Me.U.luckywheel.score, tickets = Me.ItemCount(900121);
		NoException(() =>
		{
			OpenEvent("Lucky Wheel");
			Click("huodong_lucky_event(Clone)/btn_free");
			WaitFor("ui_rewardshow(Clone)", 60);
			Click("ui_rewardshow(Clone)/btn_ok");
		});
		Assert.Equal(score + 1, Me.U.luckywheel.score);
		Assert.Equal(1, Me.U.luckywheel.free_use);
		Assert.Equal(tickets, Me.ItemCount(900121));
		// After the free spin, this label must read "20".
		Assert.Equal("20", Label("huodong_lucky_event(Clone)/Label_btnfreestone"));
		Click(Events + "/btn_close");

		// the next day's free spin turns it with no ticket held too
		OnServer(p => { p.U.luckywheel.free_use = 0; p.UseItems(900121, p.ItemCount(900121)); });
		Sync();
		NoException(() =>
		{
			OpenEvent("Lucky Wheel");
			Click("huodong_lucky_event(Clone)/btn_free");
			WaitFor("ui_rewardshow(Clone)", 60);
			Click("ui_rewardshow(Clone)/btn_ok");
		});
		Assert.Equal(score + 2, Me.U.luckywheel.score);
		Assert.Equal(1, Me.U.luckywheel.free_use);
		Click(Events + "/btn_close");
	}

	// An event that ends while it is shown leaves the screen's list rebuilt with the other events.
	[Fact]
	public void AnEventEndedWhileShownLeavesTheOthersListed()
	{
		OpenEvent("Welcome Gift");
		// The event is hidden while its screen is shown, and the finally block shows it again even
		// if the test fails.
		OnServer(p => p.U.operations.Find(o => o.id == 402).is_show = 0);
		try
		{
			Sync();
			// Clicking the row of the ended event is what rebuilds the list.
			Click(Row(Events + "/grid_left", "Welcome Gift"));
			Until(() => WithLabel(Events + "/grid_left", "Welcome Gift") == null, "the ended event gone");
			Row(Events + "/grid_left", "Daily Sign-in");
		}
		finally
		{
			OnServer(p => p.U.operations.Find(o => o.id == 402).is_show = 1);
			Sync();
		}
		Click(Events + "/btn_close");
	}

	// The wheel's ranking opens on its score rewards, hiding the other lists and their tabs' marks;
	// closed, it opens again.
	[Fact]
	public void TheWheelsRankingOpensAgainAfterAClose()
	{
		EnsureMainMenu();
		const string Rank = "huodong_lucky_event(Clone)/ui_lucky_rank";
		NoException(() =>
		{
			OpenEvent("Lucky Wheel");
			// The ranking is opened and closed twice, which checks that it opens again after a
			// close.
			for (int i = 0; i < 2; i++)
			{
				Click("huodong_lucky_event(Clone)/btn_ranklist");
				Until(() => Find(Rank + "/wrap_list_item_newscorereward/row1") != null, "the score rewards");
				Click(Rank + "/btn_close");
			}
		});
		Click(Events + "/btn_close");
	}

	[Fact]
	public void TheSignInEventSignsOnceADay()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			// Signing, the sign-in count and the make-up right are all reset, so the first sign of
			// the test counts as day 1.
			p.U.is_sign = 0;
			p.U.sign_day = 0;
			p.U.retroactive = 0;
		});
		Sync();
		OpenEvent("Daily Sign-in");
		Click("huodong_SignIn_event(Clone)/btn_sign");
		Until(() => Me.U.sign_day == 1 && Me.U.is_sign == 1, "the day signed");
		Until(() => Label("huodong_SignIn_event(Clone)/label_times") == "1", "the count shown");
		Click("ui_rewardshow(Clone)/btn_ok");
		Click("huodong_SignIn_event(Clone)/btn_sign");
		Wait(1f);
		// A second sign on the same day leaves the count at 1.
		Assert.Equal(1, Me.U.sign_day);
		// tomorrow's tile without the make-up right (retroactive 0, as at VIP 0) says which VIP gives it
		Click("ColItem(Clone)#2/Btn_Item");
		Until(() => Label("ui_widget_warning_box(Clone)/label_content") == "Make-up sign-ins need VIP 3.", "make-up locked");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		// with the right and no make-up card it says so
		OnServer(p => p.U.retroactive = 1);
		Sync();
		Click("ColItem(Clone)#2/Btn_Item");
		Until(() => Label("ui_widget_warning_box(Clone)/label_content") == "You have no make-up cards.", "no make-up card");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Click(Events + "/btn_close");
	}

	[Fact]
	public void AGiftCodeGivesItsGiftOnceAndAnUnknownCodeNothing()
	{
		EnsureMainMenu();
		// "CHEST" is taken out of UsedCodes so the code counts as unused again.
		OnServer(p => p.UsedCodes.Remove("CHEST"));
		OpenEvent("Gift Codes");
		// Item 200040 is summed across all its stacks, so it does not matter how many stacks hold
		// it.
		int chests = Me.D.userItem.Values.Where(i => i.item_id == 200040).Sum(i => i.number);
		// The code is typed in lower case, yet UsedCodes must then hold it as "CHEST".
		Type("huodong_giftexchange_event(Clone)/input_gift_code", "chest");
		Click("huodong_giftexchange_event(Clone)/btn_get_gift");
		WaitFor("ui_rewardshow(Clone)");
		Assert.Contains("CHEST", Me.UsedCodes);
		Assert.Equal(chests + 3, Me.D.userItem.Values.Where(i => i.item_id == 200040).Sum(i => i.number));
		Click("ui_rewardshow(Clone)/btn_ok");
		Type("huodong_giftexchange_event(Clone)/input_gift_code", "CHEST");
		Click("huodong_giftexchange_event(Clone)/btn_get_gift");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Type("huodong_giftexchange_event(Clone)/input_gift_code", "NOPE");
		Click("huodong_giftexchange_event(Clone)/btn_get_gift");
		Click("ui_widget_warning_box(Clone)/btn_ok");
		// Neither the reused code nor the unknown one adds any item 200040.
		Assert.Equal(chests + 3, Me.D.userItem.Values.Where(i => i.item_id == 200040).Sum(i => i.number));
		Click(Events + "/btn_close");
	}

	// A mission leading to a hard stage of the second chapter (here Pathfinder pointed at hard 2-1)
	// waits for the second chapter's end stage, not the first's.
	[Fact]
	public void AMissionToAHardStageWaitsForItsOwnChaptersEnd()
	{
		ResetAchievements(5, 0);
		int[] ids = { 1101, 1102, 1103, 1104, 1201, 1202 };
		// Only the stories the player lacks are added, so the cleanup removes just these and
		// leaves the ones already held.
		var added = ids.Where(id => !Me.D.userStory.ContainsKey(id)).ToList();
		// The held end stage 2104, if there is one, is kept so that it can be put back afterwards.
		Me.D.userStory.TryGetValue(2104, out Card2pb.UserStory end2);
		OnServer(p =>
		{
			added.ForEach(id => p.D.userStory[id] = new Card2pb.UserStory { story_id = id, score = 1 });
			p.D.userStory.Remove(2104);
		});
		Sync();
		// FindTask returns the table entry the screens read, so its fields are changed in place
		// and reset in the finally block.
		Card2pb.Task task = GameInfoDatabase.FindTask(2);
		try
		{
			task.conditions = 2201;
			task.time = 2;
			OpenMissions("btn_achievement");
			Click(Row(Achievements, "Pathfinder").transform.Find("Btn_Goto_Achieve").gameObject);
			Until(() => Label("ui_widget_warning_box(Clone)/label_content") == "Clear the chapter's stages first.", "the locked tip");
			// The locked tip shows, and the mission does not lead on to stage selection.
			Assert.False(InState("StateStageSelect"));
			Click("ui_widget_warning_box(Clone)/btn_ok");
			Click(Mission + "/btn_close");
		}
		finally
		{
			task.conditions = 1104;
			task.time = 1;
			// InHardDiff is reset to 0 so later stage tests do not start on hard stages.
			StateStageSelect.InHardDiff = 0;
			OnServer(p =>
			{
				added.ForEach(id => p.D.userStory.Remove(id));
				if (end2 != null)
					p.D.userStory[2104] = end2;
			});
		}
	}
}
