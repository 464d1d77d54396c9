// Stand-in for the game server's hero endpoints: training with experience items (Item/useItem, in
// ApiPlayer), skills, runes and quality, stars, composing from shards, rebirth, transfer and the
// team line-ups.
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	/// <summary>
	/// GroupType (the client's line-up kinds) -> the UserInfo member holding that line-up.
	/// </summary>
	static readonly string[] LineupFields =
	{
		null, "storyline", "pvponlineline", "pvpdefendline", "challengeline", "yzslline", "fsslline", "nwslline", null,
		"goldrushline", "sociatybossline", "sociatybattleline", "pvpscoreline", "mineline1", "mineline2", "mineline3",
		"bossdreamline", null, "pvponlineline",
	};

	public static List<Lineup> LineupOf(Player p, int groupType)
	{
		string field = groupType > 0 && groupType < LineupFields.Length ? LineupFields[groupType] : null;
		return (List<Lineup>)typeof(Card2pb.UserInfo).GetField(field ?? "storyline").GetValue(p.U);
	}

	static void RegisterHero()
	{
		On("Card/formationSite", c =>
		{
			Player p = c.P;
			CardFormationSiteRequest q = c.Req<CardFormationSiteRequest>();
			// the fair room names the fair copies of the heroes (pvp_user_card) whatever the type it
			// sends (18 for a changed hero, 2 for the story's first): that is the 3v3 line-up, which
			// it reads (StateRealTime.GetMainCardID); the arena's guard sends 18 with the heroes
			bool fair = q.card_site_array.Count > 0 && q.card_site_array.TrueForAll(s => IsFairCard(p, s.user_card_id));
			List<Lineup> line = fair ? p.U.pvponline3v3line : LineupOf(p, q.type);
			line.Clear();
			foreach (CardSiteArray s in q.card_site_array)
				if (fair || p.D.userCard.ContainsKey(s.user_card_id))
					line.Add(new Lineup { id = s.user_card_id, position = s.position, site = s.site });
			return new PublicResponse { status = true };
		});

		// the formation (team) level: each level costs the gold of the formation table and stays
		// below the player's level (PVPFormationUpgrade.OnBtnUpgrade)
		On("Player/upFormation", c =>
		{
			Player p = c.P;
			Formation next = Tables.Base.formation.Find(f => f.level == p.U.formation_level + 1);
			if (next == null || next.user_level > p.U.level || p.U.formation_level >= p.U.level)
				return new PublicResponse();
			p.Pay(next.gold, 0);
			p.U.formation_level++;
			return new PublicResponse { status = true };
		});

		On("Card/skillUpgrade", c =>
		{
			Player p = c.P;
			foreach (CardSkillUpgradeForOneCard one in c.Req<CardSkillUpgradeRequest>().skill_upgrade)
			{
				UserCardData u = p.Card(one.id);
				Card card = p.CardInfo(u.card_id);
				for (int i = 0; i < one.skill_index.Count; i++)
				{
					int index = one.skill_index[i] + 1;
					int add = i < one.skill_add.Count ? Math.Max(1, one.skill_add[i]) : 1;
					for (int k = 0; k < add; k++)
					{
						int level = SkillLevel(u, index);
						SkillLevel cost = Tables.Base.skillLevel.Find(x => x.skill_id == SkillId(card, index) && x.level == level + 1);
						if (cost == null || level >= u.level)
							return new CardSkillUpgradeResponse();
						p.Pay(cost.gold, 0);
						if (cost.item_id > 0)
							p.UseItems(cost.item_id, cost.item_num);
						SetSkillLevel(u, index, level + 1);
						p.Progress(6);
					}
				}
			}
			return new CardSkillUpgradeResponse { status = true };
		});

		// runes: each quality has four slots, filled with the rune the quality table names; all four
		// filled and the hero's level at the quality's limit (GameConfig.GetCardLevelLimit), the
		// quality goes up and the slots empty again
		On("Rune/absorbRune", c =>
		{
			Player p = c.P;
			AbsorbRuneRequest q = c.Req<AbsorbRuneRequest>();
			UserCardData u = p.Card(q.user_card_id);
			CardColorGrowConfig cfg = Tables.Base.cardColorGrowConfig.Find(x => x.card_id == u.card_id && x.color == u.color && x.site == q.site);
			if (cfg == null || Rune(u, q.site) > 0 || p.RuneCount(cfg.item_id) <= 0)
				return new AbsorbRuneResponse();
			p.AddRune(cfg.item_id, -1);
			SetRune(u, q.site, cfg.item_id);
			return new AbsorbRuneResponse { status = true };
		});
		On("Card/colorUpgrade", c =>
		{
			Player p = c.P;
			UserCardData u = p.Card(c.Req<CardColorUpgradeRequest>().card_id);
			bool next = Tables.Base.cardAdvance.Exists(x => x.card_id == u.card_id && x.color == u.color + 1);
			if (!next || Rune(u, 1) == 0 || Rune(u, 2) == 0 || Rune(u, 3) == 0 || Rune(u, 4) == 0
				|| u.level < GameConfig.GetCardLevelLimit(u.color))
				return new CardColorUpgradeResponse();
			List<int> prices = Tables.Config.colorUpgradeConfig;
			p.Pay(prices.Count > 0 ? prices[Math.Min(prices.Count - 1, Math.Max(0, u.color - 1))] : 0, 0);
			u.color++;
			for (int site = 1; site <= 4; site++)
				SetRune(u, site, 0);
			return new CardColorUpgradeResponse { status = true };
		});

		// stars: shards of the hero (crystals make up for missing ones) and gold
		On("Card/starUpgrade", c =>
		{
			Player p = c.P;
			UserCardData u = p.Card(c.Req<CardStarUpgradeRequest>().user_card_id);
			CardStarConfig cfg = Tables.Base.cardStarConfig.Find(x => x.star == u.upgrade);
			if (cfg == null || u.upgrade >= Tables.Config.baseConfig.biggest_card_star)
				throw new Refuse("the hero has the most stars");
			int shards = p.CardScrapCount(u.card_id);
			if (shards + p.U.crystal < cfg.need_scrap)
				throw new Refuse("not enough shards");
			p.Pay(cfg.need_gold, 0);
			int fromShards = Math.Min(shards, cfg.need_scrap);
			p.AddCardScrap(u.card_id, -fromShards);
			p.U.crystal -= cfg.need_scrap - fromShards;
			u.upgrade++;
			u.awaken_skill_level = u.upgrade;
			return new CardStarUpgradeResponse();
		});

		// a hero not yet owned, made of its shards
		On("Card/compose", c =>
		{
			Player p = c.P;
			int cardId = (int)c.Req<CardComposeRequest>().card_id;
			Card card = p.CardInfo(cardId);
			if (p.FindCard(cardId) != null || p.CardScrapCount(cardId) < card.scrap_num)
				throw new Refuse("not enough shards");
			p.AddCardScrap(cardId, -card.scrap_num);
			p.AddCard(cardId);
			return new CardComposeResponse();
		});

		// rebirth: what the hero's levels, skills and runes cost comes back (displayResources tells
		// the price and the refund first)
		On("Card/displayResources", c =>
		{
			Player p = c.P;
			UserCardData u = p.Card(c.Req<SuperDrawCardRequest>().type);
			var r = new SuperDrawCardResponse { status = true };
			r.position.Add(RebornPrice(u));
			r.reward.Add(RebornRefund(u));
			return r;
		});
		On("Card/restitution", c =>
		{
			Player p = c.P;
			UserCardData u = p.Card(c.Req<CardColorUpgradeRequest>().card_id);
			if (u.level <= 1 && u.color <= 1)
				return new CardColorUpgradeResponse();
			p.Pay(0, RebornPrice(u));
			p.Give(RebornRefund(u));
			u.level = 1;
			u.exp = 0;
			u.color = 1;
			for (int i = 1; i <= 4; i++)
			{
				SetSkillLevel(u, i, 1);
				SetRune(u, i, 0);
			}
			return new CardColorUpgradeResponse { status = true };
		});

		// transfer: the quality (level, experience, colour, runes, skills) of a hero of colour 7 or
		// more goes over to one of a lower colour, or the stars of a hero of 4 stars or more to one
		// of its growth with 2 stars less at least; paid with transfer cards as the transfer table
		// prices the pair (GameInfoDatabase.FindCardTransfer)
		On("Card/cardTransfer", c =>
		{
			Player p = c.P;
			TransferRequest q = c.Req<TransferRequest>();
			UserCardData from = p.Card(q.sourceId), to = p.Card(q.targetId);
			string fromGrowth = p.CardInfo(from.card_id).growth, toGrowth = p.CardInfo(to.card_id).growth;
			bool allowed = q.type == 2
				? from.upgrade >= 4 && fromGrowth == toGrowth && to.upgrade <= from.upgrade - 2
				: from.color >= 7 && to.color < from.color;
			CardTransfer cfg = Tables.Base.cardTransfer.Find(x => x.type == q.type && (x.card_id == 0 || x.card_id == to.card_id)
				&& x.sourcegrowth == fromGrowth && x.targetgrowth == toGrowth
				&& (q.type != 2 || (x.sourcestar == from.upgrade && x.targetstar == to.upgrade)));
			if (!allowed || cfg == null || from == to)
				throw new Refuse("the heroes cannot transfer");
			int itemId = q.type == 2 ? GameInfoDatabase.StarTransferCardID : GameInfoDatabase.TransferCardID;
			p.UseItems(itemId, cfg.item_num);
			if (q.type == 2)
			{
				int star = from.upgrade;
				from.upgrade = to.upgrade;
				to.upgrade = star;
				from.awaken_skill_level = from.upgrade;
				to.awaken_skill_level = to.upgrade;
			}
			else
			{
				var keep = new UserCard();
				CopyProgress(to, keep);
				CopyProgress(from, to);
				CopyProgress(keep, from);
			}
			var r = new DrawCardResponse { reward = new RandReward() };
			r.reward.card.Add(new RandRewardObject { object_id = to.card_id, object_num = 1 });
			return r;
		});
	}

	static void CopyProgress(UserCard from, UserCard to)
	{
		to.level = from.level;
		to.exp = from.exp;
		to.color = from.color;
		to.skill_level_1 = from.skill_level_1;
		to.skill_level_2 = from.skill_level_2;
		to.skill_level_3 = from.skill_level_3;
		to.skill_level_4 = from.skill_level_4;
		to.rune_1 = from.rune_1;
		to.rune_2 = from.rune_2;
		to.rune_3 = from.rune_3;
		to.rune_4 = from.rune_4;
	}

	static int RebornPrice(UserCard u)
	{
		return u.level <= 1 && u.color <= 1 ? 0 : 20;
	}

	static RandReward RebornRefund(UserCard u)
	{
		var r = new RandReward();
		int exp = u.exp;
		for (int lv = 1; lv < u.level; lv++)
			exp += GameConfig.GetCardLevelEXP(lv);
		Item potion = Tables.Base.item.Find(i => i.type == 3 && i.exp > 0);
		if (potion != null && exp >= potion.exp)
			r.item.Add(new RandRewardObject { object_id = potion.id, object_num = exp / potion.exp });
		Card card = Tables.Base.card.Find(x => x.id == u.card_id);
		for (int i = 1; i <= 4 && card != null; i++)
			for (int lv = 2; lv <= SkillLevel(u, i); lv++)
			{
				SkillLevel cost = Tables.Base.skillLevel.Find(x => x.skill_id == SkillId(card, i) && x.level == lv);
				if (cost != null)
					r.money += cost.gold;
			}
		for (int site = 1; site <= 4; site++)
			if (Rune(u, site) > 0)
				r.rune.Add(new RandRewardObject { object_id = Rune(u, site), object_num = 1 });
		return r;
	}

	static int SkillId(Card card, int index)
	{
		return index == 1 ? card.skill_id_1 : index == 2 ? card.skill_id_2 : index == 3 ? card.skill_id_3 : card.skill_id_4;
	}

	static int SkillLevel(UserCard u, int index)
	{
		return index == 1 ? u.skill_level_1 : index == 2 ? u.skill_level_2 : index == 3 ? u.skill_level_3 : u.skill_level_4;
	}

	static void SetSkillLevel(UserCard u, int index, int level)
	{
		if (index == 1) u.skill_level_1 = level;
		else if (index == 2) u.skill_level_2 = level;
		else if (index == 3) u.skill_level_3 = level;
		else u.skill_level_4 = level;
	}

	static int Rune(UserCard u, int site)
	{
		return site == 1 ? u.rune_1 : site == 2 ? u.rune_2 : site == 3 ? u.rune_3 : site == 4 ? u.rune_4 : 0;
	}

	static void SetRune(UserCard u, int site, int rune)
	{
		if (site == 1) u.rune_1 = rune;
		else if (site == 2) u.rune_2 = rune;
		else if (site == 3) u.rune_3 = rune;
		else if (site == 4) u.rune_4 = rune;
	}
}
