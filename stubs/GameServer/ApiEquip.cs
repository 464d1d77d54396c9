// Stand-in for the game server's equipment endpoints: wearing and equipment sets, strengthening,
// stars, gems, refining, combining and breaking down, the bag, and the equipped treasures
// (EquipGoods).
using System;
using System.Collections.Generic;
using System.Text.Json;
using Card2pb;

public static partial class Api
{
	static void RegisterEquip()
	{
		// wear: each entry puts an equipment on a slot of the hero (ueid 0 takes the slot's off)
		On("Equip/wear", c =>
		{
			Player p = c.P;
			EquipWearRequest q = c.Req<EquipWearRequest>();
			UserCardData hero = p.Card(q.user_card_id);
			foreach (EquipArray a in q.equip_array)
				Wear(p, hero, a.site, a.ueid);
			return new PublicResponse { status = true };
		});

		// a hero's equipment set: saved, and put on again later
		On("Equip/equipProgramSave", c =>
		{
			Player p = c.P;
			UserCardData hero = p.Card(c.Req<EquipProgramSaveRequset>().card_id);
			p.EquipSets[hero.id] = new[] { hero.equip_1, hero.equip_2, hero.equip_3, hero.equip_4, hero.equip_5, hero.equip_6 };
			return new PublicIntResponse { status = 1 };
		});
		On("Equip/equipProgramSet", c =>
		{
			Player p = c.P;
			UserCardData hero = p.Card(c.Req<EquipProgramSaveRequset>().card_id);
			int[] set;
			if (!p.EquipSets.TryGetValue(hero.id, out set))
				return new PublicIntResponse { status = 2 };
			for (int site = 1; site <= 6; site++)
				if (set[site - 1] == 0 || p.D.userEquip.ContainsKey(set[site - 1]))
					Wear(p, hero, site, set[site - 1]);
			return new PublicIntResponse { status = 1 };
		});

		// strengthen: up to num levels, each paid by the strengthen table, capped by the player's
		// level and the equipment's own cap
		On("Equip/strengthen", c =>
		{
			Player p = c.P;
			EquipStrengthRequest q = c.Req<EquipStrengthRequest>();
			UserEquipData e = p.Equip(q.user_equip_id);
			int done = Strengthen(p, e, Math.Max(1, q.num));
			p.Progress(21, done);
			return new EquipStrengthResponse { status = done > 0 ? 1 : 0, crit_multi = 1 };
		});
		// one-key strengthen of a hero's equipment (use_gem: the stones missing bought with gems)
		On("Equip/strengthenOneCard", c =>
		{
			Player p = c.P;
			EquipStrengthOneCardRequest q = c.Req<EquipStrengthOneCardRequest>();
			UserCardData hero = p.Card(q.card_id);
			int done = StrengthenAll(p, p.EquipsOf(hero.id), q.use_gem == 1);
			return new PublicResponse { status = done > 0 };
		});

		// stars (equipment of quality 7 and up): the star table's items; the wish stones asked for
		// (the row's itemid, num of them) make it sure
		On("Equip/upStar", c =>
		{
			Player p = c.P;
			UpStarRequest q = c.Req<UpStarRequest>();
			UserEquipData e = p.Equip(q.equip_id);
			Equip info = p.EquipInfo(e.equip_id);
			EquipStarConfig cfg = Tables.Equip.equipStarConfig.Find(x => x.startequip == info.site && x.star == e.star && x.endequip == info.color);
			if (cfg == null || info.quality < 7)
				return new PublicResponse();
			var used = new Dictionary<int, int>();
			Action<int, int> use = (id, num) => used[id] = (used.ContainsKey(id) ? used[id] : 0) + num;
			using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrEmpty(cfg.consume) ? "{}" : cfg.consume))
			{
				JsonElement items;
				if (doc.RootElement.TryGetProperty("item", out items))
					foreach (JsonElement i in items.EnumerateArray())
						use(Int(i, "object_id"), Int(i, "object_num"));
			}
			if (q.is_zhufushi == 1)
				use(cfg.itemid, cfg.num);
			foreach (KeyValuePair<int, int> u in used)
				if (p.ItemCount(u.Key) < u.Value)
					throw new Refuse("not enough items");
			foreach (KeyValuePair<int, int> u in used)
				p.UseItems(u.Key, u.Value);
			bool ok = q.is_zhufushi == 1 || World.Rng.Next(100) < Math.Max(1, cfg.rand);
			if (ok)
			{
				e.star++;
				EquipStats(e);
			}
			return new PublicResponse { status = ok };
		});

		// gems: jewel holds the four wanted gem ids; the gems leaving go back to the bag. A socket
		// that can be drilled (-1) asked to be empty (0) is drilled with drills (item 200003); each
		// gem put in costs the inlay gold. Error 1 = done, 2 = no such gem, 3 = no socket there.
		On("Equip/inlay", c =>
		{
			Player p = c.P;
			EquipInlayRequest q = c.Req<EquipInlayRequest>();
			UserEquipData e = p.Equip(q.u_equip_id);
			Equip info = p.EquipInfo(e.equip_id);
			for (int slot = 1; slot <= 4 && slot <= q.jewel.Count; slot++)
			{
				int want;
				int.TryParse(q.jewel[slot - 1], out want);
				int have = Jewel(e, slot);
				if (want == have || want < 0)
					continue;
				if (have < 0)
				{
					if (have == -2 || want != 0)
						return new PublicErrorCodeResponse { error = 3 };
					p.UseItems(DrillId, DrillCost(info.color, slot));
					SetJewel(e, slot, 0, 0);
					continue;
				}
				if (want > 0 && p.JewelCount(want) <= 0)
					return new PublicErrorCodeResponse { error = 2 };
				if (want > 0)
					p.Pay(Tables.Config.equipJewelConfig.jewel_inlay_cost, 0);
				if (have > 0)
					p.AddJewel(have, 1);
				if (want > 0)
					p.AddJewel(want, -1);
				SetJewel(e, slot, want, 0);
			}
			return new PublicErrorCodeResponse { error = 1 };
		});
		// a socketed gem fed with gems from the bag ({"id":num,...}) grows to the next level
		On("Equip/jewelLevelUp", c =>
		{
			Player p = c.P;
			JewelLevelUpRequset q = c.Req<JewelLevelUpRequset>();
			UserEquipData e = p.Equip(q.equip_id);
			int slot = q.jewel_num;
			EquipJewel gem = Tables.Equip.equipJewel.Find(x => x.id == Jewel(e, slot));
			if (gem == null)
				return new PublicIntResponse { status = 0 };
			int exp = JewelExp(e, slot);
			using (JsonDocument doc = JsonDocument.Parse(string.IsNullOrEmpty(q.jewel_ids) ? "{}" : q.jewel_ids))
				foreach (JsonProperty fed in doc.RootElement.EnumerateObject())
				{
					int id = int.Parse(fed.Name), num = fed.Value.GetInt32();
					EquipJewel food = Tables.Equip.equipJewel.Find(x => x.id == id);
					p.AddJewel(id, -Math.Min(num, p.JewelCount(id)));
					exp += (food != null ? food.exp : 0) * num;
				}
			EquipJewel next;
			while ((next = Tables.Equip.equipJewel.Find(x => x.type == gem.type && x.level == gem.level + 1)) != null && exp >= gem.need_exp)
			{
				exp -= gem.need_exp;
				gem = next;
			}
			SetJewel(e, slot, gem.id, exp);
			return new PublicIntResponse { status = 1 };
		});

		// refining (purple and orange equipment of quality 7 and up): stones (washStoneID, orange:
		// washOrangeStoneID) roll a bonus for one hero or one race: a stat of the washing table, in
		// hundredths of a percent, from one of its tiers. Saving (type 1) makes it the equipment's
		// special bonus; anything else drops the roll.
		On("Equip/washNew", c =>
		{
			Player p = c.P;
			UserEquipData e = p.Equip(c.Req<WashNewRequest>().equip_id);
			Equip info = p.EquipInfo(e.equip_id);
			List<EquipWashing> rows = Tables.Equip.equipWashing.FindAll(x => x.quality == info.quality);
			if (info.quality < 7 || info.color < 4 || rows.Count == 0)
				throw new Refuse("this equipment cannot be refined");
			p.UseItems(info.color >= 5 ? GameInfoDatabase.washOrangeStoneID : GameInfoDatabase.washStoneID, Math.Max(1, Tables.Config.equipWashingConfig.wash_cost));
			EquipWashing row = rows[World.Rng.Next(rows.Count)];
			UserEquipWashing w = p.Washing(e);
			w.wash_attr = row.attr;
			w.wash_val = World.Rng.Next(row.min_low, row.max_low + 1);
			w.wash_card_id = 0;
			w.wash_race = 0;
			if (World.Rng.Next(2) == 0)
				w.wash_card_id = Tables.Base.card[World.Rng.Next(Tables.Base.card.Count)].id;
			else
				w.wash_race = Tables.Base.card[World.Rng.Next(Tables.Base.card.Count)].race;
			w.times++;
			return new WashNewResponse();
		});
		On("Equip/setEquipWash", c =>
		{
			Player p = c.P;
			SetEquipWashRequset q = c.Req<SetEquipWashRequset>();
			UserEquipData e = p.Equip(q.equip_id);
			UserEquipWashing w = p.Washing(e);
			if (q.type == 1 && !string.IsNullOrEmpty(w.wash_attr))
			{
				e.special_key = w.wash_attr;
				e.special_val = w.wash_val;
				e.special_cid = w.wash_card_id;
				e.special_race = w.wash_race;
			}
			w.wash_attr = string.Empty;
			w.wash_val = 0;
			w.wash_card_id = 0;
			w.wash_race = 0;
			return new SetEquipWashResponse();
		});

		// combining: three equipment make one of the next colour for the first one's site, for the
		// gold of the best quality among them (EquipData.CombinePrice); their gems go back to the
		// bag. A protected slot comes twice in the list (the result is sure here either way).
		On("Equip/synthesis", c =>
		{
			Player p = c.P;
			EquipSynthesisRequest q = c.Req<EquipSynthesisRequest>();
			var used = new List<UserEquipData>();
			foreach (SynthesisEquip s in q.equip_array)
				if (!used.Exists(u => u.id == s.ueid))
					used.Add(p.Equip(s.ueid));
			List<Equip> infos = used.ConvertAll(u => p.EquipInfo(u.equip_id));
			Equip better = used.Count == 3 ? NextEquip(infos) : null;
			if (better == null)
				return new EquipSynthesisResponse { reward = new RandReward() };
			p.Pay(EquipData.CombinePrice(better.quality - 1), 0);
			foreach (UserEquipData u in used)
			{
				for (int slot = 1; slot <= 4; slot++)
					if (Jewel(u, slot) > 0)
						p.AddJewel(Jewel(u, slot), 1);
				p.RemoveEquip(u);
			}
			UserEquipData made = p.AddEquip(better.id);
			var r = new EquipSynthesisResponse { new_ueid = made.id, reward = new RandReward() };
			r.reward.equip.Add(new RandRewardObject { object_id = better.id, object_num = 1 });
			return r;
		});
		// the shard trade: one hero shard per entry (card ids; 15 of N heroes or 10 of R heroes)
		// for five shards of a hero of the summon pool
		On("Card/cardScrapSynthesis", c =>
		{
			Player p = c.P;
			var used = new Dictionary<int, int>();
			foreach (SynthesisEquip s in c.Req<EquipSynthesisRequest>().equip_array)
				used[s.ueid] = (used.ContainsKey(s.ueid) ? used[s.ueid] : 0) + 1;
			List<int> pool = Tables.Data.draw_pool;
			if (used.Count == 0 || pool.Count == 0 || p.U.fpoint <= 0)
				return new EquipSynthesisResponse();
			foreach (KeyValuePair<int, int> u in used)
				if (p.CardScrapCount(u.Key) < u.Value)
					throw new Refuse("not enough shards");
			p.U.fpoint--;
			foreach (KeyValuePair<int, int> u in used)
				p.AddCardScrap(u.Key, -u.Value);
			int cardId = pool[World.Rng.Next(pool.Count)];
			p.AddCardScrap(cardId, 5);
			var r = new EquipSynthesisResponse { reward = new RandReward() };
			r.reward.scrap.Add(new RandRewardObject { object_id = cardId, object_num = 5 });
			return r;
		});
		// an equipment of its shards (equip_id is the shard stack's id; is_all: as many as they make)
		On("Equip/fragmentSynthesis", c =>
		{
			Player p = c.P;
			FragmentSynthesisRequest q = c.Req<FragmentSynthesisRequest>();
			UserEquipScrap scrap;
			if (!p.D.userEquipScrap.TryGetValue(q.equip_id, out scrap))
				throw new Refuse("no such shards");
			Equip info = p.EquipInfo((int)scrap.equip_id);
			int need = Math.Max(1, info.scrap_num);
			int times = q.is_all == 1 ? scrap.number / need : 1;
			if (times <= 0 || scrap.number < need * times)
				throw new Refuse("not enough shards");
			var r = new FragmentSynthesissResponse { equip_array = new RandReward(), reward = new RandReward() };
			p.AddEquipScrap(info.id, -need * times);
			for (int i = 0; i < times; i++)
				p.AddEquip(info.id);
			r.equip_array.equip.Add(new RandRewardObject { object_id = info.id, object_num = times });
			r.reward = r.equip_array;
			return r;
		});
		// every three equipment of the chosen colours in the bag make a better one: green is green
		// (2); blue is 1 for blue (3), 2 for purple (4), 3 for both
		On("Equip/allSynthesis", c =>
		{
			Player p = c.P;
			AllEquipSynthesisRequest q = c.Req<AllEquipSynthesisRequest>();
			var r = new AllEquipSynthesisResponse();
			foreach (int color in new[] { q.green == 1 ? 2 : 0, (q.blue & 1) != 0 ? 3 : 0, (q.blue & 2) != 0 ? 4 : 0 })
			{
				if (color == 0)
					continue;
				List<UserEquipData> free = p.FreeEquips(color);
				while (free.Count >= 3)
				{
					Equip first = p.EquipInfo(free[0].equip_id);
					Equip better = NextEquip(free.GetRange(0, 3).ConvertAll(u => p.EquipInfo(u.equip_id)));
					if (better == null || p.U.money < EquipData.CombinePrice(first.quality))
						break;
					p.Pay(EquipData.CombinePrice(first.quality), 0);
					for (int i = 0; i < 3; i++)
						p.RemoveEquip(free[i]);
					free.RemoveRange(0, 3);
					r.newEquip.Add(Plain<UserEquip>(p.AddEquip(better.id)));
				}
			}
			return r;
		});

		// breaking down: equipment (not worn) gives shards, gold and its strengthen stones back
		On("Equip/equipDismantling", c =>
		{
			Player p = c.P;
			FragmentSynthesisRequest q = c.Req<FragmentSynthesisRequest>();
			UserEquipData e = p.Equip(q.equip_id);
			Equip info = p.EquipInfo(e.equip_id);
			if (e.u_card_id > 0)
				throw new Refuse("take it off first");
			var r = new FragmentSynthesisResponse { reward = new RandReward { money = info.sell_price } };
			r.reward.equipScrap.Add(new RandRewardObject { object_id = info.id, object_num = Math.Max(1, info.scrap_num / 2) });
			foreach (EquipStrengthen s in Tables.Equip.equipStrengthen)
				if (s.quality == info.quality && s.times <= e.strengthen && s.item_id > 0)
				{
					RandRewardObject stones = r.reward.item.Find(x => x.object_id == s.item_id);
					if (stones == null)
						r.reward.item.Add(stones = new RandRewardObject { object_id = s.item_id });
					stones.object_num += s.item_num;
				}
			p.RemoveEquip(e);
			p.Give(r.reward);
			return r;
		});
		On("Equip/addBag", c =>
		{
			Player p = c.P;
			if (p.U.equip_bag_add >= Tables.Config.baseConfig.add_equip_bag_max)
				return new PublicResponse();
			p.Pay(0, 50 * (p.U.equip_bag_add + 1));
			p.U.equip_bag_add++;
			return new PublicResponse { status = true };
		});

		// treasures: worn by one hero, fed with other treasures for experience (passing level L
		// takes 5 add_exp L), broken through to a higher cap with gold and spare copies (the goods
		// config of the next breach level), reborn into the copies and gold put in
		On("EquipGoods/wear", c =>
		{
			Player p = c.P;
			GoodsWearRequest q = c.Req<GoodsWearRequest>();
			UserCardData hero = p.Card(q.user_card_id);
			foreach (UserEquipGoods g in p.D.userEquipGoods.Values)
				if (g.card_id == hero.id)
					g.card_id = 0;
			UserEquipGoods goods = p.Goods(q.user_goods_id);
			UserCardData before;
			if (goods.card_id > 0 && p.D.userCard.TryGetValue(goods.card_id, out before))
				before.goods = 0;
			goods.card_id = hero.id;
			hero.goods = goods.id;
			return new PublicResponse { status = true };
		});
		On("EquipGoods/updateEquipGoodsLevel", c =>
		{
			Player p = c.P;
			UpdateEquipGoodsLevelRequest q = c.Req<UpdateEquipGoodsLevelRequest>();
			UserEquipGoods goods = p.Goods(q.user_goods_id);
			EquipGoods info = GoodsInfo(goods);
			int cap = GoodsCap(goods, info);
			if (goods.level >= cap)
				return new UpdateEquipGoodsLevelResponse { goods = goods };
			foreach (GoodsIds f in q.equip_array)
			{
				UserEquipGoods food = p.Goods(f.ueid);
				if (food == goods || food.card_id > 0)
					continue;
				EquipGoods fi = GoodsInfo(food);
				goods.exp += 5 * fi.add_exp * food.level + fi.exp;
				p.D.userEquipGoods.Remove(food.id);
			}
			while (goods.level < cap && goods.exp >= 5 * info.add_exp * goods.level)
			{
				goods.exp -= 5 * info.add_exp * goods.level;
				goods.level++;
			}
			if (goods.level >= cap)
				goods.exp = 0;
			GoodsStats(goods);
			return new UpdateEquipGoodsLevelResponse { status = 1, goods = goods };
		});
		On("EquipGoods/equipGoodsBreach", c =>
		{
			Player p = c.P;
			UserEquipGoods goods = p.Goods(c.Req<UpdateEquipGoodsLevelRequest>().user_goods_id);
			EquipGoodsConfig next = Tables.Equip.equipGoodsConfig.Find(x => x.equip_goods_id == goods.equip_goods_id && x.level == goods.breach_level + 1);
			List<UserEquipGoods> spare = SpareGoods(p, goods);
			if (next == null || spare.Count < next.goods_num)
				return new UpdateEquipGoodsLevelResponse { goods = goods };
			p.Pay(next.gold, 0);
			for (int i = 0; i < next.goods_num; i++)
				p.D.userEquipGoods.Remove(spare[i].id);
			goods.breach_level++;
			GoodsStats(goods);
			return new UpdateEquipGoodsLevelResponse { status = 1, goods = goods };
		});
		// type 0 shows what a rebirth gives, type 1 does it for 50 gems: the treasure is gone, its
		// copies come back at level 1 (itself and those its breaches took) with the breaches' gold
		On("EquipGoods/equipGoodsReborn", c =>
		{
			Player p = c.P;
			EquipGoodsRebornRequest q = c.Req<EquipGoodsRebornRequest>();
			UserEquipGoods goods = p.Goods(q.user_goods_id);
			var r = new EquipGoodsRebornResponse { status = 1, reward = new RandReward() };
			int copies = 1;
			foreach (EquipGoodsConfig b in Tables.Equip.equipGoodsConfig)
				if (b.equip_goods_id == goods.equip_goods_id && b.level <= goods.breach_level)
				{
					copies += b.goods_num;
					r.reward.money += b.gold;
				}
			r.reward.equipGoods.Add(new RandRewardObject { object_id = goods.equip_goods_id, object_num = copies });
			if (q.type != 1)
				return r;
			p.Pay(0, 50);
			UserCardData hero;
			if (goods.card_id > 0 && p.D.userCard.TryGetValue(goods.card_id, out hero))
				hero.goods = 0;
			p.D.userEquipGoods.Remove(goods.id);
			p.Give(r.reward);
			return r;
		});
		// one treasure by its id, or with is_all every unworn, never-raised one of that colour
		On("EquipGoods/equipGoodsDismantling", c =>
		{
			Player p = c.P;
			FragmentSynthesisRequest q = c.Req<FragmentSynthesisRequest>();
			var sold = new List<UserEquipGoods>();
			if (q.is_all > 0)
				sold = new List<UserEquipGoods>(p.D.userEquipGoods.Values).FindAll(g => g.card_id == 0 && g.level == 1 && g.exp == 0 && g.breach_level == 0 && GoodsInfo(g).color == q.is_all);
			else
				sold.Add(p.Goods(q.equip_id));
			var r = new FragmentSynthesisResponse { reward = new RandReward() };
			foreach (UserEquipGoods goods in sold)
			{
				if (goods.card_id > 0)
					throw new Refuse("take it off first");
				p.D.userEquipGoods.Remove(goods.id);
				r.reward.money += 1000 + 500 * goods.level;
			}
			p.Give(r.reward);
			return r;
		});
	}

	/// <summary>
	/// A new equipment's sockets and stats. Sockets by colour: the first is open; the second can
	/// be drilled from blue (3) on, the third from purple (4), the fourth from orange (5); the rest
	/// stay disabled (-2; -1 = can be drilled, 0 = empty).
	/// </summary>
	public static void NewEquip(UserEquipData e)
	{
		Equip info = Tables.Equip.equip.Find(x => x.id == e.equip_id);
		int color = info != null ? info.color : 1;
		e.jewel_1 = 0;
		e.jewel_2 = color >= 3 ? -1 : -2;
		e.jewel_3 = color >= 4 ? -1 : -2;
		e.jewel_4 = color >= 5 ? -1 : -2;
		EquipStats(e);
	}

	/// <summary>
	/// An equipment's stat is its site's stat (weapon attack, helm defence, armour life, boots
	/// magic defence, ring crit, amulet magic attack) at its quality; each strengthen level adds a
	/// tenth of that base (the rule EquipData.GetUpgradeData shows), each star its star row's skill
	/// (thousandths) of the whole, as the star-up screen shows it.
	/// </summary>
	public static void EquipStats(UserEquip e)
	{
		Equip info = Tables.Equip.equip.Find(x => x.id == e.equip_id);
		if (info == null)
			return;
		int q = Math.Max(1, info.quality);
		float grow = 1f + 0.1f * e.strengthen;
		foreach (EquipStarConfig s in Tables.Equip.equipStarConfig.FindAll(x => x.startequip == info.site && x.endequip == info.color && x.star < e.star))
			grow *= 1f + s.skill / 1000f;
		e.physical_atk = info.site == 1 ? (int)(40 * q * grow) : 0;
		e.physical_def = info.site == 2 ? (int)(25 * q * grow) : 0;
		e.life = info.site == 3 ? (int)(200 * q * grow) : 0;
		e.magic_def = info.site == 4 ? (int)(25 * q * grow) : 0;
		e.crit = info.site == 5 ? (int)(15 * q * grow) : 0;
		e.magic_atk = info.site == 6 ? (int)(40 * q * grow) : 0;
	}

	static void Wear(Player p, UserCardData hero, int site, int ueid)
	{
		int old = EquipOn(hero, site);
		if (old > 0 && p.D.userEquip.ContainsKey(old))
			p.D.userEquip[old].u_card_id = 0;
		if (ueid > 0)
		{
			UserEquipData e = p.Equip(ueid);
			if (e.u_card_id > 0 && e.u_card_id != hero.id && p.D.userEquip.ContainsKey(e.id))
			{
				UserCardData before;
				if (p.D.userCard.TryGetValue(e.u_card_id, out before))
					SetEquipOn(before, site, 0);
			}
			e.u_card_id = hero.id;
		}
		SetEquipOn(hero, site, ueid);
	}

	static int Strengthen(Player p, UserEquipData e, int levels)
	{
		Equip info = p.EquipInfo(e.equip_id);
		int done = 0;
		while (done < levels && e.strengthen < Math.Min(p.U.level, info.strengthen))
		{
			EquipStrengthen cost = Tables.Equip.equipStrengthen.Find(x => x.quality == info.quality && x.times == e.strengthen + 1);
			if (cost == null || p.U.money < cost.gold || (cost.item_id > 0 && p.ItemCount(cost.item_id) < cost.item_num))
				break;
			p.Pay(cost.gold, 0);
			if (cost.item_id > 0)
				p.UseItems(cost.item_id, cost.item_num);
			e.strengthen++;
			done++;
		}
		EquipStats(e);
		return done;
	}

	/// <summary>
	/// One-key strengthen as StateEquipUpgradeNew.CaculateUpgradeMaterials plans it: the pieces
	/// below the highest rise first, then all of them a level a round, while the gold lasts. A
	/// level short of stones stops its piece, or with gems buys the stones missing at the buy
	/// table's price (GameInfoDatabase.FindBuyItem) while the gems last; the stones bought are paid
	/// as OneBtnUpgradeUseGem prices them (each kind's count at once). Returns the levels gained.
	/// </summary>
	static int StrengthenAll(Player p, List<UserEquipData> equips, bool useGem)
	{
		var target = new Dictionary<UserEquipData, int>();
		var taken = new Dictionary<int, int>();
		var bought = new Dictionary<int, int>();
		long gold = 0, gem = 0;
		int top = 0, done = 0;
		foreach (UserEquipData e in equips)
		{
			target[e] = e.strengthen;
			top = Math.Max(top, e.strengthen);
		}
		Func<UserEquipData, bool> raise = e =>
		{
			Equip info = p.EquipInfo(e.equip_id);
			int next = target[e] + 1;
			EquipStrengthen cost = Tables.Equip.equipStrengthen.Find(x => x.quality == info.quality && x.times == next);
			if (cost == null || next > p.U.level || next > info.strengthen || p.U.money < gold + cost.gold)
				return false;
			if (cost.item_id > 0 && cost.item_num > 0)
			{
				int have = p.ItemCount(cost.item_id), held = taken.ContainsKey(cost.item_id) ? taken[cost.item_id] : 0;
				if (have >= held + cost.item_num)
					taken[cost.item_id] = held + cost.item_num;
				else if (!useGem)
					return false;
				else
				{
					int less = held + cost.item_num - have;
					BuyItem price = GameInfoDatabase.FindBuyItem(cost.item_id, less);
					if (price == null || p.U.gem < gem + price.cost_num)
						return false;
					gem += price.cost_num;
					bought[cost.item_id] = (bought.ContainsKey(cost.item_id) ? bought[cost.item_id] : 0) + less;
					taken[cost.item_id] = have;
				}
			}
			gold += cost.gold;
			target[e] = next;
			return true;
		};
		Func<bool> round = () =>
		{
			bool any = false;
			foreach (UserEquipData e in equips)
				if (e.strengthen < top && raise(e))
					any = true;
			return any;
		};
		while (round())
		{
		}
		do
			top++;
		while (round());
		int pay = 0;
		foreach (KeyValuePair<int, int> b in bought)
			pay += GameInfoDatabase.FindBuyItem(b.Key, b.Value).cost_num;
		p.Pay((int)gold, pay);
		foreach (KeyValuePair<int, int> t in taken)
			p.UseItems(t.Key, t.Value);
		foreach (UserEquipData e in equips)
		{
			done += target[e] - e.strengthen;
			e.strengthen = target[e];
			EquipStats(e);
		}
		return done;
	}

	static int EquipOn(UserCard c, int site)
	{
		return site == 1 ? c.equip_1 : site == 2 ? c.equip_2 : site == 3 ? c.equip_3 : site == 4 ? c.equip_4 : site == 5 ? c.equip_5 : site == 6 ? c.equip_6 : 0;
	}

	static void SetEquipOn(UserCard c, int site, int ueid)
	{
		if (site == 1) c.equip_1 = ueid;
		else if (site == 2) c.equip_2 = ueid;
		else if (site == 3) c.equip_3 = ueid;
		else if (site == 4) c.equip_4 = ueid;
		else if (site == 5) c.equip_5 = ueid;
		else if (site == 6) c.equip_6 = ueid;
	}

	/// <summary>
	/// What combined equipment make: one of a quality above the best of them (the pool the combine
	/// screen shows), for their site when they share one.
	/// </summary>
	static Equip NextEquip(List<Equip> used)
	{
		int quality = 0;
		foreach (Equip e in used)
			quality = Math.Max(quality, e.quality);
		int site = used.TrueForAll(e => e.site == used[0].site) ? used[0].site : 0;
		List<Equip> pool = Tables.Equip.equip.FindAll(x => x.quality == quality + 1 && (site == 0 || x.site == site));
		return pool.Count > 0 ? pool[World.Rng.Next(pool.Count)] : null;
	}

	static EquipGoods GoodsInfo(UserEquipGoods g)
	{
		return Tables.Base.equipGoods.Find(x => x.id == g.equip_goods_id) ?? new EquipGoods { id = g.equip_goods_id, max_level = 10, add_exp = 10 };
	}

	static int GoodsCap(UserEquipGoods g, EquipGoods info)
	{
		EquipGoodsConfig b = Tables.Equip.equipGoodsConfig.Find(x => x.equip_goods_id == g.equip_goods_id && x.level == g.breach_level);
		return b != null ? b.max_level : info.max_level;
	}

	/// <summary>
	/// Unworn, untouched copies of a treasure (what a breach takes).
	/// </summary>
	static List<UserEquipGoods> SpareGoods(Player p, UserEquipGoods goods)
	{
		var list = new List<UserEquipGoods>();
		foreach (UserEquipGoods g in p.D.userEquipGoods.Values)
			if (g != goods && g.equip_goods_id == goods.equip_goods_id && g.card_id == 0 && g.level == 1 && g.breach_level == 0 && g.exp == 0)
				list.Add(g);
		return list;
	}

	/// <summary>
	/// A treasure's stats at its level: the base stat and a quarter of it a level above 1 (the
	/// upgrade screen's formula); its bonus for its hero is its own plus the breach level's.
	/// </summary>
	public static void GoodsStats(UserEquipGoods g)
	{
		EquipGoods info = GoodsInfo(g);
		float grow = 1f + (g.level - 1) / 4f;
		g.physical_atk = info.physical_atk * grow;
		g.magic_atk = info.magic_atk * grow;
		g.physical_def = info.physical_def * grow;
		g.magic_def = info.magic_def * grow;
		g.life = info.life * grow;
		EquipGoodsConfig b = Tables.Equip.equipGoodsConfig.Find(x => x.equip_goods_id == g.equip_goods_id && x.level == g.breach_level);
		// the bare stat: the battle adds "_rate" to it (GoodsEffectAttr), as the goods' screens take it off fetters_attr (EquipData)
		g.attr_name = (info.fetters_attr ?? string.Empty).Replace("_rate", string.Empty);
		g.attr_value = info.attr_value + (b != null ? b.attr_value : 0);
	}

	const int DrillId = 200003;

	/// <summary>
	/// Drills a socket takes, by the equipment's colour (the config's drill counts).
	/// </summary>
	static int DrillCost(int color, int slot)
	{
		EquipJewelConfig j = Tables.Config.equipJewelConfig;
		if (color == 3)
			return slot == 2 ? j.blue_drill_2 : 0;
		if (color == 4)
			return slot == 2 ? j.purple_drill_2 : slot == 3 ? j.purple_drill_3 : 0;
		if (color >= 5)
			return slot == 2 ? j.orange_drill_2 : slot == 3 ? j.orange_drill_3 : slot == 4 ? j.orange_drill_4 : 0;
		return 0;
	}

	static int Jewel(UserEquip e, int slot)
	{
		return slot == 1 ? e.jewel_1 : slot == 2 ? e.jewel_2 : slot == 3 ? e.jewel_3 : slot == 4 ? e.jewel_4 : 0;
	}

	static int JewelExp(UserEquip e, int slot)
	{
		return slot == 1 ? e.jewel_1_exp : slot == 2 ? e.jewel_2_exp : slot == 3 ? e.jewel_3_exp : slot == 4 ? e.jewel_4_exp : 0;
	}

	static void SetJewel(UserEquip e, int slot, int jewel, int exp)
	{
		if (slot == 1) { e.jewel_1 = jewel; e.jewel_1_exp = exp; }
		else if (slot == 2) { e.jewel_2 = jewel; e.jewel_2_exp = exp; }
		else if (slot == 3) { e.jewel_3 = jewel; e.jewel_3_exp = exp; }
		else if (slot == 4) { e.jewel_4 = jewel; e.jewel_4_exp = exp; }
	}
}
