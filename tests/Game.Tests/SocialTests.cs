// Tests of the social features (friends, chat, mail, leaderboards, profile), through the game's own
// screens from the main city.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class SocialTests
{
	const string Friend = "ui_friend(Clone)";
	const string Box = "ui_widget_warning_box(Clone)/btn_ok";

	// The friend button works from level 5 (StateMainStage.UpdateHint binds it then).
	static void OpenFriends()
	{
		EnsureMainMenu();
		if (Me.U.level < 5)
		{
			OnServer(p => p.U.level = 5);
			Sync();
			EnsureMainMenu();
		}
		Until(() =>
		{
			if (!InState("StateFriend"))
				Click("ui_scene_main_menu(Clone)/btn_friend");
			return InState("StateFriend");
		}, "the friend screen");
	}

	static Player Npc(string name)
	{
		return World.PlayersOf(Me.Area).First(p => p.Acc.IsNpc && p.U.nickname == name);
	}

	static void Befriend(Player npc)
	{
		OnServer(p =>
		{
			p.Friends[npc.U.id] = new Player.FriendState { GiftFromThem = true };
			npc.Friends[p.U.id] = new Player.FriendState();
			p.U.user_friend_num = p.Friends.Count;
		});
	}

	static void Unfriend()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			foreach (long id in p.Friends.Keys.ToList())
				World.FindPlayer(id).Friends.Remove(p.U.id);
			p.Friends.Clear();
			p.Applicants.Clear();
			p.U.user_friend_num = 0;
			p.U.friend_new = 0;
		});
		Sync();
	}

	static GameObject FriendRow(string name)
	{
		GameObject row = null;
		Until(() => (row = WithLabel(Friend + "/pro_panel_friend/scrollview_friend/wrap_friend", name)) != null, "the friend " + name + " in the list");
		return row;
	}

	static void Press(GameObject row, string button)
	{
		Click(row.transform.Find(button).gameObject);
	}

	[Fact]
	public void ASuggestedPlayerBecomesAFriendWhoTradesStaminaAndCanBeRemoved()
	{
		Unfriend();
		OpenFriends();
		Click(Friend + "/btn_add_friend");
		GameObject row = null;
		Until(() => (row = Find(Friend + "/pro_panel_add/table_add/pro_add_list_item(Clone)")) != null, "the suggestions");
		string name = row.transform.Find("label_name").GetComponent<UILabel>().text;
		Press(row, "btn_add");
		Click(Box);
		Player npc = Npc(name);
		Assert.True(Me.Friends.ContainsKey(npc.U.id));

		Click(Friend + "/btn_friend");
		row = FriendRow(name);
		Assert.Equal("1", Label(Friend + "/pro_panel_friend/label_friend_recent"));
		int ap = Me.AP;
		Press(row, "btn_get");
		Until(() => Me.AP == ap + 1, "the friend's stamina");
		Press(row, "btn_give");
		Until(() => Me.Friends[npc.U.id].Sent, "the stamina sent");
		Until(() => FriendRow(name).GetComponentsInChildren<UILabel>().Any(l => System.Text.RegularExpressions.Regex.IsMatch(l.text, @"^Next stamina gift: \d+ hours$")), "the next gift's hours");
		Assert.True(npc.Friends[Me.U.id].GiftFromThem);

		Press(row, "frame");
		WaitFor("panel_friend_info(Clone)");
		Assert.Equal(name, Label("panel_friend_info(Clone)/label_name"));
		Click("panel_friend_info(Clone)/btn_delete");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => !Me.Friends.ContainsKey(npc.U.id), "the friend removed");
		Until(() => Label(Friend + "/pro_panel_friend/label_friend_recent") == "0", "the list emptied");
		Assert.False(npc.Friends.ContainsKey(Me.U.id));
		ToMainMenu();
	}

	[Fact]
	public void AFriendsGiftGrowsWithIntimacy()
	{
		Unfriend();
		Player npc = Npc("Bram");
		Befriend(npc);
		OnServer(p => p.Friends[npc.U.id].Intimacy = 30);
		Sync();
		OpenFriends();
		GameObject row = FriendRow("Bram");
		int ap = Me.AP;
		Press(row, "btn_get");
		Until(() => Me.Friends[npc.U.id].GiftTaken, "the gift taken");
		Assert.Equal(ap + 2, Me.AP);
		ToMainMenu();
		Unfriend();
	}

	[Fact]
	public void AnApplicationIsAcceptedOnTheNoticeTab()
	{
		const string Notices = Friend + "/pro_panel_notice/scrollview_notice/wrap_notice";
		Unfriend();
		Player npc = Npc("Kestrel");
		// six applications, one more than the list's rows: the town's five and a sixth player's
		Account sixth = null;
		OnServer(p =>
		{
			sixth = World.Create("sixth" + DateTime.Now.Ticks % 100000, "secret12");
			sixth.Players[p.Area] = new Player(sixth, p.Area);
			sixth.Players[p.Area].U.nickname = "Yarrow";
			foreach (Player n in World.PlayersOf(p.Area).Where(n => n.Acc.IsNpc).Concat(sixth.Players.Values))
				p.Applicants.Add(n.U.id);
			p.U.friend_new = 6;
		});
		Sync();
		OpenFriends();
		WaitState("StateFriendNotice");
		Until(() => WithLabel(Notices, "Kestrel") != null, "the application");
		Assert.Null(WithLabel(Notices, "Yarrow"));
		Assert.True(new Commands(Console.Out) { FramesPerSecond = 0 }.Drag(Notices + "/widget_noticelistitem_5", Notices + "/widget_noticelistitem_1"));
		Press(WithLabel(Notices, "Yarrow"), "button1");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Me.Applicants.Count == 5, "the sixth refused");
		Press(WithLabel(Notices, "Kestrel"), "button2");
		Click(Box);
		Assert.True(Me.Friends.ContainsKey(npc.U.id));
		Assert.Equal(4, Me.Applicants.Count);
		// each tab's rows show only on their tab
		Click(Friend + "/btn_friend");
		FriendRow("Kestrel");
		Click(Friend + "/btn_notice");
		Until(() => WithLabel(Notices, "Orla") != null, "the applications again");
		Assert.Null(Find(Friend + "/pro_panel_friend/scrollview_friend/wrap_friend"));
		Click(Friend + "/btn_add_friend");
		WaitState("StateFriendAdd");
		Click(Friend + "/btn_friend");
		FriendRow("Kestrel");
		Assert.Null(Find(Notices));
		string myId = string.Format(MLString.Text00606, Me.U.id);
		Assert.DoesNotContain(Find(Friend).GetComponentsInChildren<UILabel>(), l => l.text == MLString.FriendNone || l.text == myId);
		ToMainMenu();
		Unfriend();
		OnServer(p => World.Accounts.Remove(sixth));
	}

	[Fact]
	public void AFullFriendListRefusesToApply()
	{
		Unfriend();
		OpenFriends();
		int max = FriendHelper.FriendNumMax;
		OnServer(p => p.U.user_friend_num = max);
		Sync();
		Click(Friend + "/btn_add_friend");
		GameObject row = null;
		Until(() => (row = Find(Friend + "/pro_panel_add/table_add/pro_add_list_item(Clone)")) != null, "the suggestions");
		Press(row, "btn_add");
		Click(Box);
		Assert.Empty(Me.Friends);
		ToMainMenu();
		Unfriend();
	}

	const string Chat = "panel_chat_new(Clone)/pgo_main";

	static void OpenChat()
	{
		Until(() =>
		{
			if (Find(Chat) == null)
				Click("ui_scene_main_menu(Clone)/btn_chat");
			return Find(Chat) != null;
		}, "the chat window");
	}

	[Fact]
	public void AWorldChatLineIsShownToEveryone()
	{
		EnsureMainMenu();
		OpenChat();
		Click(Chat + "/btn_1");
		string text = "Hello " + DateTime.Now.Ticks;
		Type(Chat + "/pgo_channel_world/input_world", text);
		Click(Chat + "/button_send");
		Until(() => WithLabel(Chat + "/scrollview_chat/grid_chat", text) != null, "the line in the world channel");
		Click(Chat + "/button_close");
		Assert.DoesNotContain(Find("panel_chat_new(Clone)").transform.Cast<Transform>(), t => t.gameObject.activeSelf);

		// the server's announcement crosses the marquee (open from stage 1106, which the data lacks:
		// the game's own [Debug] AutoUnlock opens it), sent again with the next login's data
		Card2pb.Operation news = Tables.Data.operations.First(o => o.type == 1 && o.is_show == 1);
		Config.Get().GetIni().ReadLines(new List<string> { "[Debug]", "AutoUnlock=true" });
		try
		{
			OnServer(p => p.ResendAll());
			Sync();
			Until(() => Find("ui_panel_marquee(Clone)") != null && Label("ui_panel_marquee(Clone)/Anchor/noticeLabel") == news.title + ": " + news.desc, "the notice on the marquee");
		}
		finally
		{
			Config.Get().GetIni().ReadLines(new List<string> { "[Debug]", "AutoUnlock=false" });
		}
	}

	[Fact]
	public void APrivateLineFromTheFriendCardStaysOutOfTheWorldChannel()
	{
		Unfriend();
		Player npc = Npc("Wren");
		Befriend(npc);
		Sync();
		int unread = npc.U.private_chat_msg;
		OpenFriends();
		Press(FriendRow("Wren"), "frame");
		Click("panel_friend_info(Clone)/btn_chat");
		WaitState("StateMainStage");
		WaitFor(Chat + "/pgo_channel_private");
		string text = "Psst " + DateTime.Now.Ticks;
		Type(Chat + "/pgo_channel_private/input_private", text);
		Click(Chat + "/button_send");
		Until(() => WithLabel(Chat + "/scrollview_chat/grid_chat", text) != null, "the private line");
		Assert.Equal(unread + 1, npc.U.private_chat_msg);
		Click(Chat + "/btn_1");
		Assert.Null(WithLabel(Chat + "/scrollview_chat/grid_chat", text));
		Click(Chat + "/button_close");
		Unfriend();
	}

	static GameObject MailRow(string title)
	{
		GameObject row = null;
		Until(() => (row = WithLabel("ui_widget_mail(Clone)/Scroll View/GridList", title)) != null, "the mail " + title);
		return row;
	}

	// A gift claimed leaves the box, on the server as on the client, and a letter read is kept
	// mailSaveTime (seven days) from its reading, not its arrival: after a relogin the gift stays
	// gone and the letter tells its days.
	[Fact]
	public void AClaimedGiftStaysGoneAndAReadLetterKeepsItsDaysAfterARelogin()
	{
		EnsureMainMenu();
		string title = "Gift " + DateTime.Now.Ticks, letter = "Letter " + DateTime.Now.Ticks;
		OnServer(p =>
		{
			p.SendMail("The Council", title, "For you.", new Card2pb.RandReward { money = 1234 });
			p.SendMail("The Council", letter, "Read me.", null);
			// the letter came three days ago
			p.Mails[0].s_time = p.Mails[0].r_time -= 3 * 86400;
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_mailbox");
		// the captions the prefabs' own scripts give in Awake: the box's title, the rows' (copied from the
		// template), the page's sender heading, and over a gift the attachments' heading
		Assert.Equal("Mail", Label("ui_widget_mail(Clone)/mltext_YouJian"));
		Transform giftRow = MailRow(title).transform;
		Assert.Equal(new[] { "From", "Open", "Ready to claim" }, new[] { "mltext_FaJianRen", "Btn_mail/mltext_DaKai", "mltext_KeLingQu" }
			.Select(n => giftRow.Find(n).GetComponent<UILabel>().text));
		Press(MailRow(letter), "Btn_mail");
		Assert.Equal(letter, Label("ui_widget_mailbox_mail(Clone)/mltext_ZhuTi"));
		Assert.Equal("From", Label("ui_widget_mailbox_mail(Clone)/mltext_FaJianRen"));
		// a letter shows no gift row, not even the gifts' blank template
		Assert.DoesNotContain(Find("ui_widget_mailbox_mail(Clone)").GetComponentsInChildren<Transform>(), t => t.name.StartsWith("GiftItem"));
		Click("ui_widget_mailbox_mail(Clone)/Btn_Close");
		Press(MailRow(title), "Btn_mail");
		Assert.Equal(title, Label("ui_widget_mailbox_mail(Clone)/mltext_ZhuTi"));
		Assert.Equal("Attachments", Label("ui_widget_mailbox_mail(Clone)/ScrollView_Content/Label_Content/mltext_FuJian"));
		Until(() => WithLabel("ui_widget_mailbox_mail(Clone)/GiftItemRoot/Table", "1234") != null, "the gift's row");
		long gold = Me.U.money;
		Click("ui_widget_mailbox_mail(Clone)/Btn_GetGift");
		Until(() => Me.U.money == gold + 1234, "the gift's gold");
		Until(() => WithLabel("ui_widget_mail(Clone)/Scroll View/GridList", title) == null, "the mail gone from the list");
		Click("ui_rewardshow(Clone)/btn_ok");
		Click("ui_widget_mail(Clone)/Btn_Close");

		StartupTests.LogOut();
		EnsureMainMenu();
		Click("ui_scene_main_menu(Clone)/btn_mailbox");
		GameObject row = MailRow(letter);
		// seven days from its reading, less the seconds since
		Assert.Contains(row.GetComponentsInChildren<UILabel>().First(l => l.name == "Label_time").text, new[] { "7 d", "6 d23 h" });
		Assert.Null(WithLabel("ui_widget_mail(Clone)/Scroll View/GridList", title));
		Click("ui_widget_mail(Clone)/Btn_Close");
	}

	[Fact]
	public void OneKeyTakesEveryGiftThenHasNothingLeft()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.SendMail("The Council", "One", "1", new Card2pb.RandReward { money = 3 });
			p.SendMail("The Council", "Two", "2", new Card2pb.RandReward { money = 4 });
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_mailbox");
		MailRow("Two");
		Assert.Contains(Me.Mails, m => !m.is_receiver && m.reward != null && RewardUtils.Convert(m.reward).Count > 0);
		int gold = Me.Mails.Where(m => !m.is_receiver && m.reward != null).Sum(m => m.reward.money);
		Click("ui_widget_mail(Clone)/Btn_Onekey");
		WaitFor("ui_rewardshow(Clone)");
		// the box shows what the gifts brought: the gold with its amount
		Assert.NotNull(WithLabel("ui_rewardshow(Clone)", gold.ToString()));
		Assert.DoesNotContain(Me.Mails, m => !m.is_receiver && m.reward != null && RewardUtils.Convert(m.reward).Count > 0);
		Click("ui_rewardshow(Clone)/btn_ok");
		Until(() => WithLabel("ui_widget_mail(Clone)/Scroll View/GridList", "Two") == null, "the claimed mails gone");
		Click("ui_widget_mail(Clone)/Btn_Onekey");
		Click(Box);
		Click("ui_widget_mail(Clone)/Btn_Close");
	}

	// The leaderboards open once stage 1104 is cleared (baseConfig.leadboard_stage_id). A clear
	// given here is taken back after the test (it opens the stages after it for the later tests).
	static bool OpenRanks()
	{
		EnsureMainMenu();
		bool given = !Me.D.userStory.ContainsKey(1104);
		if (given)
		{
			OnServer(p => p.D.userStory[1104] = new Card2pb.UserStory { story_id = 1104, score = 3 });
			Sync();
			EnsureMainMenu();
		}
		Click("ui_scene_main_menu(Clone)/btn_ranklist");
		WaitFor("RankList(Clone)/wrap_list_item");
		return given;
	}

	static string RankName(int row)
	{
		return Label("RankList(Clone)/wrap_list_item/widget_ranklistitem_" + row + "/Label_PlayerName");
	}

	[Fact]
	public void TheBoardsRankTheAreasPlayersAndOpenTheirCards()
	{
		bool given = OpenRanks();
		try
		{
			Boards();
		}
		finally
		{
			if (given)
			{
				OnServer(p => p.D.userStory.Remove(1104));
				Sync();
			}
		}
	}

	static void Boards()
	{
		Click("RankList(Clone)/btn_1");
		Player top = World.PlayersOf(Me.Area).Where(p => p.U.arena_rank > 0).OrderBy(p => p.U.arena_rank).First();
		Until(() => RankName(1) == top.U.nickname, "the arena board");
		// a guild member's card names the guild
		Api.Guild topGuild = Api.Guilds.Find(g => g.Info.id == top.U.sociaty_id);
		Click("RankList(Clone)/wrap_list_item/widget_ranklistitem_1/btn_head");
		Until(() => Label("panel_player_info(Clone)/label_name") == top.U.nickname, "the arena leader's card");
		Assert.Equal(topGuild == null ? string.Empty : topGuild.Info.name, Label("panel_player_info(Clone)/label_union"));
		Click("panel_player_info(Clone)/btn_close");
		Click("RankList(Clone)/btn_2");
		string[] byFight = World.PlayersOf(Me.Area).OrderByDescending(p => p.FightPoint()).Select(p => p.U.nickname).ToArray();
		Until(() => RankName(1) == byFight[0] && RankName(2) == byFight[1], "the fight point board");
		// the player's own row agrees with the main city's fight points
		string city = Label("ui_scene_main_menu(Clone)/label_fight_point");
		Assert.NotNull(city);
		Until(() => Label("RankList(Clone)/widget_ranklistitem_self/label_rankdependence") == city, "the player's fight points");
		Click("RankList(Clone)/wrap_list_item/widget_ranklistitem_1/btn_head");
		WaitFor("panel_player_info(Clone)");
		Assert.Equal(byFight[0], Label("panel_player_info(Clone)/label_name"));
		Until(() => Label("panel_player_info(Clone)/label_rank") == "1", "the player's place on the card");
		Click("panel_player_info(Clone)/btn_close");
		// the tower board ranks by the highest floor, tied players by their account also when the
		// area holds 17 and more (twelve more players here)
		var more = new List<Account>();
		OnServer(p =>
		{
			Npc("Orla").U.farm_level = 7000003;
			for (int i = 0; i < 12; i++)
			{
				more.Add(World.Create("tie" + DateTime.Now.Ticks % 100000 + i, "secret12"));
				more[i].Players[p.Area] = new Player(more[i], p.Area);
				more[i].Players[p.Area].U.nickname = "Tie" + i;
			}
		});
		try
		{
			Click("RankList(Clone)/btn_8");
			Until(() => Label("RankList(Clone)/wrap_list_item/widget_ranklistitem_1/label_rankdependence") == "3", "the top floor leading");
			// the fifth never climbed (only Orla and the player may have)
			Assert.Equal("0", Label("RankList(Clone)/wrap_list_item/widget_ranklistitem_5/label_rankdependence"));
			string mine = Label("RankList(Clone)/widget_ranklistitem_self/label_rankdependence");
			Player[] byFloor = World.PlayersOf(Me.Area).OrderByDescending(o => o == Me ? int.Parse(mine) : o == Npc("Orla") ? 3 : 0).ToArray();
			for (int row = 2; row <= 5; row++)
				Assert.Equal(byFloor[row - 1].U.nickname, RankName(row));
			// the player's own rank is his row's (a number from the fourth on)
			int place = Array.IndexOf(byFloor, Me) + 1;
			if (place > 3)
				Assert.Equal(place.ToString(), Label("RankList(Clone)/widget_ranklistitem_self/label_ranknum"));
		}
		finally
		{
			OnServer(p => World.Accounts.RemoveAll(more.Contains));
		}
		Click("RankList(Clone)/btn_7");
		string guild = Api.Guilds.Where(g => g.Area == Me.Area).OrderByDescending(g => g.Info.level).ThenByDescending(g => g.Info.construct).First().Info.name;
		Until(() => RankName(1) == guild, "the guild board");
		Assert.Null(WithLabel("RankList(Clone)", "Guild info"));
		Click("RankList(Clone)/wrap_list_item/widget_ranklistitem_1");
		Until(() => Label("RankList(Clone)/pgo_rank_info/label_name") == guild, "the guild's panel");
		Assert.NotNull(WithLabel("RankList(Clone)/pgo_rank_info", "Guild info"));
		Click("RankList(Clone)/pgo_rank_info/btn_close_rankinfo");
		// a finger drawn up the five rows brings the sixth player into one
		Click("RankList(Clone)/btn_2");
		Until(() => RankName(1) == byFight[0], "the fight point board again");
		Assert.True(new Commands(Console.Out) { FramesPerSecond = 0 }.Drag("RankList(Clone)/wrap_list_item/widget_ranklistitem_5", "RankList(Clone)/wrap_list_item/widget_ranklistitem_1"));
		Assert.NotNull(WithLabel("RankList(Clone)/wrap_list_item", byFight[5]));
		Click("RankList(Clone)/btn_close");
	}

	static void OpenProfile()
	{
		EnsureMainMenu();
		Until(() =>
		{
			if (Find("ui_widget_userinfo_base(Clone)") == null)
				Click("ui_scene_main_menu(Clone)/texture_player");
			return Find("ui_widget_userinfo_base(Clone)") != null;
		}, "the profile");
	}

	[Fact]
	public void ANewNameCostsGemsAndATakenNameIsRefused()
	{
		EnsureMainMenu();
		OnServer(p => p.U.gem = Math.Max(p.U.gem, 1000));
		Sync();
		OpenProfile();
		// the help opens over the profile with the main help page of the data package and closes; with
		// no user centre on this platform its caption is hidden with its button
		Click("ui_widget_userinfo_base(Clone)/btn_help");
		string page = System.Text.Encoding.UTF8.GetString(Tables.Serve("pkg/help/help_main")).Trim();
		Until(() => Label("ui_widget_userinfo_help(Clone)/label_content") == page, "the main help page shown");
		Click("ui_widget_userinfo_help(Clone)/btn_close");
		Until(() => Find("ui_widget_userinfo_help(Clone)") == null, "the help closed");
		Assert.Null(WithLabel("ui_widget_userinfo_base(Clone)", "User centre"));
		string before = Me.U.nickname;
		Click("ui_widget_userinfo_base(Clone)/btn_change_nickname");
		Type("ui_widget_userinfo_name(Clone)/input_nickname", "Orla");
		Click("ui_widget_userinfo_name(Clone)/btn_confirm");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Click(Box);
		Assert.Equal(before, Me.U.nickname);

		long gems = Me.U.gem;
		string name = "Zed" + DateTime.Now.Ticks % 100000;
		Type("ui_widget_userinfo_name(Clone)/input_nickname", name);
		Click("ui_widget_userinfo_name(Clone)/btn_confirm");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Label("ui_widget_userinfo_base(Clone)/label_nickname") == name, "the new name shown");
		Assert.Equal(name, Me.U.nickname);
		Assert.Equal(gems - Me.U.farm_land, Me.U.gem);

		// a listed avatar is taken: the profile shows the player's head
		Click("ui_widget_userinfo_base(Clone)/btn_change_icon");
		Click("ui_widget_userinfo_icon(Clone)/Table/icon_scroll_item(Clone)/icon(Clone)#2");
		Until(() => GameRuntimeData.userinfo.head == "head02", "the avatar taken");
		Assert.Equal("head02", Me.U.head);
		Click("ui_widget_userinfo_icon(Clone)/btn_back");

		// binding the account: a name another account has is refused, a free one taken with its password
		string taken = "taken" + DateTime.Now.Ticks % 100000, bound = "bound" + DateTime.Now.Ticks % 100000;
		Account mine = World.ByName(AccountName);
		OnServer(p => World.Create(taken, "secret12"));
		Click("ui_widget_userinfo_base(Clone)/but_binding");
		Type("panel_binding(Clone)/input_username", taken);
		Type("panel_binding(Clone)/input_pw", "secret12");
		Type("panel_binding(Clone)/input_pw1", "secret12");
		Click("panel_binding(Clone)/button_binding");
		Click(Box);
		Assert.Equal(AccountName, mine.Name);
		Type("panel_binding(Clone)/input_username", bound);
		Click("panel_binding(Clone)/button_binding");
		Until(() => GameRuntimeData.isBinding && Find("panel_binding(Clone)") == null, "the account bound");
		Assert.Equal(bound, mine.Name);
		Assert.Equal("secret12", mine.Password);
		Assert.Equal(bound, GameInfoDatabase.loginInfo.name);
		OnServer(p => { mine.Name = AccountName; mine.Password = AccountPassword; mine.Bound = false; });
		GameInfoDatabase.SetAccountInfo(AccountName, AccountPassword);
		Click("ui_widget_userinfo_base(Clone)/btn_close");
	}

	// A title is earned by its condition (the first: level 5, reached by a stage's win), worn from
	// the owned tab, and its row shows its one stat (no "+0" for its empty slots).
	[Fact]
	public void ATitleEarnedByPlayIsWorn()
	{
		EnsureMainMenu();
		int level = 0, exp = 0;
		OnServer(p =>
		{
			level = p.U.level;
			exp = p.U.exp;
			p.U.level = 4;
			p.U.exp = 0;
			p.U.every_bought_id.Remove(1);
			p.U.draw5 = 0;
		});
		try
		{
			Sync();
			PveTests.OpenStage("point01");
			BattleTests.StartBattle();
			BattleTests.FightUntil(() => InState("VictoryShowPvE"), "the victory");
			BattleTests.LeaveTo(BattleTests.Win + "btn_leave", "StateStageSelect", "StateMainStage");
			Assert.True(Me.U.level >= 5);
			Sync();
			Assert.Contains(1, GameRuntimeData.userinfo.every_bought_id);
			OpenProfile();
			Click("ui_widget_userinfo_base(Clone)/but_title");
			Click("ui_widget_title(Clone)/btn_yongyou");
			GameObject row = null;
			Until(() => (row = WithLabel("ui_widget_title(Clone)/scrollview_own/wrap_list_own", "Reach level 5.")) != null, "the earned title");
			Assert.Null(Find("ui_widget_title(Clone)/scrollview_achieve"));
			Assert.Equal("Life+100\n", row.GetComponent<own_titleitem>().label_attr.text);
			Press(row, "btn_status");
			Until(() => GameRuntimeData.userinfo.draw5 == 1, "the title worn");
			Assert.Equal(1, Me.U.draw5);
			Click("ui_widget_title(Clone)/btn_close");
			Click("ui_widget_userinfo_base(Clone)/btn_close");
		}
		finally
		{
			OnServer(p =>
			{
				if (level > p.U.level)
				{
					p.U.level = level;
					p.U.exp = exp;
				}
			});
			Sync();
		}
	}

	[Fact]
	public void TheAnnouncementsShowTheServersNews()
	{
		EnsureMainMenu();
		if (Find("ui_game_announce(Clone)") == null)
			Click("ui_scene_main_menu(Clone)/btn_announce");
		Card2pb.Operation news = Tables.Data.operations.First(o => o.type == 1 && o.is_show == 1);
		Until(() => Label("ui_game_announce(Clone)/label_title") == news.title, "the announcement");
		Assert.Equal(news.desc, Label("ui_game_announce(Clone)/label_desc"));
		Assert.NotNull(Find("ui_game_announce(Clone)/Scroll View/Grid_Announce/pgo_announce_item(Clone)/sel_rim"));
		Click("ui_game_announce(Clone)/btn_back");
	}

	// From level 15 a return to the main city from another screen asks the player to like the
	// game's page, once (not during the first tutorial: a player past stage 1101 is).
	[Fact]
	public void LikingThePageBringsAGiftByMailOnce()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.U.level = Math.Max(p.U.level, 15);
			p.U.is_share_facebook = 0;
			if (!p.D.userStory.ContainsKey(1101))
				p.D.userStory[1101] = new Card2pb.UserStory { story_id = 1101, score = 3 };
		});
		Sync();
		// the main city, entered anew, ends the first tutorial of a player past stage 1101
		EnsureMainMenu();
		// a relogin of an earlier test rolls a running guide back to none and leaves IsGuiding set
		if (GuideManager.Share.GetCurrentGuide() == GuideType.Null)
			GuideManager.Share.IsGuiding = false;
		Until(() => !GuideManager.Share.IsGuiding, "the first tutorial's end (stage 1101 cleared)", 10);
		OpenFriends();
		// the prompt shows once a session (the login sets these)
		StateMainStage.share.Show_FaceBook_1 = StateMainStage.share.Show_FaceBook_2 = true;
		Click(Friend + "/btn_close");
		int mails = Me.Mails.Count;
		Click("ui_like_facebook(Clone)/btn_like");
		Click(Box);
		Assert.Equal(1, Me.U.is_share_facebook);
		Assert.Equal(mails + 1, Me.Mails.Count);
		Assert.Equal("Thank you!", Me.Mails[0].title);
		OpenFriends();
		Click(Friend + "/btn_close");
		Wait(1f);
		Assert.Null(Find("ui_like_facebook(Clone)"));
	}
}
