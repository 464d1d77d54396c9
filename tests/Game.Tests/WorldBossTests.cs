// Tests of the world boss: from the adventure menu's raid button to the player's boss, a fight with
// it and back, through the game's own screens and the server stand-in.
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static GameHarness;

public class WorldBossTests
{
	const string Panel = "uiroot_WorldBossMainPanel(Clone)/";
	const string Item = Panel + "grid_bossshare/widget_worldbossshareitem(Clone)/";
	const string Boss = Panel + "pgo_world_currentboss_panel/";
	const string Root = "uiroot_MoshenLeaving(Clone)";
	const string UseBox = Root + "/pgo_use_box/";

	// the player's boss (or the one of the finder named) from the list
	static void OpenBoss(string finder = null)
	{
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_raid");
		WaitState("StateWorldBossMainPanel");
		Until(() => Find(Item + "btn_gotokillboss") != null, "the player's boss listed");
		Settle();
		// no sweep gains or boss rewards before they are asked for; no living boss's row reads killed
		Assert.Null(Find(Panel + "pgo_gain01"));
		Assert.Null(Find(Panel + "pgo_worldboss_ranklist"));
		// the world boss's own root shows only its buttons and vigor: no potion box, nor other screens' parts
		UnityEngine.Transform root = Find(Root).transform;
		var shown = Enumerable.Range(0, root.childCount).Select(root.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name);
		Assert.Empty(shown.Except(new[] { "btn_back", "btn_markreward", "btn_buyvigor", "btn_modify", "btn_player_info", "label_jingli", "label_jinglirecover" }));
		Assert.DoesNotContain(Find(Panel + "grid_bossshare").GetComponentsInChildren<WorldBossShareItem>(), i => i.transform.Find("label_progress").GetComponent<UILabel>().text.EndsWith("%") && i.GetComponentsInChildren<UnityEngine.Transform>().Any(t => t.name == "pgo_boss_killed"));
		Click(finder == null ? Find(Item + "btn_gotokillboss") : WithLabel(Panel + "grid_bossshare", finder).transform.Find("btn_gotokillboss").gameObject);
		Until(() => Label(Boss + "label_boss_bloodpercent").Contains("/"), "the boss's life shown");
	}

	static int Life()
	{
		return int.Parse(Label(Boss + "label_boss_bloodpercent").Split('/')[0]);
	}

	// The attack costs its kind's vigor; the battle reports the boss's life left, the server keeps
	// the boss's life lower and scores the damage; back on the panel the boss shows less life.
	[Fact]
	public void AnAttackCostsVigorAndLowersTheBossLife()
	{
		OpenBoss();
		int life = Life(), score = Me.U.worldboss_score;
		OnServer(p => p.U.mine_vigor = Tables.Config.sociatyMineConfig.max_mine_vigor);
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		BattleTests.FightUntil(() => InState("StateBattleFail"), "the fight's end");
		Assert.Equal(Tables.Config.sociatyMineConfig.max_mine_vigor - Tables.Config.worldBossConfig.battle_type[0].vigor, Me.U.mine_vigor);
		Until(() => Find("battle_fail(Clone)/widget_matchwinfail_1/label_1b") != null && Label("battle_fail(Clone)/widget_matchwinfail_1/label_1b").Length > 0, "the score shown");
		Assert.True(Me.U.worldboss_score > score, "the damage scored");
		Click("battle_fail(Clone)/btn_continue");
		Frames(2);
		// the finder of an unshared boss is asked to share it with his friends
		if (Find("ui_widget_warning_box2(Clone)/btn_right") != null)
			Click("ui_widget_warning_box2(Clone)/btn_right");
		WaitState("StateWorldBossMainPanel", 60f);
		Until(() => Find(Item + "btn_gotokillboss") != null, "the boss listed again");
		Settle();
		Click(Item + "btn_gotokillboss");
		Until(() => Label(Boss + "label_boss_bloodpercent").Contains("/") && Life() < life, "the boss's life lower");
		Settle();

		// a quick attack kills it; its reward row pays the sun, MVP and first hit rewards, once
		OnServer(p =>
		{
			p.U.mine_vigor = Tables.Config.sociatyMineConfig.max_mine_vigor;
			p.Give(RewardType.Item, GameInfoDatabase.sweepTicketItemID, 10);
			Api.WorldBosses[p.U.id].attack_hp = 0.00001f;
		});
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		Until(() => Api.WorldBosses[Me.U.id].attack_hp == 0, "the boss killed");
		Card2pb.WorldBoss row = GameInfoDatabase.FindWorldBoss(1);
		int gold = 0;
		foreach (int id in new[] { row.sun_reward, row.mvp_reward, row.first_knife_reward })
			gold += Player.RewardDetails(id).Where(d => d.type == (int)RewardType.Gold).Sum(d => d.object_num);
		if (Find("ui_rewardshow(Clone)/btn_ok") != null)
			Click("ui_rewardshow(Clone)/btn_ok");
		long money = Me.U.money;
		Until(() => RewardRow() != null, "the reward row");
		Settle();
		Click(RewardRow().transform.Find("btn_worldbossrewarditem").gameObject);
		Until(() => Me.U.money == money + gold, "the rewards paid");
		Settle();
		Assert.Null(RewardRow());
		// the killed boss keeps the finder's place until its time is up
		OnServer(p => Api.WorldBosses[p.U.id].time -= row.delay_time);
	}

	// A friend who kills a shared boss in a fight reads on the win the damage of that fight (the
	// life the boss began it with, which the server takes off it); the win's OK leads back to the
	// bosses.
	[Fact]
	public void AFriendWhoKillsASharedBossReadsTheDamage()
	{
		const string Win = "uiroot_win_pve_2d(Clone)/";
		EnsureMainMenu();
		Player finder = FriendSharing(0.02f);
		OpenBoss(finder.U.nickname);
		OnServer(p => p.U.mine_vigor = Tables.Config.sociatyMineConfig.max_mine_vigor);
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		BattleTests.FightUntil(() => InState("VictoryShowWorldBoss"), "the boss killed");
		int damage = Api.WorldBosses[finder.U.id].battle_log.Single(l => l.uid == Me.U.id).attack;
		Assert.True(damage > 0);
		Assert.Equal(damage.ToString(), Label(Win + "widget_arenawin_1/label_1a"));
		BattleTests.ClickWired(Win + "btn_ok");
		WaitState("StateWorldBossMainPanel", 60f);
		OnServer(p =>
		{
			p.Friends.Remove(finder.U.id);
			finder.Friends.Remove(p.U.id);
		});
	}

	// Kestrel made the player's friend, sharing a boss with the part of its life given.
	static Player FriendSharing(float life)
	{
		Player finder = World.PlayersOf(Me.Area).First(p => p.U.nickname == "Kestrel");
		OnServer(p =>
		{
			p.Friends[finder.U.id] = new Player.FriendState();
			finder.Friends[p.U.id] = new Player.FriendState();
			Api.WorldBosses[finder.U.id] = new Card2pb.WorldBossInfo { id = 1, user_id = (int)finder.U.id, user_name = finder.U.nickname, attack_hp = life, time = (int)World.Now, is_share = 1 };
		});
		return finder;
	}

	// A friend's shared boss killed by its finder, who then looks at his bosses, while the player has
	// it open: the attack is refused with the game's own tip for a boss gone (the refusal's status),
	// the player stays on the boss screen and keeps his vigor.
	[Fact]
	public void AnAttackOnABossKilledMeanwhileShowsTheTip()
	{
		Player finder = FriendSharing(1f);
		OpenBoss(finder.U.nickname);
		int vigor = Tables.Config.sociatyMineConfig.max_mine_vigor;
		OnServer(p =>
		{
			p.U.mine_vigor = vigor;
			Api.WorldBosses[finder.U.id].attack_hp = 0f;
			finder.Acc.Current = finder;
			finder.Acc.Session = World.NewSession();
			Api.Handle("WorldBoss/getFriendWorldBoss", new Dictionary<string, string> { { "session", finder.Acc.Session } }, new byte[0]);
		});
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		Until(() => Find("ui_widget_warning_box(Clone)/label_content") != null, "the tip");
		Assert.Equal(MLString.TextNoCurrentWorldBoss, Label("ui_widget_warning_box(Clone)/label_content"));
		Assert.True(InState("StateWorldBossMainPanel"));
		Assert.Equal(vigor, Me.U.mine_vigor);
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Settle();
		OnServer(p =>
		{
			p.Friends.Remove(finder.U.id);
			finder.Friends.Remove(p.U.id);
			finder.Acc.Session = null;
		});
	}

	// a killed boss's row: its life shown as 0 of the whole
	static UnityEngine.GameObject RewardRow()
	{
		WorldBossShareItem row = WaitFor(Panel + "grid_bossshare").GetComponentsInChildren<WorldBossShareItem>()
			.FirstOrDefault(i => i.transform.Find("label_progress").GetComponent<UILabel>().text.StartsWith("0/"));
		return row == null ? null : row.gameObject;
	}

	// Without the vigor an attack costs, no fight begins and nothing is paid; with a vigor potion
	// the attack offers to use it, which gives its vigor back.
	[Fact]
	public void NoVigorNoFight()
	{
		OpenBoss();
		OnServer(p => p.U.mine_vigor = 0);
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		Frames(30);
		Settle();
		Assert.True(InState("StateWorldBossMainPanel"));
		Assert.Equal(0, Me.U.mine_vigor);
		while (Find("ui_widget_warning_box2(Clone)/btn_left") != null)
		{
			Click("ui_widget_warning_box2(Clone)/btn_left");
			Frames(2);
		}

		OnServer(p => p.Give(RewardType.Item, 200113, 2));
		Sync();
		Click(Boss + "widget_worldbossbutton_attack/btn_attack_currentboss_0");
		// the potion box shows the potions owned; its close button closes it, the vigor button opens
		// it again, and a use gives the vigor back and counts the potion left
		Assert.Equal("1/2", Label(UseBox + "label_sell_num"));
		Assert.Equal("2", Label(UseBox + "item_number"));
		Click(UseBox + "button_close");
		Assert.Null(Find(Root + "/pgo_use_box"));
		Click(Root + "/btn_buyvigor");
		Click(UseBox + "btn_use_confirm");
		Until(() => Me.U.mine_vigor == 5, "the potion's vigor");
		Until(() => Label(UseBox + "item_number") == "1", "the potion left");
		Assert.Equal("1/1", Label(UseBox + "label_sell_num"));
		Click(UseBox + "btn_use_confirm");
		Until(() => Me.U.mine_vigor == 10, "the second potion's vigor");
		Assert.Equal(0, Me.ItemCount(200113));
		// the last potion used, the box closes
		Until(() => Find(Root + "/pgo_use_box") == null, "the box closed");
		Settle();
	}
}
