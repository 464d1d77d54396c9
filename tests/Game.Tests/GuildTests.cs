// Tests of the guild jobs (jobs.md §12: the guild list, founding and applying, the lobby and the
// hall), through the game's own screens from the main city.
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
		Click(List + "/btn_create");
		Type(List + "/input_name", "Border Wardens");
		Click(List + "/btn_createok");
		WaitFor(Box);
		Assert.Equal(0, Me.U.sociaty_id);
		Assert.Equal(gem, Me.U.gem);
		CloseBox();

		Click(List + "/btn_create");
		Type(List + "/input_name", "Night Owls " + Me.U.id);
		Click(List + "/btn_createok");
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
		OnServer(p => Api.Join(Residents(), p, Api.JobMember));
		Sync();
		OpenHall("Toggle_2");
		Click(Hall + "/btn_quitunion");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Me.U.sociaty_id == 0, "the player to leave");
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

	[Fact]
	public void RaisingTheHallSpendsTheGuildsConstruction()
	{
		Api.Guild g = OwnGuild(400);
		OpenHall("Toggle_5");
		string grid = Hall + "/Structure_Info_Panel/Scroll View/scroll_Grid";
		Until(() => Find(grid) != null && Find(grid).transform.childCount > 0, "the buildings");
		Click(Find(grid).transform.GetChild(0).Find("upgradebtn").gameObject);
		Click(Hall + "/btn_upgradeok");
		Until(() => g.Levels[0] == 2, "the hall raised");
		Assert.Equal(100, g.Info.construct);
		Until(() => GameRuntimeData.GameUserInfo.userSociaty.level == 2, "the client's guild level");

		// the next level wants 600 points
		Click(Find(grid).transform.GetChild(0).Find("upgradebtn").gameObject);
		Click(Hall + "/btn_upgradeok");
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
		OnServer(p => Api.Leave(g, wren));
	}

	[Fact]
	public void WateringTheTreeWithGoldGrowsItAndThenWaits()
	{
		Api.Guild g = OwnGuild(0);
		OnServer(p => p.U.money += 20000);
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

		// the gold watering waits an hour
		Wait(3f);
		Click("ui_union_tree(Clone)/btn_normal_donate");
		Wait(2f);
		Assert.Equal(exp + 20, g.TreeExp);
		Assert.Equal(money - Tables.Config.sociatyTreeConfig.gold_water_cost, Me.U.money);
	}
}
