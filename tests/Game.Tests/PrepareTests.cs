// Tests of the battle prepare screen (StateBattlePrepare): the line-up of a mode changed by tapping
// heroes and saved on the way back, from the real-time ladder's matching screen.
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class PrepareTests
{
	const string Prepare = "ui_scene_battleprepare(Clone)";
	const string Editor = "ui_battle_line_formation(Clone)";

	// The list's item of a hero, as the player finds it among the others.
	static GameObject Item(int id)
	{
		return WaitFor(Prepare + "/ScrollViewHero/TableHero").GetComponentsInChildren<ChuangGuanCardItem>().First(x => x.GetUserCard().id == id).gameObject;
	}

	// A finger's drag in the formation editor, from a card or site to another.
	static void Drag(string from, string to)
	{
		Assert.True(new Commands(System.Console.Out) { FramesPerSecond = 0 }.Drag(Editor + "/pgo_main/" + from, Editor + "/pgo_main/" + to));
	}

	// The ladder's line-up on sites 1 to 3 by position, and its prepare screen opened.
	static void OpenPrepare()
	{
		PvpTests.OpenLadder();
		OnServer(p => p.U.pvponlineline.ForEach(l => l.site = l.position));
		Sync();
		Click("uiroot_arena_matching(Clone)/btn_modify");
		WaitState("StateBattlePrepare");
	}

	// The formation editor of the prepare screen puts each hero of the line-up on his own site.
	[Fact]
	public void TheFormationEditorShowsEachHeroOnHisSite()
	{
		PvpTests.OpenLadder();
		try
		{
			OnServer(p => p.U.pvponlineline.ForEach(l => l.site = 6 + l.position));
			Sync();
			Click("uiroot_arena_matching(Clone)/btn_modify");
			WaitState("StateBattlePrepare");
			NoException(() =>
			{
				Click(Prepare + "/btn_formation");
				Wait(3f);
				foreach (Card2pb.Lineup l in Me.U.pvponlineline)
					Assert.NotNull(Find("ui_battle_line_formation(Clone)/pgo_main/card_" + l.site));
			});
		}
		finally
		{
			PvpTests.LeaveLadder();
		}
	}

	[Fact]
	public void ALadderLineupChangedOnThePrepareScreenIsSavedOnTheWayBack()
	{
		// a fourth hero for the change (the ladder's line-up takes the first three); the screen's
		// back button is hidden between the first two stages' clears
		EnsureMainMenu();
		OnServer(p =>
		{
			if (p.FindCard(1004) == null)
				p.AddCard(1004);
			if (p.D.userStory.ContainsKey(1101) && !p.D.userStory.ContainsKey(1102))
				p.D.userStory[1102] = new Card2pb.UserStory { story_id = 1102, score = 1 };
		});
		PvpTests.OpenLadder();
		try
		{
			int second = Me.U.pvponlineline.Single(l => l.position == 2).id;
			int other = Me.D.userCard.Values.First(c => !Me.U.pvponlineline.Exists(l => Me.Card(l.id).card_id == c.card_id)).id;
			Click("uiroot_arena_matching(Clone)/btn_modify");
			WaitState("StateBattlePrepare");

			// the second hero out of its slot, another into the slot it left
			// while editing, the slot shows it empty and the power drops, then it shows the other
			string power = Label(Prepare + "/label_power");
			Click(Item(second));
			Assert.Null(Find(Prepare + "/Hero_Slot_1/Hero_Minion1/heroitem_1/gadget_icon"));
			Assert.NotEqual(power, Label(Prepare + "/label_power"));
			Click(Item(other));
			Assert.NotNull(Find(Prepare + "/Hero_Slot_1/Hero_Minion1/heroitem_1/gadget_icon"));
			Click(Prepare + "/but_back");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			WaitState("StateArenaMatching");
			Settle();
			Assert.Equal(other, Me.U.pvponlineline.Single(l => l.position == 2).id);
			Assert.DoesNotContain(Me.U.pvponlineline, l => l.id == second);
			Assert.Equal(3, Me.U.pvponlineline.Count);
		}
		finally
		{
			PvpTests.LeaveLadder();
		}
	}

	// In the formation editor a hero dragged onto an empty site stands there and two heroes dragged one
	// onto the other change sites; Close drops a drag, Yes keeps it and the way back saves that. Each
	// hero holds his site's one bonus however often Yes is pressed.
	[Fact]
	public void HeroesDraggedInTheFormationEditorAreSavedOnTheirNewSites()
	{
		OpenPrepare();
		try
		{
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Drag("card_1", "frame_9");
			Click(Editor + "/btn_close");
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Assert.NotNull(Find(Editor + "/pgo_main/card_1"));
			Drag("card_1", "frame_9");
			Drag("card_2", "card_3");
			Click(Editor + "/btn_yes");
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Click(Editor + "/btn_yes");
			float bonus = GameInfoDatabase.info.formation.Find(f => f.level == GameRuntimeData.userinfo.formation_level).site_1_value;
			Assert.All(Me.U.pvponlineline, l => Assert.Equal(bonus, GameRuntimeData.GameUserInfo.userCard.Values.First(c => c.id == l.id).TeamDatum.life));
			Click(Prepare + "/but_back");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			WaitState("StateArenaMatching");
			Settle();
			Assert.Equal(new[] { 9, 3, 2 }, Me.U.pvponlineline.OrderBy(l => l.position).Select(l => l.site));
		}
		finally
		{
			PvpTests.LeaveLadder();
		}
	}

	// A hero taken out of the line-up and put back after another was moved onto his site in the
	// formation editor gets a free site, not the other's.
	[Fact]
	public void AHeroPutBackAfterAnotherTookHisSiteStandsOnAFreeSite()
	{
		OpenPrepare();
		try
		{
			int first = Me.U.pvponlineline.Single(l => l.position == 1).id;
			Click(Item(first));
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Drag("card_2", "frame_1");
			Click(Editor + "/btn_yes");
			Click(Item(first));
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Assert.Equal(3, Find(Editor + "/pgo_main").GetComponentsInChildren<PVPFormationIcon>().Select(i => i.lineup.site).Distinct().Count());
		}
		finally
		{
			PvpTests.LeaveLadder();
		}
	}

	// An editor that sends its sites itself (as the arena's): the upgrade screen opened after a change
	// stays when the server's reply to the sites comes.
	[Fact]
	public void TheUpgradeScreenOpenedAfterAChangeStaysWhenTheSitesAreSent()
	{
		OpenPrepare();
		try
		{
			Click(Prepare + "/btn_formation");
			Wait(1f);
			Find(Editor).GetComponent<PVPFormationSetup>().SendToServer = true;
			Drag("card_1", "frame_9");
			Click(Editor + "/btn_upgrade");
			Settle();
			Assert.NotNull(Find("ui_battle_line_upgrade(Clone)").GetComponent<PVPFormationUpgrade>());
		}
		finally
		{
			PvpTests.LeaveLadder();
		}
	}
}
