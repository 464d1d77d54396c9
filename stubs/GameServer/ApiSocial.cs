// Stand-in for the game server's social endpoints: friends (applications, stamina gifts), the page
// like's gift and the arena (ranks among the area's players, challenges, records).
using System;
using System.Collections.Generic;
using Card2pb;

public static partial class Api
{
	/// <summary>
	/// The most friends a player may have: the player level's max_friend_num.
	/// </summary>
	static int FriendsMax(Player p)
	{
		UserLevel l = Tables.Base.userLevel.Find(x => x.level == p.U.level);
		return l != null ? l.max_friend_num : 20;
	}

	static void RegisterSocial()
	{
		On("Friend/getFriendList", c =>
		{
			Player p = c.P;
			var r = new getFriendListResponse();
			foreach (long id in p.Friends.Keys)
			{
				Player f = World.FindPlayer(id);
				if (f != null)
					r.friendlist.Add(FriendOf(p, f));
			}
			return r;
		});
		// suggestions: players of the area who are not friends yet (f_id: a name or id to look for)
		On("Friend/randFriend", c =>
		{
			Player p = c.P;
			string look = string.Empty;
			try
			{
				look = c.Req<getApplyListRequest>().f_id ?? string.Empty;
			}
			catch (Exception)
			{
			}
			var r = new getFriendListResponse();
			foreach (Player f in World.PlayersOf(p.Area))
				if (f != p && !p.Friends.ContainsKey(f.U.id)
					&& (look.Length == 0 || f.U.nickname.IndexOf(look, StringComparison.OrdinalIgnoreCase) >= 0 || f.U.id.ToString() == look))
					r.friendlist.Add(FriendOf(p, f));
			return r;
		});
		// an application; the town's residents accept at once
		On("Friend/applyAddFriend", c =>
		{
			Player p = c.P;
			long id;
			long.TryParse(c.Req<applyAddFriendRequest>().f_id, out id);
			Player f = World.FindPlayer(id);
			if (f == null || f == p)
				return new PublicIntResponse { status = 4 };
			if (p.Friends.ContainsKey(f.U.id) || f.Applicants.Contains(p.U.id))
				return new PublicIntResponse { status = 2 };
			if (f.Friends.Count >= FriendsMax(f))
				return new PublicIntResponse { status = 3 };
			if (f.Acc.IsNpc)
				MakeFriends(p, f);
			else
			{
				f.Applicants.Add(p.U.id);
				Notices(f);
			}
			return new PublicIntResponse { status = 1 };
		});
		On("Friend/getApplyList", c =>
		{
			Player p = c.P;
			var r = new getApplyListResponse();
			foreach (long id in p.Applicants)
			{
				Player f = World.FindPlayer(id);
				if (f != null)
					r.friendlist.Add(FriendOf(p, f));
			}
			// who removed me: a notice to read (status 2, FriendNoticeType.DelFriend)
			foreach (long id in RemovedBy(p))
			{
				Player f = World.FindPlayer(id);
				if (f != null)
				{
					FriendInfo info = FriendOf(p, f);
					info.status = 2;
					r.friendlist.Add(info);
				}
			}
			return r;
		});
		On("Friend/processApplyList", c =>
		{
			Player p = c.P;
			processApplyListRequest q = c.Req<processApplyListRequest>();
			Player f = World.FindPlayer(q.f_id);
			if (f == null || !p.Applicants.Contains(q.f_id))
				return new PublicIntResponse { status = 2 };
			if (q.verify && p.Friends.Count >= FriendsMax(p))
				return new PublicIntResponse { status = 4 };
			if (q.verify && f.Friends.Count >= FriendsMax(f))
				return new PublicIntResponse { status = 3 };
			p.Applicants.Remove(q.f_id);
			if (q.verify)
				MakeFriends(p, f);
			Notices(p);
			return new PublicIntResponse { status = 1 };
		});
		On("Friend/delApplyList", c =>
		{
			Player p = c.P;
			long id = c.Req<delFriendRequest>().f_id;
			bool removed = p.Applicants.Remove(id) | RemovedBy(p).Remove(id);
			Notices(p);
			return new PublicResponse { status = removed };
		});
		On("Friend/delFriend", c =>
		{
			Player p = c.P;
			long id = c.Req<delFriendRequest>().f_id;
			Player f = World.FindPlayer(id);
			bool removed = p.Friends.Remove(id);
			if (f != null && f.Friends.Remove(p.U.id))
			{
				f.U.user_friend_num = f.Friends.Count;
				GiftsWaiting(f);
				if (!f.Acc.IsNpc)
				{
					RemovedBy(f).Add(p.U.id);
					Notices(f);
				}
			}
			p.U.user_friend_num = p.Friends.Count;
			GiftsWaiting(p);
			return new PublicResponse { status = removed };
		});
		// stamina gifts: one to each friend a day; a gift sent to me waits until I take it
		On("Friend/sendPhysical", c => new PublicIntResponse { status = SendGift(c.P, c.Req<sendPhysicalRequest>().f_id) });
		On("Friend/receivePhysical", c => new PublicIntResponse { status = TakeGift(c.P, c.Req<receivePhysicalRequest>().f_id) });
		On("Friend/sendAllPhysical", c =>
		{
			Player p = c.P;
			var r = new sendAllPhysicalResponse();
			ForEachFriend(c.Req<sendAllPhysicalRequest>().f_id_list, r.f_id_list, r.status_list, id => SendGift(p, id));
			return r;
		});
		On("Friend/receiveAllPhysical", c =>
		{
			Player p = c.P;
			var r = new receiveAllPhysicalResponse();
			ForEachFriend(c.Req<receiveAllPhysicalRequest>().f_id_list, r.f_id_list, r.status_list, id => TakeGift(p, id));
			return r;
		});

		// the guild board: the area's guilds by level, then construction (the client reads the player's
		// userSociatyInfoTable)
		On("Sociaty/getSociatyRank", c =>
		{
			Player p = c.P;
			List<Guild> guilds = Guilds.FindAll(g => g.Area == p.Area);
			guilds.Sort((a, b) => a.Info.level != b.Info.level ? b.Info.level.CompareTo(a.Info.level) : b.Info.construct.CompareTo(a.Info.construct));
			p.D.userSociatyInfoTable = guilds.ConvertAll(g => g.Info);
			return new PublicResponse { status = true };
		});

		// liking the game's page: once, a thank-you gift by mail
		On("Player/facebookShare", c =>
		{
			Player p = c.P;
			if (p.U.is_share_facebook > 0)
				return new PublicResponse();
			p.U.is_share_facebook = 1;
			p.SendMail("The Council", "Thank you!", "Thank you for liking our page. A small gift for you.", Player.Reward(600));
			return new PublicResponse { status = true };
		});

		// the five-star review prompt (DrawCardTabHero, shown while is_bind_facebook is 0): token "1"
		// when the player came back from the store page, "0" when the prompt was closed. A review
		// is thanked once by mail and ends the prompt (2: reviewed; 1 stays the Facebook link).
		On("Player/facebookBind", c =>
		{
			Player p = c.P;
			if (c.Req<facebookShareRequest>().token == "1" && p.U.is_bind_facebook == 0)
			{
				p.U.is_bind_facebook = 2;
				p.SendMail("The Council", "Thank you for your review!", "Your stars light our way. A small gift for you.", Player.Reward(601));
			}
			return new PublicResponse { status = true };
		});

		// the profile's bind: the account takes the name and password given (a name no other
		// account has), by which any device logs in to it from then on
		On("Account/accountBind", c =>
		{
			Account a = c.P.Acc;
			RegisterRequest q = c.Req<RegisterRequest>();
			Account other = World.ByName(q.name ?? string.Empty);
			if (string.IsNullOrEmpty(q.name) || string.IsNullOrEmpty(q.password) || (other != null && other != a))
				return new PublicResponse();
			a.Name = q.name;
			a.Password = q.password;
			a.Bound = true;
			return new PublicResponse { status = true };
		});

		// arena: the area's players hold ranks; beating someone ranked above takes their rank
		On("ChallengeMatch/getPvpUserInfo", c => ArenaList(c.P));
		On("ChallengeMatch/pvpSettlement", c => new PublicResponse { status = Settle(c.P, c.Req<PvpRequest>()) });
		On("ChallengeMatch/clearCooling", c =>
		{
			Player p = c.P;
			p.Pay(0, Tables.Config.baseConfig.clearPvpRankCdPrice);
			p.ArenaCoolEnd = 0;
			p.D.userInfo.arena_colling = 0;
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/buyChallengeTimes", c =>
		{
			Player p = c.P;
			p.Pay(0, 20);
			p.U.arena_less_num++;
			return new PublicResponse { status = true };
		});
		On("ChallengeMatch/pvpFightRecode", c => Records(c.P));
	}

	static readonly Dictionary<long, HashSet<long>> sRemovedBy = new Dictionary<long, HashSet<long>>();

	/// <summary>
	/// The players who removed p from their friends since p last looked.
	/// </summary>
	static HashSet<long> RemovedBy(Player p)
	{
		HashSet<long> set;
		if (!sRemovedBy.TryGetValue(p.U.id, out set))
			sRemovedBy[p.U.id] = set = new HashSet<long>();
		return set;
	}

	/// <summary>
	/// The notices waiting (applications and removals): the friend button's count.
	/// </summary>
	static void Notices(Player p)
	{
		p.U.friend_new = p.Applicants.Count + RemovedBy(p).Count;
	}

	static FriendInfo FriendOf(Player me, Player f)
	{
		Player.FriendState s;
		me.Friends.TryGetValue(f.U.id, out s);
		return new FriendInfo
		{
			friend_id = f.U.id, name = f.U.nickname, level = f.U.level, head = f.U.head, vip = f.U.vip, fight_point = f.FightPoint(),
			intimacy = s != null ? s.Intimacy : 0, is_send = s != null && s.Sent ? 1 : 0,
			is_receive = s == null || !s.GiftFromThem ? 0 : s.GiftTaken ? 1 : 2, login_time = (int)World.Now, status = 1, sex = (int)f.U.draw5,
		};
	}

	static void MakeFriends(Player a, Player b)
	{
		a.Friends[b.U.id] = new Player.FriendState { GiftFromThem = b.Acc.IsNpc };
		b.Friends[a.U.id] = new Player.FriendState();
		a.U.user_friend_num = a.Friends.Count;
		b.U.user_friend_num = b.Friends.Count;
		GiftsWaiting(a);
	}

	static int SendGift(Player p, long id)
	{
		Player.FriendState s;
		Player f = World.FindPlayer(id);
		if (f == null || !p.Friends.TryGetValue(id, out s))
			return 4;
		if (s.Sent)
			return 2;
		s.Sent = true;
		s.Intimacy++;
		p.Progress(9);
		Player.FriendState back;
		if (f.Friends.TryGetValue(p.U.id, out back))
		{
			back.GiftFromThem = true;
			back.GiftTaken = false;
			GiftsWaiting(f);
		}
		return 1;
	}

	/// <summary>
	/// The send-all / take-all answers: each friend's id with the status of its gift.
	/// </summary>
	static void ForEachFriend(List<long> ids, List<long> idsOut, List<int> statuses, Func<long, int> gift)
	{
		foreach (long id in ids)
		{
			idsOut.Add(id);
			statuses.Add(gift(id));
		}
	}

	static int TakeGift(Player p, long id)
	{
		Player.FriendState s;
		if (!p.Friends.TryGetValue(id, out s) || !s.GiftFromThem)
			return 3;
		if (s.GiftTaken)
			return 2;
		s.GiftTaken = true;
		p.AP += StaminaGift(s.Intimacy);
		GiftsWaiting(p);
		return 1;
	}

	/// <summary>
	/// A friend's stamina gift grows with intimacy (the tiers the friend list shows): 1, from 25 on 2, from 50 on 3.
	/// </summary>
	static int StaminaGift(int intimacy)
	{
		return intimacy >= 50 ? 3 : intimacy >= 25 ? 2 : 1;
	}

	/// <summary>
	/// The count of friends' gifts waiting to be taken (the friend button's hint).
	/// </summary>
	public static void GiftsWaiting(Player p)
	{
		int n = 0;
		foreach (Player.FriendState s in p.Friends.Values)
			if (s.GiftFromThem && !s.GiftTaken)
				n++;
		p.U.friend_send_physical = n;
	}

	static List<Player> ArenaPlayers(Player me)
	{
		var list = new List<Player>(World.PlayersOf(me.Area));
		if (!list.Contains(me))
			list.Add(me);
		foreach (Player p in list)
			if (p.U.arena_rank <= 0)
				p.U.arena_rank = list.Count + 1000 + (int)(p.U.id % 1000);
		list.Sort((a, b) => a.U.arena_rank.CompareTo(b.U.arena_rank));
		for (int i = 0; i < list.Count; i++)
		{
			list[i].U.arena_rank = i + 1;
			if (list[i].U.arena_highest_rank == 0 || i + 1 < list[i].U.arena_highest_rank)
				list[i].U.arena_highest_rank = i + 1;
		}
		return list;
	}

	static PlayerContainer Container(Player p)
	{
		var pc = new PlayerContainer
		{
			id = p.U.id, area = p.Area, name = p.U.nickname, level = p.U.level, head = p.U.head, vip = p.U.vip, rank = p.U.arena_rank,
			fight_point = p.FightPoint(), score = p.U.pvp_integral, pvp_dan = p.U.pvp_dan, spirit_type = p.U.spirit_type,
		};
		pc.userCard.AddRange(p.BoardUser(0).cards);
		return pc;
	}

	/// <summary>
	/// The opponents of the screen's three slots: the three ranked just above the player (or the
	/// nearest below, near the top).
	/// </summary>
	static PvpRankResponse ArenaList(Player me)
	{
		List<Player> all = ArenaPlayers(me);
		int at = all.IndexOf(me);
		int from = Math.Max(0, Math.Min(at - 3, all.Count - 4));
		var r = new PvpRankResponse();
		for (int i = from; i < all.Count && r.player.Count < 3; i++)
			if (all[i] != me)
				r.player.Add(Container(all[i]));
		return r;
	}

	static bool Settle(Player p, PvpRequest q)
	{
		Player other = World.FindPlayer(q.player_id);
		if (p.U.arena_less_num > 0)
			p.U.arena_less_num--;
		p.ArenaCoolEnd = World.Now + 300;
		p.D.userInfo.arena_colling = 300;
		int before = p.U.arena_rank;
		if (q.victory && other != null && other.U.arena_rank < p.U.arena_rank)
		{
			int rank = other.U.arena_rank;
			other.U.arena_rank = p.U.arena_rank;
			p.U.arena_rank = rank;
			if (rank < p.U.arena_highest_rank || p.U.arena_highest_rank == 0)
				p.U.arena_highest_rank = rank;
		}
		p.Progress(1);
		p.U.stardust += q.victory ? 20 : 5;
		p.U.pvp_integral += q.victory ? 10 : 0;
		AddRecord(p.ArenaRecords, other, p.Area, q.victory, before - p.U.arena_rank);
		return true;
	}

	static PvpFightRecordResponse Records(Player p)
	{
		var r = new PvpFightRecordResponse();
		r.info.AddRange(p.ArenaRecords);
		return r;
	}
}
