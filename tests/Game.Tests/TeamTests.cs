// Tests of the real-time 3v3 teams: the fair and the strength mode from the adventure menu, a team
// made on the match server and joined by two residents over their own sockets, its match against a
// robot team (whose heroes the captain's client drives), the battle (its clock, the player's hero
// led by the joystick) and its end when a member's hit brings the enemy tower down, then a second
// battle that ends on the clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GameProto;
using UnityNet;
using UnityEngine;
using Xunit;
using static GameHarness;

public class TeamTests
{
	const string Ui = "uiroot_realtime3v3(Clone)/";
	const string Time = "root_battle_new02(Clone)/label_time";

	static string Clock(int seconds)
	{
		return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
	}

	// A member's client on the match server (NetPacket over a plain socket, read on its own thread).
	sealed class Mate : IDisposable
	{
		readonly TcpClient mTcp = new TcpClient("127.0.0.1", Port + 1);
		readonly List<KeyValuePair<string, byte[]>> mGot = new List<KeyValuePair<string, byte[]>>();
		public Player P;
		public Card2pb.PlayerProperty Hero;

		public Mate(Player p, bool strength = false)
		{
			P = p;
			OnServer(_ => Hero = Api.TeamHeroes(p, strength)[0]);
			Hero.position = 1;
			var r = new BinaryReader(mTcp.GetStream());
			new System.Threading.Thread(() =>
			{
				try
				{
					while (true)
					{
						NetPacket packet = NetPacket.FromBody(r.ReadBytes(IPAddress.NetworkToHostOrder(r.ReadInt32())));
						lock (mGot)
							mGot.Add(new KeyValuePair<string, byte[]>(packet.key, packet.ReadStream()));
					}
				}
				catch (Exception)
				{
				}
			}) { IsBackground = true }.Start();
			Send("login", new LoginRequest { id = p.U.id, userName = p.U.nickname, area_id = p.Area, version = 6 });
		}

		public Member Me
		{
			get { return new Member { UserID = P.U.id, UserName = P.U.nickname, UserLevel = P.U.level, UserIcon = P.U.head, AreaID = P.Area, CardID = Hero.card_id }; }
		}

		public void Send<T>(string key, T message)
		{
			PvpTests.Packet(mTcp, key, message);
		}

		// The first message of that key (that passes ok) come since the last one taken.
		public T Receive<T>(string key, Func<T, bool> ok = null)
		{
			T found = default(T);
			Until(() =>
			{
				lock (mGot)
					for (int i = 0; i < mGot.Count; i++)
					{
						T m = mGot[i].Key == key ? JPParser.GameProtoDeserialize<T>(mGot[i].Value) : default(T);
						if (m == null || ok != null && !ok(m))
							continue;
						found = m;
						mGot.RemoveRange(0, i + 1);
						return true;
					}
				return false;
			}, P.U.nickname + "'s " + key);
			return found;
		}

		public void Dispose()
		{
			mTcp.Close();
		}
	}

	// The adventure menu's PvP button, a 3v3 mode (open all day; its stage cleared).
	static void Open(bool strength = false)
	{
		EnsureMainMenu();
		int stage = strength ? 2407 : 1203;
		OnServer(p => p.D.userStory[stage] = new Card2pb.UserStory { story_id = stage, score = 3 });
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_fight");
		Click("ui_widget_adventure_battle_menu(Clone)/btn_pvp");
		Click("ui_widget_pvp_mode(Clone)/btn_3v3_" + (strength ? "strength" : "fair") + "_enter");
		WaitState(strength ? "StrengthRealTime" : "StateRealTime");
	}

	[Fact]
	public void ATeamOfThreeBeatsTheRobotTeamWhenItsTowerFalls()
	{
		BeatTheRobotTeam(false);
	}

	static void BeatTheRobotTeam(bool strength)
	{
		// with no 3v3 line-up yet (a new player's), the fair copy of the story team's first hero is it
		EnsureMainMenu();
		OnServer(p => p.U.pvponline3v3line.Clear());
		Open(strength);
		var lead = new UserCardData();
		lead.CopyFrom(GameRuntimeData.userinfo.pvp_user_card.Single(c => c.id == GameRuntimeData.userinfo.pvponline3v3line.Single().id));
		Assert.Equal(Me.Card(Me.U.storyline[0].id).card_id, lead.card_id);
		Assert.NotEqual(0, lead.FightPoint);
		string power = "Power: " + lead.FightPoint;
		var mates = World.PlayersOf(Me.Area).Where(p => p.Acc.IsNpc).Take(2).Select(p => new Mate(p, strength)).ToList();
		double full = Tables.Config.baseConfig.warriors_time;
		// The leader starts the battle; the members in the room send their heroes and are ready: the
		// robot team's user id once the battle is on.
		long Start()
		{
			Click(Ui + "pgo_player_home/btn_start_battle");
			long robot = 0;
			foreach (Mate m in mates)
			{
				MatchResponse match = m.Receive<MatchResponse>("Team_Match");
				Assert.Null(match.EnemyTeam);
				var data = new PVPSyncData { user_id = m.P.U.id, nick_name = m.P.U.nickname, user_area = m.P.Area, user_level = m.P.U.level };
				data.pvpPlayerPropertyData.Add(JPParser.ProtoRuntimeSerialize(m.Hero));
				m.Send("Team_SyncData", data);
				m.Send("PVPReady", new PVPReadyRequest { room_id = match.RoomID });
				robot = m.Receive<PVPSyncData>("Team_SyncData", d => d.user_id != Me.U.id && mates.All(x => x.P.U.id != d.user_id)).user_id;
			}
			Until(() => InState("StateBattleMain") && BattleManager.share.enemyTeamPlayer != null && BattleManager.share.winner == BattleManager.Winner.NoResult, "the battle", 60f);
			return robot;
		}

		try
		{
			// the reward info opens on the stages' rows, each with its rewards; the battle tab hides them
			// (the team, the line-up and the hero choice are not shown on the team list)
			Assert.Null(Find(Ui + "pgo_info"));
			Until(() => Label(Ui + "pgo_player_info/label_info_power") != string.Empty, "the room's power on entry");
			Assert.Equal(power, Label(Ui + "pgo_player_info/label_info_power"));
			Assert.True(Find(Ui + "pgo_player_home") == null && Find(Ui + "pgo_mylineup") == null && Find(Ui + "pgo_hero_select") == null);
			Click(Ui + "btn_real_reward");
			string rows = Ui + "pgo_info/Scroll_View_Reward/pgo_rewardranklist/wrap_rewardlist_item/";
			Assert.Equal(GameInfoDatabase.info.pvpStage[0].name(), Label(rows + "widget_realrankrewarditem_1/Label_mc"));
			Assert.NotNull(Find(rows + "widget_realrankrewarditem_5/item0/amount"));
			Click(Ui + "pgo_info/btn_battle_reward");
			Assert.Null(Find(rows + "widget_realrankrewarditem_1"));
			Click(Ui + "pgo_info/btn_info_close");
			Assert.Null(Find(Ui + "pgo_info"));
			Click(Ui + "pgo_team_home/btn_team_create");
			Until(() => Label(Ui + "pgo_player_home/btn_player1/label_player1") == Me.U.nickname, "the team made");
			Assert.Null(Find(Ui + "pgo_team_home"));
			Assert.Equal(power, Label(Ui + "pgo_player_info/label_info_power"));
			// a tap on one's own seat opens the line-up on the hero's first skill; its back button shuts it
			Click(Ui + "pgo_player_home/pgo_pivot");
			Assert.NotNull(Find(Ui + "pgo_mylineup/Skill1/highlight1"));
			Click(Ui + "pgo_mylineup/btn_myline_back");
			Assert.Null(Find(Ui + "pgo_mylineup"));
			// another hero chosen there takes the seat and the room's power: the fair copy is the 3v3
			// line-up's, the arena's guard line-up (type 18 too, of the heroes themselves) stays
			List<int> guard = Me.U.pvponlineline.Select(l => l.id).ToList();
			int pick = Me.D.userCard.Values.Select(c => c.card_id).First(id => Find(Ui + "pgo_player_home/pgo_player1/card" + id) == null);
			Click(Ui + "pgo_player_home/pgo_pivot");
			Click(Ui + "pgo_mylineup/ScrollViewLineSet/grid_hero_select/hero_" + pick);
			Click(Ui + "pgo_mylineup/btn_confirm");
			Until(() => Find(Ui + "pgo_player_home/pgo_player1/card" + pick) != null, "the chosen hero in the seat");
			Assert.Equal(pick, Me.U.pvp_user_card.Single(c => c.id == Me.U.pvponline3v3line.Single().id).card_id);
			Assert.Equal(guard, Me.U.pvponlineline.Select(l => l.id));
			Until(() => Label(Ui + "pgo_player_info/label_info_power") != "Power: 0", "the room's power");
			foreach (Mate m in mates)
			{
				m.Send("Team_GetList", new TeamGetListRequest());
				Team team = m.Receive<List<Team>>("Team_GetList").Single(t => t.Leader.UserID == Me.U.id);
				Assert.Equal(pick, team.Leader.CardID);
				m.Send("Team_Join", new TeamJoinRequest { TeamID = team.ID, Me = m.Me });
				Assert.Equal(0, m.Receive<TeamResponse>("Team_Join").ErrorCode);
			}
			Until(() => Label(Ui + "pgo_player_home/btn_player3/label_player3") == mates[1].P.U.nickname, "both members in the team");

			long robot = Start();
			Assert.Equal(strength ? BattleType.RealTime3v3_Strength : BattleType.RealTime3v3, BattleStatus.battleType);
			// the clock shows the battle's length (PVPReady's timeStamp) and counts it down once the fight is on
			int length = (int)GameInfoDatabase.gameinfoConfig.baseConfig.warriors_time;
			Assert.Equal(Clock(length), Label(Time));
			Until(() => StateBattleMain.share.get_status == StateBattleMain.Status.GamePlay, "the fight on");
			// the player's thumb held on the joystick towards his team's tower walks his hero there
			BattlePlayer hero = BattleManager.share.controllerPlayer;
			Assert.Equal(pick, hero.card.card_id);
			Vector3 ours = BattleManager.share.ownTeamPlayer.get_transform.position;
			float before = Vector3.Distance(hero.get_transform.position, ours);
			new Commands(Console.Out) { FramesPerSecond = 0 }.Drag("ngui_root/2d/FloatJoystick", "battle players/player." + BattleManager.share.ownTeamPlayer.card.card_id, 1f);
			Assert.True(Vector3.Distance(hero.get_transform.position, ours) < before - 2f, "the hero walked to his tower");
			Wait(4);
			Assert.Contains(Label(Time), new[] { Clock(length - 5), Clock(length - 6) });
			// the captain's client drives the robot team: its heroes fight
			Until(() => BattleManager.share.enemylist.Exists(u => u != null && u.runtimeData.playerCard != null && u.currentState is PlayerStateAttack), "the robot heroes attacking", 60f);

			// the first member's hero hits the enemy tower for all its life (BattleNetView's damage)
			Card2pb.Enemy tower = GameInfoDatabase.FindEnemy(BattleStatus.Team2TowerID);
			int life = (int)(tower.life + tower.life_grow * BattleStatus.TowerLevel);
			byte[] hit = new byte[] { 4 }.Concat(BitConverter.GetBytes(mates[0].P.U.id)).Concat(BitConverter.GetBytes((long)mates[0].Hero.card_id))
				.Concat(BitConverter.GetBytes(life)).Concat(new byte[5]).ToArray();     // skill 0, no crit
			var update = new BattleUpdate { index = 1 };
			update.cards.Add(new BattleUpdate.CardUpdate { user_id = robot, card_id = BattleStatus.Team2TowerID, data = hit });
			mates[0].Send("updateBattle", update);

			Until(() => InState("StateBattleVictory"), "the battle won", 60f);
			TeamBattleFinish finish = StateRealTimeAnalyzing.mTeamBattleFinish;
			Assert.Equal(1, finish.TeamNo);
			Assert.Equal(new[] { Me.U.id, mates[0].P.U.id, mates[1].P.U.id, robot }, finish.Results.Take(4).Select(r => r.UserID));
			Until(() => InState("VictoryShowRT"), "the win shown");
			BattleTests.ClickWired("uiroot_win_pve_2d(Clone)/btn_ok");
			WaitState("StateRealTimeAnalyzing");
			Assert.True(int.Parse(Label("uiroot_realtime3v3_analyzing(Clone)/label_ownharm")) >= life, "the team's damage shown");
			Assert.Equal("60", Label("uiroot_realtime3v3_analyzing(Clone)/label_ownscore"));     // +20 each

			// a battle that no tower ends: its room closes at its length, a loss for both with no score
			BattleTests.ClickWired("uiroot_realtime3v3_analyzing(Clone)/btn_ok");
			Until(() => InState("StateRealTime") && Label(Ui + "pgo_player_home/btn_player3/label_player3") == mates[1].P.U.nickname, "back in the team");
			Tables.Config.baseConfig.warriors_time = 3;
			Start();
			Until(() => InState("StateBattleFail") && !MatchServer.InTeamBattle(Me.U.id), "the battle's end on the clock");
			Until(() => StateRealTimeAnalyzing.mTeamBattleFinish != finish, "the clock-end result");
			BattleTests.ClickWired("battle_fail(Clone)/btn_continue");
			WaitState("StateRealTimeAnalyzing");
			Assert.Equal("0", Label("uiroot_realtime3v3_analyzing(Clone)/label_ownscore"));
		}
		finally
		{
			Tables.Config.baseConfig.warriors_time = full;
			mates.ForEach(m => m.Dispose());
			// out of the battle first: a connection closed in it opens the lost box, which leaves no way back
			EnsureMainMenu();
			ClientManager.Get.CloseConnection();
		}
	}

	// A player with no real-time line-up yet (a new one's) has his story team as it: the strength room
	// seats him with its first hero, and lists his team to the others with it.
	[Fact]
	public void TheStrengthRoomSeatsAPlayerWithTheFirstHeroOfHisTeam()
	{
		EnsureMainMenu();
		OnServer(p => p.U.pvponlineline.Clear());
		Open(true);
		int lead = Me.Card(Me.U.storyline[0].id).card_id;
		using (var m = new Mate(World.PlayersOf(Me.Area).First(p => p.Acc.IsNpc), true))
		{
			try
			{
				Click(Ui + "pgo_team_home/btn_team_create");
				Until(() => Find(Ui + "pgo_player_home/pgo_player1/card" + lead) != null, "the leader's hero in his seat");
				m.Send("Team_GetList", new TeamGetListRequest());
				Assert.Equal(lead, m.Receive<List<Team>>("Team_GetList").Single(t => t.Leader.UserID == Me.U.id).Leader.CardID);
			}
			finally
			{
				ClientManager.Get.CloseConnection();
				EnsureMainMenu();
			}
		}
	}

	// A score in the top stage (no stage after it): the room's info shows that stage and no next one.
	// The top stage is the highest id: the reward lists sort the stage table in place, highest first.
	[Fact]
	public void TheTeamRoomShowsNoStageAfterTheTopOne()
	{
		EnsureMainMenu();
		int score = Me.U.pvp_integral;
		OnServer(p => p.U.pvp_integral = GameInfoDatabase.info.pvpStage.MaxBy(s => s.id).min_points);
		try
		{
			Open();
			Until(() => Label(Ui + "pgo_player_info/label_next_score") == string.Format(MLString.RealTime_NextScore, MLString.Text00091, MLString.Text00091), "no next stage shown");
			Assert.NotEqual(string.Empty, Label(Ui + "pgo_player_info/label_info_power"));
		}
		finally
		{
			OnServer(p => p.U.pvp_integral = score);
			ClientManager.Get.CloseConnection();
			EnsureMainMenu();
		}
	}

	// A team already in its match takes no one in: the join is refused and the game says so.
	[Fact]
	public void ATeamInItsMatchTakesNoOneIn()
	{
		EnsureMainMenu();
		using (var m = new Mate(World.PlayersOf(Me.Area).First(p => p.Acc.IsNpc)))
		{
			try
			{
				m.Send("Team_Create", new TeamCreateRequest { Me = m.Me, TeamType = 1 });
				m.Receive<TeamResponse>("Team_Create");
				m.Send("Team_StartBattle", new TeamStartBattleRequest { TowerLife = 1 });
				Assert.Equal(1, m.Receive<TeamResponse>("Team_StartBattle").Team.StartBattle);
				Open();
				GameObject row = null;
				Until(() => (row = WithLabel(Ui + "pgo_team_home/ScrollView_Team/grid_team", m.P.U.nickname)) != null, "the team listed");
				Click(row.transform.Find("btn_join").gameObject);
				WaitFor("ui_widget_warning_box(Clone)");
				Assert.Empty(MatchServer.TeamOf(Me.U.id));
			}
			finally
			{
				ClientManager.Get.CloseConnection();
				EnsureMainMenu();
			}
		}
	}

	// The room's chat lines show each system line once: the team's share after its making brings
	// one more line, not the making's again.
	[Fact]
	public void TheRoomsChatLinesShowEachSystemLineOnce()
	{
		Open();
		string sys = "[ffffff]【" + MLString.Text00536 + "】：";
		var shown = new List<string>();
		// a line is recorded in the frame it takes the scroll's first slot
		Func<bool> watch = () =>
		{
			if (RealChatScroll.movestate == RealChatScroll.MoveState.ready)
				shown.Add(RealChatScroll.lables.Take(RealChatScroll.labelcount).First(l => l.index == 1).str);
			return false;
		};
		try
		{
			Click(Ui + "pgo_team_home/btn_team_create");
			// the share is tapped while that line moves up (no line takes the slot in the tap's frame)
			Until(() => watch() || shown.Count(l => l.StartsWith(sys)) == 1, "the making's line shown");
			Click(Ui + "pgo_player_home/btn_share");
			float end = UnityEngine.Time.time + 20f;
			Until(() => watch() || UnityEngine.Time.time > end, "the lines after the share");
			Assert.Equal(2, shown.Count(l => l.StartsWith(sys)));
		}
		finally
		{
			ClientManager.Get.CloseConnection();
			EnsureMainMenu();
		}
	}
}
