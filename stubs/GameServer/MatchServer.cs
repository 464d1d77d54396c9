// Stand-in for the real-time PvP (match) server on the area's battle_url. Every message both ways
// is int32 N (big-endian), then N bytes: uint16 key length, the key, int32 stream length and the
// stream (a protobuf message); an answer carries its request's key (see src/UnityNet/NetPacket.cs).
// 1v1: PVPRequest pairs two waiting players in a room (or, after a few seconds alone, gives a
// robot match), PVPReady starts the room when all its players are ready, and the battle messages
// (pvpSyncData, pvpResult) go to the other side, updateBattle to every player of the room, the
// sender too (BattleNetView changes life as the updates come back); leaving tells the other side
// pvpPlayerLost. 3v3: teams (Team_*) of up to three, a leader with members who joined and
// friends he invited (whose part his client plays); a starting team meets another starting team
// of its type, or after a few seconds alone a robot team (whose part its captain's client plays).
// In the room each member's data (Team_SyncData) goes to the others, every updateBattle to all;
// the server counts the damage and kills it reports and the towers' life (TowerLife of
// Team_StartBattle): the side whose tower falls loses (pvpResult, Team_BattleResult); at the
// battle's length (PVPReady's timeStamp) the room closes with no winner (Team_BattleResult).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GameProto;

public static class MatchServer
{
	class Conn
	{
		public TcpClient Tcp;
		public NetworkStream Stream;
		public long Uid;
		public Player Player;
		public string Name = string.Empty;
		public Room Room;
		public Team Team;
		public DateTime WaitingSince;
		public bool Ready;
	}

	class Room
	{
		public int Id;
		public readonly List<Conn> Players = new List<Conn>();
		// 3v3: team 1 and team 2 (null for a robot team, Robot its user id once its data came),
		// their towers' enemy ids and life left, and each player's damage and kills
		public Team[] Sides;
		public int[] Towers;
		public int[] TowerLife;
		public long Robot;
		public DateTime Ends = DateTime.MaxValue;
		public readonly Dictionary<long, TeamBattleResult> Tally = new Dictionary<long, TeamBattleResult>();
	}

	class Starting
	{
		public Team Team;
		public TeamStartBattleRequest Q;
		public DateTime Since;
	}

	static readonly object Lock = new object();
	static readonly List<Conn> Conns = new List<Conn>();
	static readonly List<Conn> Waiting = new List<Conn>();
	static readonly List<Team> Teams = new List<Team>();
	static readonly List<Starting> StartingTeams = new List<Starting>();
	// who won the last real-time battle of each player (read once by ChallengeMatch/chestNum)
	static readonly Dictionary<long, bool> Verdicts = new Dictionary<long, bool>();
	static int sNextRoom = 1;
	static long sNextTeam = 1;
	const int RobotAfterSeconds = 5;

	public static void Run(int port)
	{
		var listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(MatchRobots) { IsBackground = true }.Start();
		while (true)
		{
			TcpClient tcp = listener.AcceptTcpClient();
			var c = new Conn { Tcp = tcp, Stream = tcp.GetStream() };
			lock (Lock)
				Conns.Add(c);
			new Thread(() => Serve(c)) { IsBackground = true }.Start();
		}
	}

	static void Serve(Conn c)
	{
		try
		{
			while (true)
			{
				byte[] head = ReadExactly(c.Stream, 4);
				int n = (head[0] << 24) | (head[1] << 16) | (head[2] << 8) | head[3];
				byte[] body = ReadExactly(c.Stream, n);
				int keyLen = (body[0] << 8) | body[1];
				string key = Encoding.UTF8.GetString(body, 2, keyLen);
				byte[] stream = new byte[0];
				int at = 2 + keyLen;
				if (at + 4 <= body.Length)
				{
					int len = (body[at] << 24) | (body[at + 1] << 16) | (body[at + 2] << 8) | body[at + 3];
					stream = new byte[len];
					Buffer.BlockCopy(body, at + 4, stream, 0, len);
				}
				if (key == "login")
					Login(c, stream);
				else
					lock (Lock)
						Handle(c, key, stream);
			}
		}
		catch (Exception)
		{
		}
		lock (Lock)
			Leave(c);
		c.Tcp.Close();
	}

	static byte[] ReadExactly(Stream s, int n)
	{
		byte[] buf = new byte[n];
		int got = 0;
		while (got < n)
		{
			int r = s.Read(buf, got, n - got);
			if (r <= 0)
				throw new EndOfStreamException();
			got += r;
		}
		return buf;
	}

	static void Send(Conn c, string key, byte[] stream)
	{
		byte[] k = Encoding.UTF8.GetBytes(key);
		var body = new MemoryStream();
		body.WriteByte((byte)(k.Length >> 8));
		body.WriteByte((byte)k.Length);
		body.Write(k, 0, k.Length);
		WriteInt(body, stream.Length);
		body.Write(stream, 0, stream.Length);
		var all = new MemoryStream();
		WriteInt(all, (int)body.Length);
		body.WriteTo(all);
		try
		{
			byte[] bytes = all.ToArray();
			c.Stream.Write(bytes, 0, bytes.Length);
		}
		catch (Exception)
		{
		}
	}

	static void Send(Conn c, string key, object message)
	{
		Send(c, key, Http.Serialize(message));
	}

	static void WriteInt(Stream s, int v)
	{
		s.WriteByte((byte)(v >> 24));
		s.WriteByte((byte)(v >> 16));
		s.WriteByte((byte)(v >> 8));
		s.WriteByte((byte)v);
	}

	static T Parse<T>(byte[] stream)
	{
		using (var ms = new MemoryStream(stream))
			return ProtoBuf.Serializer.Deserialize<T>(ms);
	}

	// The session is checked under the game server's lock before this one is taken (the game
	// server asks this one for opponents under its own).
	static void Login(Conn c, byte[] stream)
	{
		LoginRequest q = Parse<LoginRequest>(stream);
		bool ok;
		Player player;
		lock (Http.Lock)
		{
			Account a = World.BySession(q.sessionid);
			ok = string.IsNullOrEmpty(q.sessionid) || (a != null && a.Current != null && a.Current.U.id == q.id);
			player = World.FindPlayer(q.id);
		}
		lock (Lock)
		{
			Api.Log("tcp " + q.id + " login");
			c.Uid = q.id;
			c.Player = player;
			c.Name = q.userName ?? string.Empty;
			Send(c, "login", new LoginResponse { status = ok ? LoginResponse.Status.SUCCESS : LoginResponse.Status.MISMATCH });
		}
	}

	static void Handle(Conn c, string key, byte[] stream)
	{
		Api.Log("tcp " + c.Uid + " " + key);
		switch (key)
		{
			case "PVPRequest":
				Waiting.Remove(c);
				Conn other = Waiting.Find(x => x != c);
				if (other == null)
				{
					c.WaitingSince = DateTime.UtcNow;
					Waiting.Add(c);
					break;
				}
				Waiting.Remove(other);
				var room = new Room { Id = sNextRoom++ };
				room.Players.Add(other);
				room.Players.Add(c);
				int seed = World.Rng.Next(1, int.MaxValue);
				for (int i = 0; i < 2; i++)
				{
					Conn p = room.Players[i];
					p.Room = room;
					p.Ready = false;
					Send(p, key, new PVPResponse { group_id = i + 1, pvp_enemy_id = (int)room.Players[1 - i].Uid, room_id = room.Id, randseed = seed });
				}
				break;
			case "PVPReady":
				c.Ready = true;
				if (c.Room == null || c.Room.Players.TrueForAll(p => p.Ready))
				{
					// timeStamp: the battle's length in seconds (BattleStatus.pvpTime, the battle clock)
					var ready = new PVPReadyResponse { packet_index = 0, timeStamp = (int)Tables.Config.baseConfig.warriors_time };
					if (c.Room != null && c.Room.Sides != null)
						c.Room.Ends = DateTime.UtcNow.AddSeconds(ready.timeStamp);
					foreach (Conn p in c.Room != null ? c.Room.Players : new List<Conn> { c })
						Send(p, key, ready);
				}
				break;
			case "pvpResult":
				if (c.Room != null)
				{
					long winner = Parse<BattlePVPFinish.Result>(stream).winner_id;
					foreach (Conn p in c.Room.Players)
						Verdicts[p.Uid] = p.Uid == winner;
				}
				goto case "pvpSyncData";
			case "pvpSyncData":
			case "Team_BattleNotification":
				if (c.Room != null)
					foreach (Conn p in c.Room.Players)
						if (p != c)
							Send(p, key, stream);
				break;
			case "updateBattle":
				if (c.Room == null)
					break;
				Room battle = c.Room;
				foreach (Conn p in battle.Players.ToArray())
					Send(p, key, stream);
				if (battle.Sides != null)
					Count(battle, Parse<BattleUpdate>(stream));
				break;
			case "Team_SyncData":
				// a member's data to the others; the data the captain sends for a friend or the
				// robot team goes to him as well
				if (c.Room == null)
					break;
				PVPSyncData d = Parse<PVPSyncData>(stream);
				if (c.Room.Sides != null && Array.FindIndex(c.Room.Sides, t => t != null && Seat(t, d.user_id) != null) < 0)
					c.Room.Robot = d.user_id;
				if (c.Room.Sides != null && d.cards.Count > 0)
					Result(c.Room, d.user_id).CardID = (int)d.cards[0].id;
				foreach (Conn p in c.Room.Players)
					if (p.Uid != d.user_id)
						Send(p, key, stream);
				break;
			default:
				HandleTeam(c, key, stream);
				break;
		}
	}

	/// <summary>
	/// Whether uid won the real-time battle since last asked (null: no verdict, e.g. a robot's).
	/// </summary>
	public static bool? TakeVerdict(long uid)
	{
		lock (Lock)
		{
			bool won;
			if (!Verdicts.TryGetValue(uid, out won))
				return null;
			Verdicts.Remove(uid);
			return won;
		}
	}

	/// <summary>
	/// The player in the same room as uid (0 when none).
	/// </summary>
	public static long OpponentOf(long uid)
	{
		lock (Lock)
		{
			Conn c = Conns.Find(x => x.Uid == uid && x.Room != null);
			Conn other = c == null ? null : c.Room.Players.Find(x => x != c);
			return other == null ? 0 : other.Uid;
		}
	}

	/// <summary>
	/// One waiting alone for RobotAfterSeconds gets a robot: enemy id 0, room 1; a team, a robot
	/// team. A team battle at its length ends with no winner.
	/// </summary>
	static void MatchRobots()
	{
		while (true)
		{
			Thread.Sleep(500);
			lock (Lock)
			{
				foreach (Conn c in Waiting.ToArray())
				{
					if ((DateTime.UtcNow - c.WaitingSince).TotalSeconds < RobotAfterSeconds)
						continue;
					Waiting.Remove(c);
					c.Room = null;
					Send(c, "PVPRequest", new PVPResponse { group_id = 1, pvp_enemy_id = 0, room_id = 1, randseed = World.Rng.Next(1, int.MaxValue) });
				}
				foreach (Starting s in StartingTeams.ToArray())
					if ((DateTime.UtcNow - s.Since).TotalSeconds >= RobotAfterSeconds)
					{
						StartingTeams.Remove(s);
						Open(s, null);
					}
				foreach (Conn c in Conns.ToArray())
					if (c.Room != null && c.Room.Sides != null && DateTime.UtcNow >= c.Room.Ends)
						End(c.Room, -1);
			}
		}
	}

	static void Leave(Conn c)
	{
		Conns.Remove(c);
		Waiting.Remove(c);
		if (c.Room != null)
		{
			// the other side wins once the last of this side left (a team's members stay on)
			Room room = c.Room;
			room.Players.Remove(c);
			c.Room = null;
			if (room.Sides == null || !room.Players.Exists(p => p.Team == c.Team))
			{
				foreach (Conn p in room.Players)
				{
					Send(p, "pvpPlayerLost", new byte[0]);
					Verdicts[p.Uid] = true;
					p.Room = null;
				}
				Verdicts[c.Uid] = false;
			}
		}
		if (c.Team != null)
			QuitTeam(c);
	}

	// ---- 3v3 teams ----

	static IEnumerable<Member> Members(Team t)
	{
		if (t.Leader != null)
			yield return t.Leader;
		if (t.Member1 != null)
			yield return t.Member1;
		if (t.Member2 != null)
			yield return t.Member2;
	}

	static Member Seat(Team t, long uid)
	{
		foreach (Member m in Members(t))
			if (m.UserID == uid)
				return m;
		return null;
	}

	static List<Conn> ConnsOf(Team t)
	{
		return Conns.FindAll(x => x.Team == t);
	}

	// but: the member whose own request changed the team, whose answer carries it already (a second
	// copy in the same frame has the client seat his hero's model twice)
	static void Broadcast(Team t, Conn but = null)
	{
		foreach (Conn p in ConnsOf(t))
			if (p != but)
				Send(p, "Team_Update", new TeamResponse { Team = t });
	}

	/// <summary>
	/// The user ids of uid's team (none when he is in no team).
	/// </summary>
	public static List<long> TeamOf(long uid)
	{
		lock (Lock)
		{
			var ids = new List<long>();
			Conn c = Conns.Find(x => x.Uid == uid && x.Team != null);
			if (c != null)
				foreach (Member m in Members(c.Team))
					ids.Add(m.UserID);
			return ids;
		}
	}

	/// <summary>
	/// Whether uid is in a team battle's room.
	/// </summary>
	public static bool InTeamBattle(long uid)
	{
		lock (Lock)
			return Conns.Exists(x => x.Uid == uid && x.Room != null && x.Room.Sides != null);
	}

	// A leaving leader hands the team to the first member who joined himself; the friends he
	// invited leave with him.
	static void QuitTeam(Conn c)
	{
		Team t = c.Team;
		c.Team = null;
		if (t.StartBattle == 1)
		{
			StartingTeams.RemoveAll(s => s.Team == t);
			t.StartBattle = 0;
		}
		if (t.Leader != null && t.Leader.UserID == c.Uid)
		{
			if (t.Member1 != null && t.Member1.IsFriend)
				t.Member1 = null;
			if (t.Member2 != null && t.Member2.IsFriend)
				t.Member2 = null;
			t.Leader = t.Member1 ?? t.Member2;
			if (t.Member1 == t.Leader)
				t.Member1 = null;
			else
				t.Member2 = null;
		}
		else if (t.Member1 != null && t.Member1.UserID == c.Uid)
			t.Member1 = null;
		else if (t.Member2 != null && t.Member2.UserID == c.Uid)
			t.Member2 = null;
		if (t.Leader == null)
			Teams.Remove(t);
		else
			Broadcast(t);
	}

	// Answers with an ErrorCode above 1 are refusals (the client takes 0 and 1 as done): 201 no
	// such team or not its leader, 202 no free seat or the team is fighting, 203 below its level.
	static void HandleTeam(Conn c, string key, byte[] stream)
	{
		switch (key)
		{
			case "Team_GetList":
				Send(c, key, Teams);
				break;
			case "Team_Create":
			{
				TeamCreateRequest q = Parse<TeamCreateRequest>(stream);
				if (c.Team != null)
					QuitTeam(c);
				var t = new Team { ID = sNextTeam, Seq = (int)sNextTeam, Leader = q.Me, MinLevel = q.MinLevel, TeamType = q.TeamType };
				sNextTeam++;
				Teams.Add(t);
				c.Team = t;
				Send(c, key, new TeamResponse { Team = t });
				break;
			}
			case "Team_Join":
			{
				TeamJoinRequest q = Parse<TeamJoinRequest>(stream);
				Team t = Teams.Find(x => x.ID == q.TeamID);
				int refused = t == null ? 201 : t.Member1 != null && t.Member2 != null || t.StartBattle != 0 ? 202 : q.Me.UserLevel < t.MinLevel ? 203 : 0;
				if (refused != 0)
				{
					Send(c, key, new TeamResponse { ErrorCode = refused });
					break;
				}
				if (c.Team != null)
					QuitTeam(c);
				if (t.Member1 == null)
					t.Member1 = q.Me;
				else
					t.Member2 = q.Me;
				c.Team = t;
				Send(c, key, new TeamResponse { Team = t });
				Broadcast(t, c);
				break;
			}
			case "Team_Quit":
				if (c.Team != null)
					QuitTeam(c);
				Send(c, key, new TeamResponse());
				break;
			case "Team_UpdateMember":
			{
				UpdateMemberRequest q = Parse<UpdateMemberRequest>(stream);
				Team t = c.Team;
				if (t != null && q.Me != null)
				{
					if (t.Leader != null && t.Leader.UserID == q.Me.UserID)
						t.Leader = q.Me;
					else if (t.Member1 != null && t.Member1.UserID == q.Me.UserID)
						t.Member1 = q.Me;
					else if (t.Member2 != null && t.Member2.UserID == q.Me.UserID)
						t.Member2 = q.Me;
					Broadcast(t, c);
				}
				Send(c, key, new TeamResponse { Team = t });
				break;
			}
			case "Team_Invite":
			{
				// a friend takes the seat the leader picked (1 or 2, else the first free one)
				TeamInviteRequest q = Parse<TeamInviteRequest>(stream);
				Team t = c.Team;
				if (t == null || t.Leader.UserID != c.Uid || q.Friend == null)
				{
					Send(c, key, new TeamResponse { ErrorCode = 201, Team = t });
					break;
				}
				int seat = q.Position == 1 || q.Position == 2 ? q.Position : t.Member1 == null ? 1 : 2;
				if ((seat == 1 ? t.Member1 : t.Member2) != null || Seat(t, q.Friend.UserID) != null || t.StartBattle != 0)
				{
					Send(c, key, new TeamResponse { ErrorCode = 202, Team = t });
					break;
				}
				q.Friend.IsFriend = true;
				if (seat == 1)
					t.Member1 = q.Friend;
				else
					t.Member2 = q.Friend;
				Send(c, key, new TeamResponse { Team = t });
				Broadcast(t, c);
				break;
			}
			case "Team_StartBattle":
			{
				Team t = c.Team;
				if (t == null || t.Leader.UserID != c.Uid || t.StartBattle != 0)
				{
					Send(c, key, new TeamResponse { ErrorCode = 201, Team = t });
					break;
				}
				var s = new Starting { Team = t, Q = Parse<TeamStartBattleRequest>(stream), Since = DateTime.UtcNow };
				t.StartBattle = 1;
				Send(c, key, new TeamResponse { Team = t });
				Broadcast(t);
				Starting first = StartingTeams.Find(x => x.Team.TeamType == t.TeamType);
				if (first == null)
				{
					StartingTeams.Add(s);
					break;
				}
				StartingTeams.Remove(first);
				Open(first, t);
				break;
			}
			default:
				Api.Log("tcp: no answer for " + key);
				break;
		}
	}

	/// <summary>
	/// The room of a team battle: the team that waited first is team 1 (its towers as it asked),
	/// the other team 2; no other team makes a robot team (no EnemyTeam).
	/// </summary>
	static void Open(Starting first, Team second)
	{
		var room = new Room { Id = sNextRoom++, Sides = new[] { first.Team, second } };
		room.Towers = new[] { first.Q.Team1TowerID, first.Q.Team2TowerID };
		room.TowerLife = new[] { Math.Max(1, first.Q.TowerLife), Math.Max(1, first.Q.TowerLife) };
		for (int i = 0; i < 2; i++)
		{
			if (room.Sides[i] == null)
				continue;
			room.Sides[i].StartBattle = 2;
			foreach (Member m in Members(room.Sides[i]))
				Result(room, m.UserID).CardID = m.CardID;
			foreach (Conn p in ConnsOf(room.Sides[i]))
			{
				room.Players.Add(p);
				p.Room = room;
				p.Ready = false;
				Send(p, "Team_Match", new MatchResponse { EnemyTeam = room.Sides[1 - i], RoomID = room.Id, TeamNo = i + 1 });
			}
		}
	}

	static TeamBattleResult Result(Room room, long uid)
	{
		TeamBattleResult r;
		if (!room.Tally.TryGetValue(uid, out r))
			room.Tally[uid] = r = new TeamBattleResult { UserID = uid };
		return r;
	}

	// What a battle update tells (BattleNetView's entries: the action's byte, then for a damage
	// (4) or a death (6) the attacker's user and card id, and a damage's amount): the attacker's
	// damage and kills, and the damage to a tower; a fallen tower ends the battle.
	static void Count(Room room, BattleUpdate update)
	{
		foreach (BattleUpdate.CardUpdate u in update.cards)
		{
			byte[] d = u.data;
			if (d == null || d.Length < 9 || (d[0] != 4 && d[0] != 6) || room.Sides == null)
				continue;
			TeamBattleResult attacker = Result(room, BitConverter.ToInt64(d, 1));
			int tower = Array.IndexOf(room.Towers, (int)u.card_id);
			if (d[0] == 6)
				attacker.KillNum++;
			else if (d.Length >= 21)
			{
				int damage = BitConverter.ToInt32(d, 17);
				attacker.TotalDamage += damage;
				if (tower >= 0)
					room.TowerLife[tower] -= damage;
			}
			if (tower >= 0 && (d[0] == 6 || room.TowerLife[tower] <= 0))
			{
				End(room, 1 - tower);
				return;
			}
		}
	}

	/// <summary>
	/// The battle's end: each side's players in seat order (three rows a side), the winning side,
	/// each player's verdict and score change (as ChallengeMatch/chestNum takes it); the teams are
	/// back in their rooms. At the battle's length (winner -1) no side wins and no score changes.
	/// </summary>
	static void End(Room room, int winner)
	{
		var finish = new TeamBattleFinish { TeamNo = winner + 1 };
		TeamBattleResult top = null;
		for (int i = 0; i < 2; i++)
		{
			var ids = new List<long>();
			if (room.Sides[i] != null)
				foreach (Member m in Members(room.Sides[i]))
					ids.Add(m.UserID);
			else if (room.Robot != 0)
				ids.Add(room.Robot);
			for (int n = 0; n < 3; n++)
			{
				TeamBattleResult r = n < ids.Count ? Result(room, ids[n]) : new TeamBattleResult();
				finish.Results.Add(r);
				if (top == null || r.TotalDamage > top.TotalDamage)
					top = r;
			}
		}
		top.IsMVP = top.TotalDamage > 0;
		foreach (Conn p in room.Players)
			if (winner >= 0 && p.Player != null)
				Result(room, p.Uid).Score = p.Team == room.Sides[winner] ? Api.LadderWin : -Math.Min(Api.LadderLoss, p.Player.U.pvp_integral);
		foreach (Conn p in room.Players)
		{
			Send(p, "Team_BattleResult", finish);
			if (winner >= 0)
			{
				Team side = room.Sides[winner];
				Send(p, "pvpResult", new BattlePVPFinish.Result { winner_id = side == null ? room.Robot : side.Leader != null ? side.Leader.UserID : 0 });
				Verdicts[p.Uid] = p.Team == side;
			}
			p.Room = null;
		}
		room.Players.Clear();
		foreach (Team t in room.Sides)
			if (t != null)
				t.StartBattle = 0;
		room.Sides = null;
	}
}
