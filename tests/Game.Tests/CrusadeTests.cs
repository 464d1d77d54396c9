// Tests of the crusade (jobs.md §9 job 64, "12 palaces"): the life it carries over from fight to
// fight, through the client's own requests and the server stand-in.
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class CrusadeTests
{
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
