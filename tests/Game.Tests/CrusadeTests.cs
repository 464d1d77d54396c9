// Tests of the crusade ("12 palaces"), through the game's own screens from the main city and the
// server stand-in, and the life it carries over from fight to fight.
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class CrusadeTests
{
	const string Crusade = "uiroot_crusade(Clone)", Box2 = "ui_widget_warning_box2(Clone)/btn_right";

	// The adventure menu's twelve palaces open the crusade at the first palace (on the day after a
	// run too). Its holder, left with a hundredth of his life (set on the server, so the fight is
	// won), is beaten; the palace's chest brings its gold and coins, the merchant waiting there
	// opens the crusade shop and is left behind, and the march goes on to the second palace.
	[Fact]
	public void APalaceWonHasItsChestAndMerchantAndIsMarchedPast()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.challengeline.Clear();
			p.U.challengeline.AddRange(p.U.storyline.Where(l => l.position == 1).Select(l => new Lineup { id = l.id, position = l.position, site = l.site }));
			p.D.userChallenge.Remove(1);
		});
		// a run begun the day before: the new day's answer brings the day's window
		Send<PublicResponse>(WWWURL.getChallenge);
		OnServer(p => { p.U.now_day--; p.U.challenge_start_time -= 86400; p.U.challenge_end_time -= 86400; });
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_12palace");
		WaitState("SubStateCrusadeSelDiffculty");
		UserChallenge run = Me.D.userChallenge[1];
		OnServer(p =>
		{
			run.shop_step.Clear();
			run.shop_step.Add(1);
			run.enemy_cards.AddRange(run.enemy_info.userCard.Select(c => new ChallengeCard { id = c.card_id, hp = 1 }));
		});
		Sync();
		NoException(() =>
		{
			Click(Crusade + "/obj_diff_select/widget_CrusadeDiff_1");
			WaitState("SubStateCrusadeEnemy");
			Until(() => Label(Crusade + "/obj_panel_enemy/label_name") == run.enemy_info.name, "the palace's holder");
			// his heroes stand in the enemy places, placed without an exception
			WaitFor(Crusade + "/obj_3d_root/hero_slot_1/enemy_hp");
		});
		Click(Crusade + "/obj_panel_enemy/btn_attack");
		// asked about the place left empty in the line-up: fight all the same
		WaitFor(Box2);
		Assert.Equal("A hero of your line-up has fallen or a place is empty. Fight anyway?", Label("ui_widget_warning_box2(Clone)/label_content"));
		Assert.Equal("Line-up|Fight", Label("ui_widget_warning_box2(Clone)/label_left") + "|" + Label("ui_widget_warning_box2(Clone)/label_right"));
		Click(Box2);
		BattleTests.FightUntil(() => InState("SubStateCrusadeTreasure"), "the palace won");
		Assert.Equal(1, run.status);
		// entered again at the won palace's chest, the map shows at once the marks earned, no other
		Click(Crusade + "/button_back");
		WaitState("SubStateCrusadeSelDiffculty");
		Click(Crusade + "/button_back");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_12palace");
		WaitState("SubStateCrusadeTreasure");
		Assert.NotNull(Find(Crusade + "/pgo_map/stage1/highlight"));
		Assert.Null(Find(Crusade + "/pgo_map/stage12/highlight"));
		// the chest's phase shows no other phase's attack or march
		Assert.DoesNotContain(Find(Crusade).GetComponentsInChildren<UnityEngine.Transform>(), t => t.name == "btn_attack" || t.name == "btn_march");
		long money = Me.U.money;
		int coin = Me.U.challenge_coin;
		Click(Crusade + "/obj_panel_treasure/btn_treasure");
		WaitState("SubStateCrusadeShop");
		Assert.Equal("Challenge coins", Label(Crusade + "/obj_shop/obj_shop_item_1/Label"));
		Assert.Equal("March", Label(Crusade + "/obj_shop/obj_shop_item_3/Label"));
		Assert.Equal(money + 500, Me.U.money);
		Assert.Equal(coin + 10, Me.U.challenge_coin);
		Click(Crusade + "/obj_shop/obj_shop_item_1");
		WaitState("ChallengeStore");
		Until(() => Find("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view") != null && Find("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view").GetComponentsInChildren<BaseShopItem>().Any(), "the crusade shop's goods");
		// a buy the coins cannot pay is not sent: the game's not-enough text shows
		OnServer(p => p.U.challenge_coin = 0);
		Sync();
		Click("ui_scene_arena_shop(Clone)/pgo_shop_scroll_view/grid_shop/ui_arena_shop_item(Clone)#1/btn_buy");
		Click("ui_panel_buy_box(Clone)/btn_confirm");
		Until(() => Label("ui_floatTextBox(Clone)/label_text") == "Not enough Challenge coins.", "the not-enough text");
		Click("ui_panel_buy_box(Clone)/btn_cancel");
		Click("ui_scene_arena_shop(Clone)/btn_close");
		WaitState("SubStateCrusadeShop");
		// entered again at the merchant, the map shows the marks at once too
		Click(Crusade + "/button_back");
		WaitState("SubStateCrusadeSelDiffculty");
		Click(Crusade + "/button_back");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_12palace");
		WaitState("SubStateCrusadeShop");
		Assert.NotNull(Find(Crusade + "/pgo_map/stage1/highlight"));
		Click(Crusade + "/obj_shop/obj_shop_item_3");
		WaitState("SubStateCrusadeMarch");
		Assert.Null(Find(Crusade + "/obj_shop/obj_shop_item_1"));
		Click(Crusade + "/obj_panel_march/btn_march");
		WaitState("SubStateCrusadeEnemy");
		Assert.Equal(2, run.batch);
		Until(() => Find(Crusade + "/pgo_map/stage1/checkmark_clear") != null && Find(Crusade + "/pgo_map/stage2/highlight") != null, "palace 1 passed on the map");
		Settle();
	}

	// The life left carries over: a lost fight keeps the enemies' life, as a share of the life they
	// entered with, and fells the heroes who fought; the next fight brings each at the life kept and
	// leaves the fallen out. A restart brings everyone back.
	[Fact]
	public void LifeLeftCarriesOverFromFightToFight()
	{
		EnsureMainMenu();
		Send<PublicResponse>(WWWURL.getChallenge);
		Send<ChallengeRestartRequest, PublicResponse>(WWWURL.challengeRestart, new ChallengeRestartRequest { rank = 1 });
		BattleCardsPropertyResponse full = Fight();
		Assert.NotEmpty(full.myProperty);
		PlayerProperty a = full.playerProperty[0], b = full.playerProperty[1];
		Lose(new ChallengeCard { id = a.card_id, hp = 0 }, new ChallengeCard { id = b.card_id, hp = 50 });
		BattleCardsPropertyResponse next = Fight();
		Assert.Empty(next.myProperty);
		Assert.DoesNotContain(next.playerProperty, x => x.card_id == a.card_id);
		Assert.Equal(b.life / 2, next.playerProperty.Single(x => x.card_id == b.card_id).life);
		Lose(new ChallengeCard { id = b.card_id, hp = 50 });
		Assert.Equal(b.life / 4, Fight().playerProperty.Single(x => x.card_id == b.card_id).life);
		Send<ChallengeRestartRequest, PublicResponse>(WWWURL.challengeRestart, new ChallengeRestartRequest { rank = 1 });
		Assert.Equal(full.myProperty.Count, Fight().myProperty.Count);
	}

	// The fight's heroes as the crusade's enemy screen asks for them.
	static BattleCardsPropertyResponse Fight()
	{
		var q = new BattleCardsPropertyRequest { type = "challenge", battle_type = 1, enemy_id = Me.D.userChallenge[1].enemy_info.id };
		return Send<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, q);
	}

	// A fight lost, as the battle's fail screen reports it: the enemies' life left.
	static void Lose(params ChallengeCard[] enemies)
	{
		var q = new ChallengeResultRequest { type = 0, rank = 1 };
		q.cards.AddRange(enemies);
		Assert.True(Send<ChallengeResultRequest, PublicResponse>(WWWURL.challengeResult, q).status);
	}

	static T Send<T>(string url) where T : class, ProtoBuf.IExtensible
	{
		T answer = null;
		WWWRequestHelper.SendRequest2<T>(url, r => answer = r, false, true);
		Until(() => answer != null, url);
		Settle();
		return answer;
	}

	static T Send<Q, T>(string url, Q request) where Q : ProtoBuf.IExtensible where T : class, ProtoBuf.IExtensible
	{
		T answer = null;
		WWWRequestHelper.SendRequest2<Q, T>(url, request, r => answer = r, false, true);
		Until(() => answer != null, url);
		Settle();
		return answer;
	}
}
