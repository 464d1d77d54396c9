// Tests of the crusade (jobs.md §9 job 64, "12 palaces"), through the game's own screens from the
// main city and the server stand-in, and the life it carries over from fight to fight.
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class CrusadeTests
{
	const string Crusade = "uiroot_crusade(Clone)";

	// Job 64: the adventure menu's twelve palaces open the crusade; the first palace's holder is
	// shown, the fight against him is won or lost; a palace won brings its rewards and is marched
	// past on the map to the next one, a lost one keeps the enemies' life.
	[Fact]
	public void APalaceWonIsMarchedPastOnTheMap()
	{
		EnsureMainMenu();
		// the crusade's team is the player's story team, all at full life
		OnServer(p =>
		{
			p.U.challengeline.Clear();
			p.U.challengeline.AddRange(p.U.storyline.Select(l => new Lineup { id = l.id, position = l.position, site = l.site }));
			p.D.userChallenge.Remove(1);
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_12palace");
		WaitState("SubStateCrusadeSelDiffculty");
		Until(() => Label(Crusade + "/obj_diff_select/widget_CrusadeDiff_1/label_progress") == "1/12", "the run's progress");
		Click(Crusade + "/obj_diff_select/widget_CrusadeDiff_1");
		WaitState("SubStateCrusadeEnemy");
		UserChallenge run = Me.D.userChallenge[1];
		Until(() => Label(Crusade + "/label_name") == run.enemy_info.name, "the palace's holder");
		long money = Me.U.money;
		int coin = Me.U.challenge_coin;
		Click(Crusade + "/btn_attack");
		Until(() => InState("StateBattleVictory") || InState("StateBattleFail"), "the battle's end", 60f);
		if (InState("StateBattleFail"))
		{
			Until(() => run.enemy_cards.Count > 0, "the enemies' life kept");
			Assert.Equal(1, run.batch);
			Settle();
			return;
		}
		WaitState("SubStateCrusadeMarch");
		Assert.Equal(4, run.status);
		Assert.Equal(money + 500, Me.U.money);
		Assert.Equal(coin + 10, Me.U.challenge_coin);
		Click(Crusade + "/btn_march");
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
