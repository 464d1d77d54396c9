// Tests of the guild (the guild list, founding and applying, the lobby and the hall, the tree and
// the academy, the guild boss, rob star), through the game's own screens from the main city.
using System.Linq;
using Xunit;
using static GameHarness;

public class GuildTests
{
	const string List = "ui_unionlist(Clone)";
	const string Lobby = "ui_unionlobby(Clone)";
	const string Hall = "ui_union_hall(Clone)";
	const string Box = "ui_widget_warning_box(Clone)";

	// Out of any guild, with no wait to join one.
	static void Guildless()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			if (p.U.sociaty_id > 0)
				Api.Leave(Api.GuildOf(p), p);
			Api.JoinAfter.Remove(p.U.id);
			Api.JoinWait(p);
		});
		Sync();
	}

	static Api.Guild Residents()
	{
		return Api.Guilds.First(g => g.Area == Me.Area && g.Info.name == "Border Wardens");
	}

	// The main city's guild button: the list without a guild, the lobby with one.
	static void OpenGuild(string state)
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_union");
		WaitState(state);
	}

	static void CloseBox()
	{
		Click(Box + "/btn_ok");
		Until(() => Find(Box) == null, "the message box to close");
	}

	[Fact]
	public void ApplyingToTheResidentsGuildJoinsItAtOnce()
	{
		Guildless();
		OpenGuild("StateUnion");
		Until(() => Tree(List).Contains("\"Border Wardens\""), "the guild list");
		Assert.Equal("Apply", Label(List + "/label_request"));
		Click(List + "/btn_request");
		WaitState("StateUnionLobby");
		Api.Guild g = Residents();
		Assert.Equal(g.Info.id, Me.U.sociaty_id);
		Until(() => Label(Lobby + "/label_union_name") == "Border Wardens", "the lobby's guild name");
		Assert.Equal(g.Members.Count.ToString(), Label(Lobby + "/label_mem_value"));
	}

	[Fact]
	public void FoundingAGuildCostsGemsAndMakesThePlayerChairman()
	{
		Guildless();
		OnServer(p => p.U.gem += 1000);
		Sync();
		long gem = Me.U.gem;
		OpenGuild("StateUnion");
		// no name typed: the hint in the field is not taken for one
		Click(List + "/btn_create");
		Click(List + "/CreatePanel/btn_createok");
		WaitFor(Box);
		Assert.Equal(MLString.mustinputunionname, Label(Box + "/label_content"));
		CloseBox();
		Assert.Equal(0, Me.U.sociaty_id);
		Assert.Equal(gem, Me.U.gem);

		Click(List + "/btn_create");
		Type(List + "/CreatePanel/input_name", "Border Wardens");
		Click(List + "/CreatePanel/btn_createok");
		WaitFor(Box);
		Assert.Equal(0, Me.U.sociaty_id);
		Assert.Equal(gem, Me.U.gem);
		CloseBox();

		Click(List + "/btn_create");
		Type(List + "/CreatePanel/input_name", "Night Owls " + Me.U.id);
		Click(List + "/CreatePanel/btn_createok");
		WaitFor(Box);
		CloseBox();
		WaitState("StateUnionLobby");
		Assert.Equal(gem - Tables.Config.baseConfig.create_sociaty_gem, Me.U.gem);
		Api.Guild g = Api.GuildOf(Me);
		Assert.Equal(Me.U.id, g.Info.chairman);
		Until(() => Label(Lobby + "/label_union_name") == "Night Owls " + Me.U.id, "the lobby's guild name");
	}

	// The player chairs a guild of their own with so many construction points.
	static Api.Guild OwnGuild(int construct)
	{
		Guildless();
		Api.Guild made = null;
		OnServer(p =>
		{
			made = Api.Found(p.Area, "Lanterns " + p.U.id + "-" + Api.Guilds.Count, "1", p);
			Api.Join(made, p, Api.JobChairman);
			made.Info.construct = construct;
		});
		Sync();
		return made;
	}

	const string Boss = "Union_Boss_2d(Clone)";

	// The chairman of a new guild calls its boss from the lobby's boss door.
	static Api.Guild CallBoss()
	{
		Api.Guild g = OwnGuild(0);
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_forbidmagic");
		WaitState("StateUnionBoss");
		Click(Boss + "/btn_callboss");
		Click(Boss + "/pgo_callboss_panel/btn_realcallboss");
		return g;
	}

	static void OpenHall(string tab)
	{
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_member");
		WaitState("StateUnionHall");
		Click(Hall + "/" + tab);
	}

	[Fact]
	public void LeavingTheGuildMakesThePlayerWaitToJoinAgain()
	{
		Guildless();
		// the guild at no war: its member leaves
		OnServer(p =>
		{
			Api.Wars.RemoveAll(w => w.A == Residents() || w.B == Residents());
			Api.Join(Residents(), p, Api.JobMember);
		});
		Sync();
		MineCartTests.Open(false, () =>
		{
			OpenHall("Toggle_2");
			Click(Hall + "/Member_Info_Panel/btn_quitunion");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			Until(() => Me.U.sociaty_id == 0, "the player to leave");
		});
		Assert.DoesNotContain(Me.U.id, Residents().Members);
		Assert.True(Me.U.join_sociaty_cd > 0);
		if (Find(Box) != null)
			CloseBox();

		Sync();
		OpenGuild("StateUnion");
		Until(() => Tree(List).Contains("\"Border Wardens\""), "the guild list");
		Click(List + "/btn_request");
		WaitFor(Box);
		Wait(1f);
		Assert.Equal(0, Me.U.sociaty_id);
		CloseBox();
	}

	// A member is refused at the hall's leave button while the guild's paired war runs, as an
	// officer's dismissal of a member is: by the server when it was paired after the login, at once
	// when the login's data carries it. The day after, with no war paired yet, both are done.
	[Fact]
	public void AMemberCannotLeaveWhileTheGuildsWarRuns()
	{
		Guildless();
		Player wren = World.PlayersOf(Me.Area).First(p => p.U.nickname == "Wren");
		Player member = World.FindPlayer(Residents().Members.First(id => Residents().Jobs[id] == Api.JobMember));
		Api.Guild rivals = null;
		OnServer(p =>
		{
			Api.Join(rivals = Api.Found(p.Area, "Rivals", "1", wren), wren, Api.JobChairman);
			Api.Join(Residents(), p, 2); // a vice-chairman, who dismisses members
			Api.Wars.RemoveAll(w => w.A == Residents() || w.B == Residents());
		});
		string rows = Hall + "/Member_Info_Panel/Scroll View/wrap_list_item";
		System.Action dismiss = () =>
		{
			Until(() => WithLabel(rows, member.U.nickname) != null, "the member's row");
			Click(WithLabel(rows, member.U.nickname));
			Click(Hall + "/Member_Info_Panel/btn_position_change");
			Click(Hall + "/Member_Info_Panel/position_change_list/btn_position_fire");
			WaitFor(Box);
		};
		for (int login = 0; login < 2; login++)
		{
			StartupTests.LogOut();
			StartupTests.LogIn(AccountName, AccountPassword);
			EnsureMainMenu();
			OpenHall("Toggle_2");
			OnServer(p => Api.WarOf(Residents())); // paired, as another member's opening of the war does
			dismiss(); // the server removes no one, which the hall tells with its failure text
			Assert.Equal(login == 0 ? MLString.Text00210 : MLString.union_war_noquit, Label(Box + "/label_content"));
			Assert.Contains(member.U.id, Residents().Members);
			CloseBox();
			Click(Hall + "/Member_Info_Panel/btn_quitunion");
			if (login == 0)
				Click("ui_widget_warning_box2(Clone)/btn_right");
			WaitFor(Box);
			Assert.Equal(MLString.union_war_noquit, Label(Box + "/label_content"));
			Assert.Equal(Residents().Info.id, Me.U.sociaty_id);
			CloseBox();
		}

		// the next day: yesterday's war is over and today's not paired (the login's data has none)
		OnServer(p => Api.WarOf(Residents()).Start -= 86400);
		StartupTests.LogOut();
		StartupTests.LogIn(AccountName, AccountPassword);
		MineCartTests.Open(false, () =>
		{
			OpenHall("Toggle_2");
			dismiss();
			Assert.Equal(MLString.union_FireSuccess, Label(Box + "/label_content"));
			Assert.DoesNotContain(member.U.id, Residents().Members);
			CloseBox();
			Click(Hall + "/Member_Info_Panel/btn_quitunion");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			Until(() => Me.U.sociaty_id == 0, "the player to leave");
		});
		Assert.DoesNotContain(Api.Wars, w => w.A == Residents() || w.B == Residents());
		if (Find(Box) != null)
			CloseBox();
		OnServer(p =>
		{
			Api.Join(Residents(), member, Api.JobMember);
			Api.Leave(rivals, wren);
		});
		EnsureMainMenu();
	}

	[Fact]
	public void RaisingTheHallSpendsTheGuildsConstruction()
	{
		Api.Guild g = OwnGuild(400);
		OpenHall("Toggle_5");
		string grid = Hall + "/Structure_Info_Panel/Scroll View/scroll_Grid";
		Until(() => Find(grid) != null && Find(grid).transform.childCount > 0, "the buildings");
		// the member tab's leave button and the upgrade box show only on their tab, once opened
		Assert.DoesNotContain("btn_quitunion", Tree(Hall));
		Assert.DoesNotContain("btn_upgradeok", Tree(Hall));
		Click(Find(grid).transform.GetChild(0).Find("upgradebtn").gameObject);
		Click(Hall + "/upgrade_window_Panel/upgrade_window/btn_upgradeok");
		Until(() => g.Levels[0] == 2, "the hall raised");
		Assert.Equal(100, g.Info.construct);
		Until(() => GameRuntimeData.GameUserInfo.userSociaty.level == 2, "the client's guild level");

		// the result's OK; the next level wants 600 points
		Click(Hall + "/pgo_upgrade_info/btn_confirm_upgradeinfo");
		Click(Find(grid).transform.GetChild(0).Find("upgradebtn").gameObject);
		Click(Hall + "/upgrade_window_Panel/upgrade_window/btn_upgradeok");
		WaitFor(Box);
		Assert.Equal(2, g.Levels[0]);
		Assert.Equal(100, g.Info.construct);
		CloseBox();
	}

	[Fact]
	public void AcceptingAnApplicantMakesThemAMember()
	{
		Api.Guild g = OwnGuild(0);
		Player wren = World.PlayersOf(Me.Area).First(p => p.U.nickname == "Wren");
		OnServer(p => g.Applicants.Add(wren.U.id));
		OpenHall("Toggle_3");
		string grid = Hall + "/Recruit_Info_Panel/Scroll View/scroll_Grid";
		Until(() => WithLabel(grid, "Wren") != null, "Wren's application");
		Click(WithLabel(grid, "Wren").transform.Find("recruit_accept").gameObject);
		Until(() => g.Members.Contains(wren.U.id), "Wren to join");
		Assert.Equal(g.Info.id, wren.U.sociaty_id);
		Assert.Empty(g.Applicants);
		CloseBox();

		// the members tab: each member's time is his last answer, Wren's three hours ago, as the roll
		// is when sent (no guild action or minute ping since)
		OnServer(p => wren.U.current_time = (int)World.Now - 3 * 3600);
		Sync();
		Click(Hall + "/Toggle_2");
		string rows = Hall + "/Member_Info_Panel/Scroll View/wrap_list_item";
		System.Func<string, string> time = name => WithLabel(rows, name).GetComponentsInChildren<UILabel>().First(l => l.name == "text_offline_time").text;
		Until(() => WithLabel(rows, "Wren") != null, "the members");
		Assert.Equal(string.Format(MLString.union_offlinehour, 3), time("Wren"));
		Assert.Equal(MLString.union_online, time(Me.U.nickname));
		OnServer(p => Api.Leave(g, wren));
	}

	[Fact]
	public void WateringTheTreeWithGoldGrowsItAndThenWaits()
	{
		Api.Guild g = OwnGuild(0);
		OnServer(p => { p.U.money += 20000; p.U.sociaty_tree_reward1 = 0; g.Waterings = 19; });
		Sync();
		long money = Me.U.money;
		int exp = g.TreeExp;
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_tree");
		WaitState("UnionTree");
		Click("ui_union_tree(Clone)/btn_normal_donate");
		Until(() => g.TreeExp == exp + 20, "the tree watered");
		Assert.Equal(money - Tables.Config.sociatyTreeConfig.gold_water_cost, Me.U.money);
		Assert.Equal(10, g.Info.construct);
		Until(() => GameRuntimeData.GameUserInfo.userSociatyPersonal.gold_water_tree_cd > 0, "the wait shown");
		// the notes list the watering; the guild's twentieth opens the first box (a band of 20)
		Until(() => Find("ui_union_tree(Clone)").GetComponentsInChildren<UILabel>().Count(l => l.name == "Label_text") == 1, "the watering noted");
		Assert.Equal(20, GameRuntimeData.userinfo.sociaty_tree_cn);
		Assert.True(UnionTree.TreeHintCondition());

		// the gold watering waits an hour
		Wait(3f);
		Click("ui_union_tree(Clone)/btn_normal_donate");
		Wait(2f);
		Assert.Equal(exp + 20, g.TreeExp);
		Assert.Equal(money - Tables.Config.sociatyTreeConfig.gold_water_cost, Me.U.money);

		// the first box claimed shows its reward box
		Click("ui_union_tree(Clone)/btn_fruit");
		Click(WaitFor("ui_boxRewardShow(Clone)/Btn_Get"));
		Until(() => Me.U.sociaty_tree_reward1 == 1, "the box claimed");
		Wait(1f);
		Assert.NotNull(Find("ui_rewardshow(Clone)"));
		CloseRewardBoxes();
	}

	// The academy: a member new to the guild waits before donating; a donation pays gold for a
	// skill's experience and the guild's construction, and adds an hour to a wait that, at two
	// hours, offers to clear it for gems instead.
	[Fact]
	public void DonatingToTheAcademyGrowsASkillAndLengthensTheWait()
	{
		const string Academy = "ui_union_academy(Clone)";
		const string Donate = Academy + "/donate_panel/normal_donate/btn_normal_donate";
		Api.Guild g = OwnGuild(0);
		OnServer(p =>
		{
			p.U.money += 10000;
			p.U.gem += 500;
			p.U.instituteCd.cd = (int)World.Now + 600;     // ten minutes on the wait, so two donations make it two hours at the third tap
		});
		Sync();
		long money = Me.U.money, gem = Me.U.gem;
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_research");
		WaitState("StateUnionAcademy");
		Click(Donate);
		WaitFor(Box);
		CloseBox();
		Assert.Equal(money, Me.U.money);

		OnServer(p => p.D.userSociatyPersonal.time -= Tables.Config.sociatyInstituteConfig.add_institute_jonintime);
		Sync();
		Click(Donate);
		Until(() => g.Institute.ContainsKey(1) && g.Institute[1].exp == 1000, "the skill's experience");
		Assert.Equal(money - 2000, Me.U.money);
		Assert.Equal(10, g.Info.construct);
		Until(() => Label(Academy + "/slider_bar_exp/label_exp") == "1000/10000", "the experience shown");
		Click(Donate);
		Until(() => g.Institute[1].exp == 2000, "the second donation");
		Settle();

		Click(Donate);
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Me.U.instituteCd.cd == 0, "the wait cleared");
		Assert.Equal(gem - 500, Me.U.gem);
		Assert.Equal(2000, g.Institute[1].exp);
		Assert.Equal(money - 4000, Me.U.money);
		Settle();
	}

	// The guild boss: the chairman calls the day's boss from its call panel, which then shows at
	// full life; inspiring the guild against it, from the encourage panel, costs gems.
	[Fact]
	public void TheChairmanCallsTheBossAndInspiresTheGuild()
	{
		Api.Guild g = OwnGuild(0);
		OnServer(p => p.U.gem += 100);
		Sync();
		long gem = Me.U.gem;
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_forbidmagic");
		WaitState("StateUnionBoss");
		Assert.DoesNotContain("but_ok", Tree(Boss));
		Assert.DoesNotContain("btn_realcallboss", Tree(Boss));
		Click(Boss + "/btn_callboss");
		Click(Boss + "/pgo_callboss_panel/btn_realcallboss");
		Until(() => g.Boss.boss_state == CurrentStateType.SHOW_BOSS, "the boss called");
		Until(() => Label(Boss + "/label_boss_bloodpercent") == "100.00%", "the boss's life shown");

		Click(Boss + "/btn_encourage");
		Assert.Equal(Tables.Config.sociatyBossConfig.inspire_gem[0].ToString(), Label(Boss + "/pgo_encourage_panel/label_cost_1000"));
		Click(Boss + "/pgo_encourage_panel/but_ok");
		Until(() => Me.U.gem == gem - Tables.Config.sociatyBossConfig.inspire_gem[0], "the gems paid");
		Assert.Equal(1, g.BossFights[Me.U.id].inspire_times);
		Settle();
	}

	// The boss fight: the battle on the boss's stage counts its damage, which the server takes off
	// the boss's life; the quick attack then repeats that damage, no battle; the damage ranking
	// lists the member with both blows and a member who has not fought with none, its guild tab the
	// guild.
	[Fact]
	public void FightingTheBossWoundsItAndTheQuickAttackRepeatsTheBlow()
	{
		const string Win = "uiroot_win_pve_2d(Clone)/widget_arenawin_1/label_1a";
		Api.Guild g = CallBoss();
		Until(() => Label(Boss + "/label_boss_bloodpercent") == "100.00%", "the boss's life shown");
		Click(Boss + "/btn_match");
		Until(() => Find(Win) != null && Label(Win) != string.Empty, "the fight's result", 60f);
		Card2pb.SociatyBossPersonalData mine = g.BossFights[Me.U.id];
		Assert.True(mine.current_damage > 0);
		Assert.Equal(mine.current_damage.ToString(), Label(Win));
		Assert.Equal(1, mine.times);
		int hp = g.Boss.hp_rate;
		Assert.True(hp < 10000);
		Settle();

		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_forbidmagic");
		WaitState("StateUnionBoss");
		Until(() => Label(Boss + "/label_my_rank") == "1", "the player first of the damage ranking");
		Click(Boss + "/btn_quick_match");
		Until(() => mine.times == 2, "the quick attack");
		Assert.Equal(2 * mine.current_damage, g.BossDamage[Me.U.id]);
		Assert.True(g.Boss.hp_rate < hp);
		Settle();
		Wait(2.5f);
		Player kestrel = World.PlayersOf(Me.Area).First(p => p.U.nickname == "Kestrel");
		OnServer(p => Api.Join(g, kestrel, Api.JobMember));
		Sync();
		Click(Boss + "/btn_damagerank");
		WaitState("StateUnionBossRank");
		const string Row = "ui_union_boss_rank(Clone)/pgo_scrollview_01/wrap_list_item_atkboss/item_0/";
		Until(() => Label(Row + "Label_boss_damage") == (2 * mine.current_damage).ToString(), "the player's damage in the ranking");
		Assert.Equal(Me.U.nickname, Label(Row + "Label_PlayerName"));
		Assert.Equal("Kestrel", Label("ui_union_boss_rank(Clone)/pgo_scrollview_01/wrap_list_item_atkboss/item_1/Label_PlayerName"));
		Assert.Equal("0", Label("ui_union_boss_rank(Clone)/pgo_scrollview_01/wrap_list_item_atkboss/item_1/Label_boss_damage"));
		Assert.Null(Find("ui_union_boss_rank(Clone)/pgo_rewardscrollview_02/wrap_list_item_bossreward/Item 0")); // the rewards wait for their tab
		Click("ui_union_boss_rank(Clone)/btn_2");
		Until(() => Label(Row + "Label_PlayerName") == g.Info.name, "the guild first of the guild ranking");
		OnServer(p => Api.Leave(g, kestrel));
	}

	// Once the day's free fights are used, each blow at the boss takes a ticket; without one the
	// screen sends none.
	[Fact]
	public void AfterTheFreeFightsEachBlowTakesATicket()
	{
		Api.Guild g = CallBoss();
		Until(() => g.BossFights.ContainsKey(Me.U.id), "the boss called");
		int free = Tables.Config.sociatyBossConfig.free_times;
		Card2pb.SociatyBossPersonalData mine = g.BossFights[Me.U.id];
		OnServer(p =>
		{
			mine.times = free;
			mine.current_damage = 100;
			p.AddItem(200002, 1 - p.ItemCount(200002));
		});
		Sync();
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_forbidmagic");
		WaitState("StateUnionBoss");
		Click(Boss + "/btn_quick_match");
		Until(() => mine.times == free + 1, "the blow");
		Assert.Equal(0, Me.ItemCount(200002));
		Assert.True(g.Boss.hp_rate < 10000);
		Settle();
		Wait(2.5f);
		Click(Boss + "/btn_quick_match");
		Settle();
		Assert.Equal(free + 1, mine.times);
	}

	const string Rob = "ui_rob_star(Clone)";

	// The rob-star map of the area's guilds, from the guild lobby, on a new day: the client's refresh
	// finds the player's day past, and its answer brings the new day's rob tries.
	static void RobStarMap()
	{
		OnServer(p => p.U.now_day--);
		Sync();
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_robstar");
		WaitState("UnionRobStar");
		Until(() => WithLabel(Rob, "Border Wardens") != null, "the guilds' map");
	}

	// From the map, a member of the residents' guild challenged for one star and fought.
	static void RobStarFight(string member)
	{
		Click(WithLabel(Rob, "Border Wardens"));
		Until(() => WithLabel(Rob + "/ScrollView_UnionMember/grid_unionmember", member) != null, "the guild's members");
		Click(WithLabel(Rob + "/ScrollView_UnionMember/grid_unionmember", member).transform.Find("btn_challenge").gameObject);
		BattleStatus.RobPvpBattleResponse = null;
		Click(Rob + "/pgo_member_info/btn_robstar3");
		Until(() => InState("StateBattleVictory") || InState("StateBattleFail"), "the battle's end", 60f);
		Until(() => BattleStatus.RobPvpBattleResponse != null, "the fight reported");
	}

	// Rob star: from the map of the area's guilds, a member of another guild is challenged for one
	// star; the fight spends a try, and a win moves the star to the player's guild. A member of the
	// player's own guild can't be robbed, and on a new day the screen shows the day's tries as it
	// opens.
	[Fact]
	public void RobbingAStarFightsTheMemberForIt()
	{
		Api.Guild own = OwnGuild(0);
		Api.Guild theirs = Residents();
		RobStarMap();
		// the member view and its back button wait for a guild's tap
		Assert.Null(Find(Rob + "/pgo_robstar_member"));
		int all = Tables.Config.sociatyRobStarConfig.robStarNum;
		Assert.Equal(string.Format(MLString.Rob_PerTimes, all, all), Label(Rob + "/label_rob_times"));
		int ours = own.Stars, left = theirs.Stars;
		// the ranking lists the area's guilds with the stars each holds
		const string Rank = "ui_robstar_ranklist(Clone)/pgo_unionranklist/wrap_unionranklist_item";
		Click(Rob + "/btn_star_rank");
		Until(() => WithLabel(Rank, own.Info.name) != null && WithLabel(Rank, theirs.Info.name) != null, "the guilds ranked");
		Assert.Equal(ours.ToString(), WithLabel(Rank, own.Info.name).transform.Find("label_totalscore").GetComponent<UILabel>().text);
		Assert.Equal(left.ToString(), WithLabel(Rank, theirs.Info.name).transform.Find("label_totalscore").GetComponent<UILabel>().text);
		// the rank rewards' tab lists the tiers (rewardArena type 22)
		Click("ui_robstar_ranklist(Clone)/btn_rank2");
		MineCartTests.Tiers("ui_robstar_ranklist(Clone)/pgo_rewardranklist/wrap_rewardlist_item", 22);
		Click("ui_robstar_ranklist(Clone)/btn_close");
		// a member of the player's own guild: the tip, and no panel to rob him from
		Click(Rob + "/btn_research");
		Until(() => WithLabel(Rob + "/ScrollView_UnionMember/grid_unionmember", Me.U.nickname) != null, "the own guild's members");
		Click(WithLabel(Rob + "/ScrollView_UnionMember/grid_unionmember", Me.U.nickname).transform.Find("btn_challenge").gameObject);
		Until(() => Label(Box + "/label_content") == MLString.RobOwnSideStarTip, "the own-side tip");
		Click(Box + "/btn_ok");
		Assert.Null(Find(Rob + "/pgo_member_info"));
		Assert.Equal(string.Format(MLString.Rob_PerTimes, all, all), Label(Rob + "/label_rob_times"));
		RobStarFight("Orla");
		int won = InState("StateBattleVictory") ? 1 : 0;
		Assert.Equal(won, BattleStatus.RobPvpBattleResponse.addStarNum);
		Assert.Equal(all - 1, Me.U.rob_star);
		Assert.Equal(ours + won, own.Stars);
		Assert.Equal(left - won, theirs.Stars);
		Settle();
	}

	// A rob-star fight lost (to Bram, far above a new player's heroes): the defeat's continue leads
	// to the fight's analysis, and that back to the map.
	[Fact]
	public void ALostRobStarFightLeavesByContinue()
	{
		OwnGuild(0);
		RobStarMap();
		RobStarFight("Bram");
		Assert.True(InState("StateBattleFail"));
		BattleTests.LeaveTo("battle_fail(Clone)/btn_continue", "StateBattleAnalyzing");
		Click("uiroot_battle_analyzing(Clone)/btn_ok");
		WaitState("UnionRobStar");
	}

	// Rob star and the tower: on a new day the rob-star screen gives the day's tries in the field
	// the tower keeps its resets in; a floor won after it (the tower's first request of the day)
	// leaves them, and the member still robs.
	[Fact]
	public void ATowerFloorWonLeavesTheDaysRobs()
	{
		OwnGuild(0);
		OnServer(p => Api.TowerDay.Remove(p.U.id));
		RobStarMap();
		int all = Tables.Config.sociatyRobStarConfig.robStarNum;
		Click(Rob + "/btn_research");
		Until(() => Label(Rob + "/label_rob_times") == string.Format(MLString.Rob_PerTimes, all, all), "the day's robs");
		PveTowerTests.OpenTower(7000001, 7000001);
		Click("ui_tower_2d(Clone)/pgo_panel_enemy/btn_attack");
		Until(() => InState("StateBattleMain"), "the battle", 60);
		BattleTests.FightUntil(() => Find("ui_rewardshow(Clone)/btn_ok") != null, "the floor's spoils");
		Click("ui_rewardshow(Clone)/btn_ok");
		WaitState("StateTower", 60);
		Until(() => Label("ui_tower_2d(Clone)/label_wavecount") == "2", "the floor won");
		OpenGuild("StateUnionLobby");
		Click(Lobby + "/btn_robstar");
		Until(() => WithLabel(Rob, "Border Wardens") != null, "the guilds' map");
		RobStarFight("Orla");
		Assert.Equal(all - 1, Me.U.rob_star);
	}
}
