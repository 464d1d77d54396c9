// Stand-in for the game server's crusade ("12 palaces"). A run (UserChallenge, one a difficulty)
// goes through twelve palaces; each is held by another player of the area (his defence line-up),
// the weakest first. Status: 0 the palace's enemy waits, 1 the palace is won and its chest waits,
// 2 the merchant waits (at the run's shop palaces, UserChallenge.shop_step, after the chest), 4 on
// to the next palace (march on), 3 all twelve are won. The life left of both sides (percent,
// ChallengeCard.hp) carries over from fight to fight until the run is restarted; fallen heroes stay
// out. A palace's chest holds CrusadeGold x palace gold and CrusadeCoin x palace crusade coins.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	const int CrusadeRefreshes = 3, CrusadeGold = 500, CrusadeCoin = 10, CrusadeShops = 2;

	static void RegisterCrusade()
	{
		On("Player/getChallenge", c =>
		{
			Crusade(c.P, (int)StateCrusade.DifficultyType.BRONZE);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/challengeRestart", c =>
		{
			Player p = c.P;
			int rank = c.Req<ChallengeRestartRequest>().rank;
			UserChallenge old = Crusade(p, rank);
			if (old == null)
				return new PublicResponse();
			p.D.userChallenge[rank] = NewRun(p, old.passed);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/challengeStart", c =>
		{
			// on to the next palace once this one is won
			Player p = c.P;
			UserChallenge uc = Crusade(p, c.Req<ChallengeRestartRequest>().rank);
			if (uc == null || uc.status != 4)
				return new PublicResponse();
			uc.batch++;
			uc.status = 0;
			uc.enemy_cards.Clear();
			uc.enemy_info = CrusadeEnemy(p, uc.batch, 0);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/challengeRefresh", c =>
		{
			// another enemy for the palace, at full life
			Player p = c.P;
			UserChallenge uc = Crusade(p, c.Req<ChallengeRefreshRequest>().rank);
			if (uc == null || uc.status != 0 || uc.refresh_num <= 0)
				return new PublicResponse();
			uc.refresh_num--;
			uc.enemy_cards.Clear();
			uc.enemy_info = CrusadeEnemy(p, uc.batch, uc.enemy_info != null ? uc.enemy_info.id : 0);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/challengeResult", c =>
		{
			ChallengeResultRequest q = c.Req<ChallengeResultRequest>();
			return new PublicResponse { status = CrusadeResult(c.P, q.rank, q.type, q.cards) };
		});
		On("ChallengeMatch/challengeReward", c =>
		{
			// the won palace's chest opened: its gold and coins, then the merchant or the march
			Player p = c.P;
			UserChallenge uc = Crusade(p, c.Req<ChallengeRestartRequest>().rank);
			if (uc == null || uc.status != 1)
				return new PublicResponse();
			p.U.money += CrusadeGold * uc.batch;
			p.U.challenge_coin += CrusadeCoin * uc.batch;
			if (uc.shop_step.Contains(uc.batch))
				uc.status = 2;
			else
				PalacePassed(uc);
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/challengeMove", c =>
		{
			// the merchant left behind
			UserChallenge uc = Crusade(c.P, c.Req<ChallengeRestartRequest>().rank);
			if (uc == null || uc.status != 2)
				return new PublicResponse();
			PalacePassed(uc);
			return new PublicResponse { status = true };
		});
	}

	/// <summary>
	/// The player's run at a difficulty (begun on first sight) and a crusade line-up (his story
	/// line-up until he sets one); null for a difficulty there isn't.
	/// </summary>
	static UserChallenge Crusade(Player p, int rank)
	{
		if (rank <= (int)StateCrusade.DifficultyType.NONE || rank >= (int)StateCrusade.DifficultyType.MAX)
			return null;
		if (p.U.challengeline.Count == 0)
			foreach (Lineup l in p.U.storyline)
				p.U.challengeline.Add(new Lineup { id = l.id, position = l.position, site = l.site });
		UserChallenge uc;
		if (!p.D.userChallenge.TryGetValue(rank, out uc))
			p.D.userChallenge[rank] = uc = NewRun(p, 0);
		return uc;
	}

	static UserChallenge NewRun(Player p, int passed)
	{
		var uc = new UserChallenge
		{
			status = 0, batch = 1, passed = passed, refresh_num = CrusadeRefreshes, sweep_voucher_num = 1,
			enemy_info = CrusadeEnemy(p, 1, 0),
		};
		// the merchant waits at a few palaces, drawn for each run
		while (uc.shop_step.Count < CrusadeShops)
		{
			int palace = World.Rng.Next(1, StateCrusade.MAX_WAVE + 1);
			if (!uc.shop_step.Contains(palace))
				uc.shop_step.Add(palace);
		}
		return uc;
	}

	// on to the next palace, or the run done after the twelfth
	static void PalacePassed(UserChallenge uc)
	{
		if (uc.batch >= StateCrusade.MAX_WAVE)
		{
			uc.status = 3;
			uc.passed++;
		}
		else
			uc.status = 4;
	}

	/// <summary>
	/// The holder of a palace: the others of the area by fight point, palace 1 the weakest and
	/// palace 12 the strongest (another than the one refreshed away, when there is one).
	/// </summary>
	static EnemyInfo CrusadeEnemy(Player p, int palace, long not)
	{
		var all = new List<Player>(World.PlayersOf(p.Area)).FindAll(o => o != p && CrusadeLine(o).Count > 0);
		if (all.Count == 0)
			all.Add(p);
		all.Sort((a, b) => a.FightPoint().CompareTo(b.FightPoint()));
		int i = Math.Min(all.Count - 1, (palace - 1) * all.Count / StateCrusade.MAX_WAVE);
		if (all[i].U.id == not && all.Count > 1)
			i = i + 1 < all.Count ? i + 1 : i - 1;
		Player o = all[i];
		var e = new EnemyInfo { id = o.U.id, name = o.U.nickname, level = o.U.level, fight_point = o.FightPoint() };
		foreach (Lineup l in CrusadeLine(o))
		{
			UserCardData u;
			if (o.D.userCard.TryGetValue(l.id, out u))
				e.userCard.Add(new CardBaseInfo { id = u.id, card_id = u.card_id, level = u.level, color = u.color, upgrade = u.upgrade, position = l.position });
		}
		return e;
	}

	static List<Lineup> CrusadeLine(Player o)
	{
		return o.U.pvpdefendline.Count > 0 ? o.U.pvpdefendline : o.U.storyline;
	}

	/// <summary>
	/// A fight's outcome. Won (type 1, the heroes' life left; type 2 a march past a palace already
	/// beaten in an earlier run): the palace's chest waits. Lost (type 0, the enemies' life left):
	/// the heroes who fought have fallen.
	/// </summary>
	public static bool CrusadeResult(Player p, int rank, int type, List<ChallengeCard> cards)
	{
		UserChallenge uc = Crusade(p, rank);
		if (uc == null || (type == 2 && uc.passed == 0))
			return false;
		if (type == 2 && uc.status == 4)
		{
			// a sweep marches on by itself (no challengeStart)
			uc.batch++;
			uc.status = 0;
		}
		if (uc.status != 0)
			return false;
		if (type == 0)
		{
			uc.enemy_cards = Keep(uc.enemy_cards, cards);
			var fell = new List<ChallengeCard>();
			foreach (Lineup l in p.U.challengeline)
			{
				UserCardData u;
				if (p.D.userCard.TryGetValue(l.id, out u))
					fell.Add(new ChallengeCard { id = u.card_id, hp = 0, ep = 0 });
			}
			uc.user_cards = Keep(uc.user_cards, fell);
			return true;
		}
		if (type == 1)
			uc.user_cards = Keep(uc.user_cards, cards);
		uc.enemy_cards.Clear();
		uc.status = 1;
		return true;
	}

	/// <summary>
	/// The kept life of a side with the newly reported cards put in (by card id).
	/// </summary>
	static List<ChallengeCard> Keep(List<ChallengeCard> kept, List<ChallengeCard> now)
	{
		var list = new List<ChallengeCard>();
		foreach (ChallengeCard k in kept)
			if (now == null || !now.Exists(x => x.id == k.id))
				list.Add(k);
		// a fight began at the life kept (Wounded), so the life reported is a share of that
		if (now != null)
			foreach (ChallengeCard n in now)
			{
				ChallengeCard k = kept.Find(x => x.id == n.id);
				int hp = Math.Max(0, Math.Min(100, n.hp));
				list.Add(new ChallengeCard { id = n.id, hp = k != null && hp > 0 ? Math.Max(1, k.hp * hp / 100) : hp, ep = n.ep });
			}
		return list;
	}

	/// <summary>
	/// A crusade fight: the player's crusade line-up and the palace holder's heroes, each at the
	/// life the run has left them (the fallen stay out).
	/// </summary>
	static BattleCardsPropertyResponse CrusadeProperty(Player p, BattleCardsPropertyRequest q, BattleCardsPropertyResponse r)
	{
		UserChallenge uc = Crusade(p, q.battle_type);
		Player other = World.FindPlayer(q.enemy_id) ?? p;
		r.myProperty.AddRange(Wounded(Heroes(p, p.U.challengeline), uc != null ? uc.user_cards : null));
		r.playerProperty.AddRange(Wounded(Heroes(other, CrusadeLine(other)), uc != null ? uc.enemy_cards : null));
		r.enemy_id = other.U.id;
		r.enemy_name = other.U.nickname;
		r.enemy_area = other.Area;
		r.playerInfo = new PlayerInfo { name = other.U.nickname, level = other.U.level, head = other.U.head };
		return r;
	}

	static List<PlayerProperty> Wounded(List<PlayerProperty> side, List<ChallengeCard> kept)
	{
		var list = new List<PlayerProperty>();
		foreach (PlayerProperty pp in side)
		{
			ChallengeCard k = kept != null ? kept.Find(x => x.id == pp.card_id) : null;
			if (k != null && k.hp <= 0)
				continue;
			if (k != null)
				pp.life = Math.Max(1, pp.life * k.hp / 100);
			list.Add(pp);
		}
		return list;
	}
}
