// Stand-in for the real-time PvP (match) server on the area's battle_url. Every message both ways
// is int32 N (big-endian), then N bytes: uint16 key length, the key, int32 stream length and the
// stream (a protobuf message); an answer carries its request's key (see src/UnityNet/NetPacket.cs).
// 1v1: PVPRequest pairs two waiting players in a room (or, after a few seconds alone, gives a
// robot match), PVPReady starts the room when all its players are ready, and the battle messages
// (pvpSyncData, updateBattle, pvpResult) go to the other side; leaving tells the other side
// pvpPlayerLost. 3v3: teams (Team_*), matched against another team when they start.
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
	}

	static readonly object Lock = new object();
	static readonly List<Conn> Conns = new List<Conn>();
	static readonly List<Conn> Waiting = new List<Conn>();
	static readonly List<Team> Teams = new List<Team>();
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
		lock (Http.Lock)
		{
			Account a = World.BySession(q.sessionid);
			ok = string.IsNullOrEmpty(q.sessionid) || (a != null && a.Current != null && a.Current.U.id == q.id);
		}
		lock (Lock)
		{
			Api.Log("tcp " + q.id + " login");
			c.Uid = q.id;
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
					var ready = new PVPReadyResponse { packet_index = 0, timeStamp = (int)World.Now };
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
			case "updateBattle":
			case "Team_SyncData":
			case "Team_BattleNotification":
				if (c.Room != null)
					foreach (Conn p in c.Room.Players)
						if (p != c)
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
	/// One waiting alone for RobotAfterSeconds gets a robot: enemy id 0, room 1.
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
			}
		}
	}

	static void Leave(Conn c)
	{
		Conns.Remove(c);
		Waiting.Remove(c);
		if (c.Room != null)
		{
			foreach (Conn p in c.Room.Players)
				if (p != c)
				{
					Send(p, "pvpPlayerLost", new byte[0]);
					Verdicts[p.Uid] = true;
					p.Room = null;
				}
			Verdicts[c.Uid] = false;
			c.Room = null;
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

	static List<Conn> ConnsOf(Team t)
	{
		return Conns.FindAll(x => x.Team == t);
	}

	static void Broadcast(Team t)
	{
		foreach (Conn p in ConnsOf(t))
			Send(p, "Team_Update", t);
	}

	static void QuitTeam(Conn c)
	{
		Team t = c.Team;
		c.Team = null;
		if (t.Leader != null && t.Leader.UserID == c.Uid)
		{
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

	static void HandleTeam(Conn c, string key, byte[] stream)
	{
		switch (key)
		{
			case "Team_GetList":
				Send(c, key, Teams.FindAll(t => t.StartBattle == 0));
				break;
			case "Team_Create":
			{
				TeamCreateRequest q = Parse<TeamCreateRequest>(stream);
				if (c.Team != null)
					QuitTeam(c);
				var t = new Team { ID = sNextTeam++, Leader = q.Me, MinLevel = q.MinLevel, TeamType = q.TeamType, Seq = Teams.Count + 1 };
				Teams.Add(t);
				c.Team = t;
				Send(c, key, new TeamResponse { Team = t });
				break;
			}
			case "Team_Join":
			{
				TeamJoinRequest q = Parse<TeamJoinRequest>(stream);
				Team t = Teams.Find(x => x.ID == q.TeamID);
				if (t == null || (t.Member1 != null && t.Member2 != null) || t.StartBattle != 0)
				{
					Send(c, key, new TeamResponse { ErrorCode = 1 });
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
				Broadcast(t);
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
					Broadcast(t);
				}
				Send(c, key, new TeamResponse { Team = t });
				break;
			}
			case "Team_Invite":
			{
				TeamInviteRequest q = Parse<TeamInviteRequest>(stream);
				Team t = c.Team;
				Conn friend = q.Friend == null ? null : Conns.Find(x => x.Uid == q.Friend.UserID);
				if (t == null || friend == null)
				{
					Send(c, key, new TeamResponse { ErrorCode = 1, Team = t });
					break;
				}
				if (friend.Team != null)
					QuitTeam(friend);
				if (q.Position == 2 || t.Member1 != null)
					t.Member2 = q.Friend;
				else
					t.Member1 = q.Friend;
				friend.Team = t;
				Send(c, key, new TeamResponse { Team = t });
				Broadcast(t);
				break;
			}
			case "Team_StartBattle":
			{
				Team t = c.Team;
				if (t == null)
				{
					Send(c, key, new TeamResponse { ErrorCode = 1 });
					break;
				}
				t.StartBattle = 1;
				Send(c, key, new TeamResponse { Team = t });
				Team enemy = Teams.Find(x => x != t && x.StartBattle == 1 && x.TeamType == t.TeamType);
				if (enemy == null)
				{
					// no other team starting: the team fights a mirror of robots
					var room1 = new Room { Id = sNextRoom++ };
					room1.Players.AddRange(ConnsOf(t));
					foreach (Conn p in room1.Players)
					{
						p.Room = room1;
						Send(p, "Team_Match", new MatchResponse { EnemyTeam = RobotTeam(t), RoomID = room1.Id, TeamNo = 1 });
					}
					t.StartBattle = 2;
					break;
				}
				var room = new Room { Id = sNextRoom++ };
				room.Players.AddRange(ConnsOf(t));
				room.Players.AddRange(ConnsOf(enemy));
				foreach (Conn p in room.Players)
				{
					p.Room = room;
					bool first = p.Team == enemy;
					Send(p, "Team_Match", new MatchResponse { EnemyTeam = first ? t : enemy, RoomID = room.Id, TeamNo = first ? 1 : 2 });
				}
				t.StartBattle = 2;
				enemy.StartBattle = 2;
				break;
			}
			default:
				Api.Log("tcp: no answer for " + key);
				break;
		}
	}

	static Team RobotTeam(Team like)
	{
		var t = new Team { ID = -like.ID, TeamType = like.TeamType, StartBattle = 2 };
		int n = 0;
		foreach (Member m in Members(like))
		{
			var r = new Member { UserID = -(1000 + n), UserName = "Robot " + (n + 1), CardID = m.CardID, UserLevel = m.UserLevel, AreaID = m.AreaID };
			if (n == 0)
				t.Leader = r;
			else if (n == 1)
				t.Member1 = r;
			else
				t.Member2 = r;
			n++;
		}
		return t;
	}
}
