// Stand-in for the game server's main-menu endpoints: stamina, items, alchemy, chat, mail,
// sign-in, gift codes, titles and avatars, rankings and player cards.
using System;
using System.Collections.Generic;
using System.Text.Json;
using Card2pb;

public static partial class Api
{
	class Chat
	{
		public ChatInfo Info;
		public long To;
	}

	static readonly List<Chat> sChats = new List<Chat>();

	static void RegisterPlayer()
	{
		// stamina: buyActionValue points a time, at the price of the day's n-th purchase
		On("Shop/buyActionPoint", c =>
		{
			Player p = c.P;
			if (p.U.buy_action_less_num <= 0)
				throw new Refuse("no purchases left today");
			List<int> prices = Tables.Config.baseConfig.buyActionPrice;
			int bought = Math.Max(0, p.Vip().buy_action_point - p.U.buy_action_less_num);
			p.Pay(0, prices.Count == 0 ? 50 : prices[Math.Min(bought, prices.Count - 1)]);
			p.U.buy_action_less_num--;
			p.AP += Tables.Config.baseConfig.buyActionValue;
			return null;
		});

		// items: uselist is JSON text [{"item_id":..,"item_num":..,"use_id":..,"use_type":..}]
		On("Item/useItem", c =>
		{
			Player p = c.P;
			var r = new UseItemResponse { reward = new RandReward() };
			using (JsonDocument doc = JsonDocument.Parse(c.Req<UseItemRequest>().uselist ?? "[]"))
				foreach (JsonElement e in doc.RootElement.EnumerateArray())
					UseItem(p, Int(e, "item_id"), Math.Max(1, Int(e, "item_num")), Int(e, "use_id"), r.reward);
			r.status = true;
			return r;
		});
		// the backpack's sell box reads a UseItemResponse (StateBackpackSellBox), the junk sale a PublicResponse
		On("Item/saleItem", c => new UseItemResponse { status = SellItems(c).status });
		On("Item/saleItemUseLess", c => SellItems(c));

		// alchemy: gems to gold, dearer with each exchange of the day, sometimes a critical
		On("Exchange/gemToGold", c =>
		{
			Player p = c.P;
			var r = new GemToGoldResponse();
			int times = Math.Max(1, c.Req<GemToGoldRequest>().times);
			for (int i = 0; i < times; i++)
			{
				if (p.U.exchange_gold_count >= p.Vip().exchange_gold)
					break;
				int n = p.U.exchange_gold_count + 1;
				int band = n <= 1 ? 0 : n <= 4 ? 1 : n <= 9 ? 2 : n <= 14 ? 3 : n <= 19 ? 4 : 5;
				p.Pay(0, new[] { 10, 20, 40, 60, 80, 100 }[band]);
				int roll = World.Rng.Next(100);
				r.crit = roll < 5 ? 3 : roll < 20 ? 2 : 1;
				int gold = new[] { 20000, 40000, 80000, 120000, 160000, 200000 }[band] * r.crit;
				r.gold += gold;
				p.U.money += gold;
				p.U.exchange_gold_count++;
				p.Progress(7);
				r.status = true;
			}
			return r;
		});

		// chat: world lines for everyone, private lines for the two players, newest last
		On("Chat/getPublicChat", c => ChatSince(c.P, c.Req<GetPublicChatRequest>().last_time));
		On("Chat/sendChat", c =>
		{
			Player p = c.P;
			SendChatRequest q = c.Req<SendChatRequest>();
			if (string.IsNullOrEmpty(q.content) || p.U.chat_pause > World.Now)
				return ChatSince(p, (int)World.Now);
			Player to = q.to_user_id > 0 ? World.FindPlayer(q.to_user_id) : null;
			var info = new ChatInfo
			{
				content = q.content, type = q.type <= 0 ? 1 : q.type, user_id = p.U.id, nickname = p.U.nickname,
				nickname2 = to != null ? to.U.nickname : string.Empty, head = p.U.head, level = p.U.level, time = (int)World.Now,
			};
			sChats.Add(new Chat { Info = info, To = to != null ? to.U.id : 0 });
			if (to != null)
				to.U.private_chat_msg++;
			if (sChats.Count > 200)
				sChats.RemoveAt(0);
			return ChatSince(p, info.time - 1);
		});

		// mail: a welcome letter with a gift at the start; mail id 0 takes every gift. As the client
		// keeps it (WidgetStateMail, MailItem), a mail read is kept mailSaveTime from its reading
		// (r_time), a gift until it is claimed, and a claimed gift leaves the box.
		On("Mail/get", c =>
		{
			Player p = c.P;
			p.Mails.RemoveAll(m => m.is_read && m.type != 2 && World.Now - m.r_time > Tables.Config.baseConfig.mailSaveTime);
			var r = new MailInfoResponse();
			r.user_mail.AddRange(p.Mails);
			return r;
		});
		On("Mail/getMailById", c =>
		{
			Player p = c.P;
			UserMail m = p.Mails.Find(x => x.id == c.Req<MailRewardReceiveRequest>().mail_id);
			if (m != null && !m.is_read)
			{
				m.is_read = true;
				m.r_time = (int)World.Now;
				p.U.new_mail = Math.Max(0, p.U.new_mail - 1);
			}
			return new PublicResponse { status = m != null };
		});
		On("Mail/receive", c =>
		{
			Player p = c.P;
			int id = c.Req<MailRewardReceiveRequest>().mail_id;
			var r = new MailRewardReceiveResponse { reward = new RandReward() };
			foreach (UserMail m in p.Mails)
			{
				if ((id != 0 && m.id != id) || m.type != 2)
					continue;
				p.Give(m.reward);
				foreach (RandRewardDetail d in RewardUtils.Convert(m.reward))
					Merge(r.reward, d);
				r.mailids.Add(m.id);
			}
			p.Mails.RemoveAll(m => r.mailids.Contains(m.id));
			r.status = r.mailids.Count > 0 ? 1 : 0;
			p.U.new_mail = p.Mails.FindAll(m => !m.is_read).Count;
			return r;
		});
		On("Mail/del", c =>
		{
			Player p = c.P;
			int id = c.Req<MaildelRequest>().mail_id;
			int removed = p.Mails.RemoveAll(m => (id == 0 || m.id == id) && m.type != 2);
			p.U.new_mail = p.Mails.FindAll(m => !m.is_read).Count;
			return new PublicResponse { status = removed > 0 };
		});

		// sign-in: the reward of the month's next day; a missed day can be made up with a remedy
		// card or gems
		On("SignIn/signIn", c =>
		{
			Player p = c.P;
			SignInRequest q = c.Req<SignInRequest>();
			bool remedy = q.type == (int)SignInRequest.Type.REMEDY;
			if (!remedy && p.U.is_sign == 1)
				return new SignInResponse();
			if (remedy)
			{
				if (p.U.is_sign != 1 || p.U.sign_day >= DateTime.Now.Day)
					return new SignInResponse();
				p.UseItemsOrGem(GameInfoDatabase.remedyCardID, 1, 10);
			}
			DateTime now = DateTime.Now;
			Sign s = Tables.Sign.sign.Find(x => x.month == now.Month && x.day == p.U.sign_day + 1);
			if (s != null)
				p.Give(Player.RewardDetails(s.reward_id));
			p.U.sign_day++;
			p.U.is_sign = 1;
			return new SignInResponse { status = true };
		});

		// gift codes: each code of server.json once per player
		On("Activity/checkCDKey", c =>
		{
			Player p = c.P;
			string code = (c.Req<CheckCDKeyRequest>().id ?? string.Empty).Trim();
			Tables.GiftCode gift = Tables.Data.gift_codes.Find(g => string.Equals(g.code, code, StringComparison.OrdinalIgnoreCase));
			if (gift == null)
				return new CheckCDKeyResponse { status = 2 };
			if (!p.UsedCodes.Add(gift.code))
				return new CheckCDKeyResponse { status = 3 };
			var r = new CheckCDKeyResponse { status = 1, reward = Player.Reward(gift.reward_id) };
			p.Give(r.reward);
			return r;
		});

		// titles: owned once earned (Titles), one of them worn
		On("Player/setTitle", c =>
		{
			Player p = c.P;
			// the title worn (draw5, as WidgetStateTitle reads it) is one of those owned (every_bought_id)
			int id = c.Req<ActRewardRequest>().id;
			if (!p.U.every_bought_id.Contains(id) || !Tables.Base.title.Exists(t => t.id == id))
				return new PublicResponse();
			p.U.draw5 = id;
			return new PublicResponse { status = true };
		});
		On("Player/replaceHead", c =>
		{
			Player p = c.P;
			// a head is the texture the client shows: a system head (headConfig) or an owned hero's
			// image, as the avatar window lists them
			string head = c.Req<replaceNameRequest>().Name ?? string.Empty;
			if (head.Length == 0 || !Tables.Config.baseConfig.headConfig.Exists(h => h.name == head)
				&& !Tables.Base.card.Exists(x => x.image == head && p.FindCard(x.id) != null))
				return new PublicIntResponse { status = 2 };
			p.U.head = head;
			return new PublicIntResponse { status = 1 };
		});

		// rankings of the players of the area: level, fight points, story stars, tower floors
		On("LeadBoard/getRank", c => Board(c.P, c.Req<LeadBoardRequest>().kind));
		On("LeadBoard/getPeakArenaRank", c => Ranking(c.P, 0));
		On("LeadBoard/getLineup", c =>
		{
			LeadBoardLineupRequest q = c.Req<LeadBoardLineupRequest>();
			Player other = World.FindPlayer(q.user_id) ?? c.P;
			// the player's place on the board of that kind (-1 off it); the player cards read it
			// from the player's data (GameUserInfo.userLeadBoardUser)
			LeadBoardUser row = Board(c.P, q.kind).users.Find(u => u.user_id == other.U.id);
			c.P.D.userLeadBoardUser = other.BoardUser(row == null ? -1 : row.rank);
			return new LeadBoardLineupResponse { user = c.P.D.userLeadBoardUser };
		});
	}

	static LeadBoardResponse Board(Player me, int kind)
	{
		return kind == 19 || kind == 20 ? NewWarRanking(me, kind)     // 19, 20: the new guild war's
			: kind == 13 ? WarKillRanking(me) : Ranking(me, kind);     // 13: the classic war's kills of the week
	}

	/// <summary>
	/// Gives the titles whose condition is met. A title's condition is the achievement (task) whose
	/// text its own repeats (content, the condition the title window shows), met when the
	/// achievement's count reaches its time.
	/// </summary>
	public static void Titles(Player p)
	{
		foreach (Title t in Tables.Base.title)
		{
			Task task = Tables.Base.task.Find(x => x.describe == t.content);
			if (task != null && GrowCount(p, task) >= task.time && !p.U.every_bought_id.Contains(t.id))
				p.U.every_bought_id.Add(t.id);
		}
	}

	static int Int(JsonElement e, string name)
	{
		JsonElement v;
		if (!e.TryGetProperty(name, out v))
			return 0;
		return v.ValueKind == JsonValueKind.Number ? v.GetInt32() : int.TryParse(v.ToString(), out int n) ? n : 0;
	}

	/// <summary>
	/// One kind of item used n times: experience to a hero, gold, stamina, a chest (with its key),
	/// a gift box.
	/// </summary>
	// the vigor potion of the world boss and the mine-cart battle (StateMoshenLeaving, UnionMine): the
	// item's exp a potion as UnionMine.SupplyVigor reads it; the vigor's wait is counted again
	const int VigorPotion = 200113;
	// the score ring's vigor potion (StateScoreRing, StateScoreRing2): the ring's vigor (userInfo.vigor),
	// the item's exp a potion as StateScoreRing2.SupplyVigor reads it
	const int RingPotion = 200047;

	static void UseItem(Player p, int itemId, int num, int useId, RandReward got)
	{
		Item item = Tables.Base.item.Find(x => x.id == itemId);
		if (item == null)
			throw new Refuse("no such item");
		p.UseItems(itemId, num);
		if (itemId == VigorPotion)
		{
			MineVigor(p);
			p.U.mine_vigor += item.exp * num;
			MineVigor(p);
			return;
		}
		if (itemId == RingPotion)
		{
			Vigor(p);
			p.U.vigor += item.exp * num;
			Vigor(p);
			return;
		}
		switch (item.type)
		{
			case 3:
				p.CardExp(p.Card(useId), item.exp * num);
				got.exp += item.exp * num;
				break;
			case 7:
				p.U.money += item.object_id * num;
				got.money += item.object_id * num;
				break;
			case 9:
			case 25:
				p.AP += item.object_id * num;
				got.action_point += item.object_id * num;
				break;
			case 10:
				Item key = Tables.Base.item.Find(x => x.type == 12 && x.color == item.color);
				if (key != null)
					p.UseItems(key.id, num);
				goto case 24;
			case 24:
				for (int i = 0; i < num; i++)
				{
					List<RandRewardDetail> box = Player.RewardDetails(item.object_id);
					p.Give(box);
					foreach (RandRewardDetail d in box)
						Merge(got, d);
				}
				break;
		}
	}

	static void Merge(RandReward into, RandRewardDetail d)
	{
		List<RandRewardDetail> list = RewardUtils.Convert(into);
		RewardUtils.AddReward(list, d);
		RandReward merged = RewardUtils.Convert(list);
		foreach (System.Reflection.FieldInfo f in typeof(RandReward).GetFields())
			f.SetValue(into, f.GetValue(merged));
	}

	/// <summary>
	/// Sells the items of uselist (or every item of no use, when empty) for their price.
	/// </summary>
	static PublicResponse SellItems(Ctx c)
	{
		Player p = c.P;
		string list = string.Empty;
		try
		{
			list = c.Req<UseItemRequest>().uselist;
		}
		catch (Exception)
		{
		}
		var sold = new List<KeyValuePair<int, int>>();
		if (!string.IsNullOrEmpty(list))
		{
			using (JsonDocument doc = JsonDocument.Parse(list))
				foreach (JsonElement e in doc.RootElement.EnumerateArray())
					sold.Add(new KeyValuePair<int, int>(Int(e, "item_id"), Math.Max(1, Int(e, "item_num"))));
		}
		else
		{
			foreach (UserItem i in p.D.userItem.Values)
			{
				Item item = Tables.Base.item.Find(x => x.id == i.item_id);
				if (item != null && item.type == 8 && item.sell_price > 0)
					sold.Add(new KeyValuePair<int, int>(item.id, i.number));
			}
		}
		foreach (KeyValuePair<int, int> s in sold)
		{
			Item item = Tables.Base.item.Find(x => x.id == s.Key);
			p.UseItems(s.Key, s.Value);
			p.U.money += (item != null ? item.sell_price : 0) * s.Value;
		}
		return new PublicResponse { status = true };
	}

	static GetPublicChatResponse ChatSince(Player p, int lastTime)
	{
		var r = new GetPublicChatResponse();
		foreach (Chat ch in sChats)
			if (ch.Info.time > lastTime && (ch.To == 0 || ch.To == p.U.id || ch.Info.user_id == p.U.id))
				r.chat_info.Add(ch.Info);
		if (lastTime <= 0)
			p.U.private_chat_msg = 0;
		return r;
	}

	public static int Stars(Player p)
	{
		int n = 0;
		foreach (UserStory s in p.D.userStory.Values)
			n += s.score;
		return n;
	}

	static int WheelPoints(Player p)
	{
		return p.U.luckywheel == null ? 0 : p.U.luckywheel.score;
	}

	static int Intimacy(Player p)
	{
		int n = 0;
		foreach (Player.FriendState f in p.Friends.Values)
			n += f.Intimacy;
		return n;
	}

	// a board lists its first fifty (the events' rank rewards, e.g. operation 224, cover them); the
	// player's own place is given beyond them too
	const int BoardSize = 50;

	static LeadBoardResponse Ranking(Player me, int kind)
	{
		var players = new List<Player>(World.PlayersOf(me.Area));
		if (!players.Contains(me))
			players.Add(me);
		// the boards (LeadBoardKind): 1 arena rank, 2 fight points, 4 story stars, 5 friends' intimacy,
		// 10 the gold rush waves of the week (those who ran it), 12 the lucky wheel's points, 21 the
		// highest tower floor; else level
		if (kind == 1)
			players = ArenaPlayers(me);
		else if (kind == GoldRushBoard)
		{
			players.RemoveAll(o => GoldRushWeekWave(o) == 0);
			players.Sort((a, b) => GoldRushWeekWave(b) != GoldRushWeekWave(a) ? GoldRushWeekWave(b).CompareTo(GoldRushWeekWave(a)) : a.U.id.CompareTo(b.U.id));
		}
		else
		{
			var fight = new Dictionary<Player, int>();
			if (kind == 2)
				players.ForEach(o => fight[o] = o.FightPoint());
			Comparison<Player> by = (a, b) => kind == 2 ? fight[b].CompareTo(fight[a])
				: kind == 4 ? Stars(b).CompareTo(Stars(a))
				: kind == 5 ? Intimacy(b).CompareTo(Intimacy(a))
				: kind == 12 ? WheelPoints(b).CompareTo(WheelPoints(a))
				: kind == 21 ? TopFloor(b).CompareTo(TopFloor(a))
				: b.U.level != a.U.level ? b.U.level.CompareTo(a.U.level) : b.U.exp.CompareTo(a.U.exp);
			// tied players by their account, the earlier first (List.Sort keeps no order of its own)
			players.Sort((a, b) => by(a, b) != 0 ? by(a, b) : a.U.id.CompareTo(b.U.id));
		}
		var r = new LeadBoardResponse();
		for (int i = 0; i < players.Count; i++)
		{
			LeadBoardUser u = players[i].BoardUser(i + 1);
			u.intimacy = Intimacy(players[i]);
			u.gold_rush_week_wave = GoldRushWeekWave(players[i]);
			u.lucky_wheel_rank = WheelPoints(players[i]);
			// the tower board gives its floor where the stages' board gives the stars
			if (kind == 21)
				u.story_star = TopFloor(players[i]);
			if (i < BoardSize)
				r.users.Add(u);
			if (players[i] == me)
				r.own = u;
		}
		return r;
	}
}
