// Tests of the battle: a stage fought to its end through the battle states, the skills the player
// casts, the victory and defeat screens, and what the server holds after them.
using System.Collections.Generic;
using System.Linq;
using Card2pb;
using Xunit;
using static GameHarness;

public class BattleTests
{
	internal const string Win = "uiroot_win_pve_2d(Clone)/widget_chuangguanwin_1/";
	const string Fail = "battle_fail(Clone)/";

	// The fight button of the open stage info; the dialogue before the battle is read through.
	internal static void StartBattle()
	{
		if (Me.AP < 12)
		{
			OnServer(p => p.AP = 60);
			Sync();
		}
		Click(PveTests.StageInfo + "RightInfoRoot/Btn_Fight");
		Frames(2);
		// with a free place in the line-up the game asks first; the right button fights as it is
		if (Find("ui_widget_warning_box2(Clone)/btn_right") != null)
			Click("ui_widget_warning_box2(Clone)/btn_right");
		Until(() => Talk() && InState("StateBattleMain"), "the battle", 60);
	}

	// Reads the dialogue on (the start and win dialogues of the stage's script).
	static bool Talk()
	{
		if (Find("dialog_model_2d(Clone)/button_fullscreen") != null)
			Click("dialog_model_2d(Clone)/button_fullscreen");
		return true;
	}

	// Runs the battle on until cond (reading the dialogues on); on a timeout, says where it stands.
	internal static void FightUntil(System.Func<bool> cond, string what)
	{
		try
		{
			Until(() => Talk() && cond(), what, 60);
		}
		catch (System.TimeoutException e)
		{
			BattleManager bm = BattleManager.share;
			BattleDataHelper dh = BattleDataHelper.Instance;
			throw new System.TimeoutException("DEBUG waves " + dh.realWave + "/" + dh.maxWave + " list=" + dh.enemyPropertyList.Count + " zone=" + dh.zoneID + " first=" + BattleStatus.firstzone + " spawns=" + dh.enemyPropertyList.Count + " inwave=" + bm.totalEnemyInWave + " scale=" + UnityEngine.Time.timeScale + " winner=" + bm.winner + " pause=" + bm.pauseGame
				+ " guide=" + GuideManager.Share.GetCurrentGuide() + " status=" + StateBattleMain.share.get_status
				+ " heroes=" + string.Join(",", bm.playerlist.Select(p => p.name + ":" + p.runtimeData.LIFE + ":" + p.currentState.GetType().Name))
				+ " enemies=" + string.Join(",", bm.enemylist.Select(p => p.name + ":" + p.runtimeData.LIFE + ":" + p.currentState.GetType().Name)) + "\n" + e.Message);
		}
	}

	// A button of the result screens, once the screen has wired it (after its opening animation).
	internal static void ClickWired(string path)
	{
		Until(() => Find(path) != null && Find(path).GetComponents<UIEventListener>().Any(l => l.onClick != null), "the button " + path);
		Click(path);
	}

	// Leaves a result screen by its button for one of the states; a level gained shows its box on
	// the way to the map.
	internal static void LeaveTo(string button, params string[] states)
	{
		ClickWired(button);
		string what = string.Join(" or ", states);
		Until(() => states.Any(InState) || Find("root_warningbox_PlayerLevelUp(Clone)/btn_ok") != null, what);
		if (Find("root_warningbox_PlayerLevelUp(Clone)/btn_ok") != null)
			Click("root_warningbox_PlayerLevelUp(Clone)/btn_ok");
		Until(() => states.Any(InState), what);
	}

	static List<BattlePlayer> Enemies()
	{
		Until(() => BattleManager.share.enemylist.Count > 0, "the enemies");
		return new List<BattlePlayer>(BattleManager.share.enemylist);
	}

	// The battle runs in frames until the heroes have killed every enemy; the stage's clearing goes
	// to the server (Story/cross) and comes back as rewards on the victory screen; leaving returns
	// to the map, where the next stage is open.
	[Fact]
	public void StageIsFoughtToVictoryAndRewarded()
	{
		PveTests.OpenStage("point01");
		int money = Me.U.money;
		bool first = !Me.D.userStory.ContainsKey(1101);
		StartBattle();
		List<BattlePlayer> enemies = Enemies();
		Until(() => enemies.Any(e => e.runtimeData.LIFE < e.runtimeData.get_life_max()), "a hit on an enemy");
		FightUntil(() => InState("VictoryShowPvE"), "the victory");
		Assert.All(enemies, e => Assert.Equal(0, e.runtimeData.LIFE));
		Assert.Contains(BattleManager.share.playerlist, p => p.IsLive());
		Assert.True(Me.D.userStory[1101].score >= 1);
		Assert.True(Me.U.money > money);
		Assert.Equal("LV " + Me.U.level, Label(Win + "label_level"));
		// the player's experience of the stage (ten a stamina point), and the heroes' of its rewards
		Assert.Equal("60", Label(Win + "label_exp"));
		Until(() => Label(Win + "widget_lvuphero_1/label_exp") == "+500", "the heroes' experience");
		// the drops but gold and experience, their group moved onto the anchor of their count: a
		// first clear brings gems and four drops, a replay the stage's three (an item, a rune and
		// hero shards)
		Assert.Equal(first ? "20" : "1", Label(Win + (first ? "pgo_anchor_5" : "pgo_anchor_3") + "/pgo_dropitem/widget_dropitem_01/pgo_icon/label_number_normal"));
		// the stage's own buttons lead on; the root OK, which nothing here binds, is not shown
		Assert.Null(Find("uiroot_win_pve_2d(Clone)/btn_ok"));
		LeaveTo(Win + "btn_leave", "StateStageSelect");
		Assert.NotNull(WaitFor("stages/point02", 10));
	}

	// The skills (from the skill data bsd.bin of the data package): a hero's first skill fills with
	// energy from the hits; the player's tap on its button casts it, which spends the energy.
	[Fact]
	public void PlayerCastsAHerosSkillWhenItsEnergyIsFull()
	{
		// the chapter's boss (its fourth stage) stands long enough for the skill to fill
		EnsureMainMenu();
		OnServer(p =>
		{
			foreach (int id in new[] { 1101, 1102, 1103 })
				if (!p.D.userStory.ContainsKey(id))
					p.D.userStory[id] = new UserStory { story_id = id, score = 1 };
		});
		Sync();
		PveTests.OpenStage("point04");
		StartBattle();
		BattlePlayer hero = BattleManager.share.playerlist.First(p => p.runtimeData.position == 2);
		SkillData skill = hero.runtimeData.skillList[0];
		Assert.Equal(300, skill.GetEnergyCondition());
		Until(() => skill.IsOK(), "a full skill");
		Click("abright/player2/skill_button_1");
		Until(() => skill.energy == 0, "the cast");
		FightUntil(() => InState("VictoryShowPvE") || InState("StateBattleFail"), "the battle's end");
		// a tutorial that this win begins leads back to the main city instead (VictoryShowPvE.CheckGuide)
		LeaveTo(InState("VictoryShowPvE") ? Win + "btn_leave" : Fail + "btn_continue", "StateStageSelect", "StateMainStage");
	}

	// A line-up too weak loses (one hero against the chapter's boss and his scouts, within the
	// stage's time); the loss goes to the server (Story/crossLose: the spoils fixed at the start
	// are dropped, the stage stays as it was) and the defeat screen leads back to the map.
	[Fact]
	public void LostBattleShowsTheDefeatScreen()
	{
		EnsureMainMenu();
		List<Lineup> line = null;
		OnServer(p =>
		{
			foreach (int id in new[] { 1101, 1102, 1103 })
				if (!p.D.userStory.ContainsKey(id))
					p.D.userStory[id] = new UserStory { story_id = id, score = 1 };
			line = new List<Lineup>(p.U.storyline);
			p.U.storyline.RemoveAll(l => l.position != 1);
		});
		try
		{
			EnsureMainMenu();
			Sync();
			PveTests.OpenStage("point04");
			int score = Me.D.userStory.ContainsKey(1104) ? Me.D.userStory[1104].score : 0;
			StartBattle();
			Assert.Single(BattleManager.share.playerlist);
			FightUntil(() => InState("StateBattleFail"), "the defeat");
			Until(() => !Me.PendingSpoils.ContainsKey(1104), "the loss on the server");
			Assert.Equal(score, Me.D.userStory.ContainsKey(1104) ? Me.D.userStory[1104].score : 0);
			LeaveTo(Fail + "btn_continue", "StateStageSelect");
		}
		finally
		{
			OnServer(p =>
			{
				p.U.storyline.Clear();
				p.U.storyline.AddRange(line);
			});
		}
	}

	// Once stage 1105 is cleared the battle shows its pause button; its box's leave button ends the
	// fight at once and goes back to the map, the stage left as it was.
	[Fact]
	public void AFightIsLeftByItsPauseButton()
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			foreach (int id in new[] { 1101, 1102, 1103, 1104, 1105 })
				if (!p.D.userStory.ContainsKey(id))
					p.D.userStory[id] = new UserStory { story_id = id, score = 1 };
		});
		Sync();
		PveTests.OpenStage("point04");
		int score = Me.D.userStory[1104].score;
		StartBattle();
		Until(() => StateBattleMain.share.get_status == StateBattleMain.Status.GamePlay, "the fight under way");
		Click("root_battle_new02(Clone)/but_playstop");
		Click(WaitFor("root_warningbox_Pause(Clone)/but_1"));
		WaitState("StateStageSelect");
		Assert.Equal(score, Me.D.userStory[1104].score);
	}
}
