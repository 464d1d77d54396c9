// Tests of the guild mine-cart battle: from the guild lobby into the mine, a cart rolled, re-rolled
// and sent with three drivers, a hit on a resident's cart, the ranking.
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static GameHarness;

public class MineCartTests
{
	const string Mine = "uiroot_union_mine(Clone)";

	// The player chairs a guild of their own, with full vigor, gems, three heroes and no cart out.
	static Api.Guild OwnGuild()
	{
		return UnionWarTests.OwnGuild((p, g) =>
		{
			p.U.gem += 100;
			p.U.mine_vigor = Tables.Config.sociatyMineConfig.max_mine_vigor;
			while (p.D.userCard.Count < 3)
				p.AddCard(Tables.Base.card[p.D.userCard.Count].id);
		});
	}

	// The battle runs two evening hours on the data's days: while a test runs, on all day (or, for
	// a test that leaves a guild, which waits for the battle's end, off), as the server and the
	// client read it.
	static void InBattle(System.Action test)
	{
		Open(true, test);
	}

	internal static void Open(bool open, System.Action test)
	{
		// the tables the change goes to are loaded as the game starts
		Start();
		SociatyMineConfig data = Tables.Config.sociatyMineConfig;
		List<int> days = data.battle_start_day;
		int start = data.battle_start_time, length = data.battle_duration_time;
		try
		{
			Battle(open ? new List<int> { 0, 1, 2, 3, 4, 5, 6 } : new List<int>(), 0, 86400);
			test();
		}
		finally
		{
			Battle(days, start, length);
		}
	}

	static void Battle(List<int> days, int start, int length)
	{
		OnServer(p =>
		{
			foreach (SociatyMineConfig cfg in new[] { Tables.Config.sociatyMineConfig, GameInfoDatabase.gameinfoConfig.sociatyMineConfig })
			{
				cfg.battle_start_day = days;
				cfg.battle_start_time = start;
				cfg.battle_duration_time = length;
			}
		});
	}

	static void OpenMine()
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_union");
		WaitState("StateUnionLobby");
		Click("ui_unionlobby(Clone)/btn_mineloader");
		WaitState("UnionMine");
		Settle();
	}

	static UnionMineTruck CartOf(long user)
	{
		UnionMineTruck found = null;
		Until(() => (found = Find(Mine).GetComponentsInChildren<UnionMineTruck>().FirstOrDefault(t => t.minecar.user_id == user)) != null, "the cart on the map");
		return found;
	}

	// A rank reward tab's rows: one for each tier of that type of the reward table, with its ranks.
	internal static void Tiers(string wrap, int type)
	{
		Card2pb.RewardArena[] tiers = GameInfoDatabase.FindArenaRewardsByType(type);
		Assert.NotEmpty(tiers);
		var bands = tiers.Select((t, i) => t.min_rank == i + 1 && t.max_rank == i + 1 ? string.Format(MLString.ranktext, i + 1)
			: string.Format(MLString.TextDiJiDaoDiJi, t.min_rank, t.max_rank)).OrderBy(b => b);
		System.Func<IEnumerable<string>> shown = () => Find(wrap).transform.Cast<UnityEngine.Transform>().Where(t => t.gameObject.activeSelf)
			.Select(t => t.Find("Label_mc").GetComponent<UILabel>().text).OrderBy(b => b);
		Until(() => Find(wrap) != null && shown().SequenceEqual(bands), "the tiers of type " + type);
	}

	static UnionMineTruck ResidentsCart()
	{
		Click(Mine + "/pgo_cannon_turntable/widget_cannon_02");
		Api.Guild residents = Api.Guilds.First(g => g.Area == Me.Area && g.Info.name == "Border Wardens");
		return CartOf(residents.Info.chairman);
	}

	[Fact]
	public void ACartSentWithThreeDriversTakesTheRoadAndAHitOnAResidentsCartScores()
	{
		InBattle(() =>
		{
			Api.Guild own = OwnGuild();
			OpenMine();
			// the roll's, the drivers' and the cart box's parts wait for their panels
			Assert.Null(WithLabel(Mine, "Go"));
			Assert.Null(WithLabel(Mine, "Durability"));
			Click(Mine + "/btn_start");
			WaitFor(Mine + "/pgo_select_cart");
			long gem = Me.U.gem;
			Click(Mine + "/pgo_select_cart/btn_refresh_truck");
			Settle();
			Assert.Equal(gem - Tables.Config.sociatyMineConfig.refresh_card_cost, Me.U.gem);
			int car = Api.CartRolls[Me.U.id][0];

			Click(Mine + "/pgo_select_cart/btn_go");
			WaitFor(Mine + "/pgo_cart_driver");
			for (int i = 0; i < 3; i++)
				Click(Find(Mine + "/pgo_tablehero").GetComponentsInChildren<UnionMineHeroItem>()[i].gameObject);
			Click(Mine + "/pgo_cart_driver/button_confirmdriver");
			UnionMineTruck mine = CartOf(Me.U.id);
			Assert.Equal(car, mine.minecar.car_id);
			Assert.Equal(own.Info.id, mine.minecar.sociaty_id);

			// the cannon's sword on a resident's cart: a vigor point for its life
			UnionMineTruck theirs = ResidentsCart();
			int vigor = Me.U.mine_vigor, hit = theirs.minecar.attack_hp;
			Click(theirs.gameObject);
			Until(() => theirs.minecar.attack_hp > hit, "the hit shown on the cart");
			Assert.Equal(vigor - 1, Me.U.mine_vigor);

			Click(Mine + "/btn_rank");
			Until(() => WithLabel("ui_minewar_ranklist(Clone)/pgo_ranklist/wrap_ranklist_item", Me.U.nickname) != null, "the player in the ranking");
			// the guild tab shows the guilds, not the points rows
			Click("ui_minewar_ranklist(Clone)/btn_rank3");
			Until(() => WithLabel("ui_minewar_ranklist(Clone)/pgo_unionranklist/wrap_unionranklist_item", Api.GuildOf(Me).Info.name) != null, "the guild in the ranking");
			Assert.Null(Find("ui_minewar_ranklist(Clone)/pgo_ranklist"));
			// the reward tabs, the player's (rewardArena type 21) and the guild's (20), list their tiers
			Click("ui_minewar_ranklist(Clone)/btn_rank2");
			Tiers("ui_minewar_ranklist(Clone)/pgo_rewardranklist/wrap_rewardlist_item", 21);
			Click("ui_minewar_ranklist(Clone)/btn_rank4");
			Tiers("ui_minewar_ranklist(Clone)/pgo_rewardranklist/wrap_rewardlist_item", 20);
			Click("ui_minewar_ranklist(Clone)/btn_close");
			Click(Mine + "/but_back");
			WaitState("StateUnionLobby");
		});
	}

	// The battle ends while the player is on the mine: a re-roll and a cart sent after it are
	// answered with no cart and charge nothing; the player stays on the mine screen.
	[Fact]
	public void ARerollOrACartSentOnTheClosedMineKeepsTheMineScreen()
	{
		InBattle(() =>
		{
			OwnGuild();
			OpenMine();
			Click(Mine + "/btn_start");
			WaitFor(Mine + "/pgo_select_cart");
			Battle(new List<int>(), 0, 0);
			long gem = Me.U.gem;
			Click(Mine + "/pgo_select_cart/btn_refresh_truck");
			Settle();
			Click(Mine + "/pgo_select_cart/btn_go");
			WaitFor(Mine + "/pgo_cart_driver");
			for (int i = 0; i < 3; i++)
				Click(Find(Mine + "/pgo_tablehero").GetComponentsInChildren<UnionMineHeroItem>()[i].gameObject);
			Click(Mine + "/pgo_cart_driver/button_confirmdriver");
			Settle();
			Assert.True(InState("UnionMine"));
			Assert.Null(Find("ui_widget_warning_box(Clone)"));
			Assert.Equal(gem, Me.U.gem);
			Click(Mine + "/but_back");
			WaitState("StateUnionLobby");
			// the mine again, closed: no cart on its road, the residents' neither
			Click("ui_unionlobby(Clone)/btn_mineloader");
			WaitState("UnionMine");
			Settle();
			Assert.Empty(Find(Mine).GetComponentsInChildren<UnionMineTruck>().Where(t => t.minecar != null));
			Click(Mine + "/but_back");
			WaitState("StateUnionLobby");
		});
	}

	// Without vigor a hit is refused and takes no life.
	[Fact]
	public void WithoutVigorAHitTakesNoLife()
	{
		InBattle(() =>
		{
			OwnGuild();
			OpenMine();
			OnServer(p => p.U.mine_vigor = 0);
			Sync();
			UnionMineTruck theirs = ResidentsCart();
			int hit = theirs.minecar.attack_hp;
			Click(theirs.gameObject);
			WaitFor("ui_widget_warning_box(Clone)");
			Settle();
			Assert.Equal(hit, theirs.minecar.attack_hp);
			Assert.Equal(0, Me.U.mine_vigor);
		});
	}
}
