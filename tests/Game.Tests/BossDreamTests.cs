// Tests of the boss dream (the trial bosses): from its daily mission to the screen, a boss fought
// and beaten, a sweep and a try bought, through the game's own screens and the server stand-in.
using System.Linq;
using UnityEngine;
using Xunit;
using static GameHarness;

public class BossDreamTests
{
	const string Ui = "ui_widget_trial_boss(Clone)/";
	const int Chief = 300101, Mission = 109;

	// spent: the day's tries used and as many bought as the VIP level allows
	static void Open(bool spent)
	{
		EnsureMainMenu();
		OnServer(p =>
		{
			p.D.userStory.Remove(Chief);
			p.D.userStory.Remove(Chief + 1);
			p.U.boss_dream_buy_num = spent ? p.Vip().boss_dream_num : 0;
			p.U.boss_dream_num = spent ? Tables.Config.bossDreamTime + p.U.boss_dream_buy_num : 0;
			p.U.gem = System.Math.Max(p.U.gem, 100);
			p.D.userActivity[Mission].currentTime = 0;
		});
		Sync();
		Click("ui_scene_main_menu(Clone)/btn_daymission");
		GameObject row = null;
		Until(() => (row = WithLabel("ui_widget_DayMission(Clone)/grid_daily", "Fight a boss dream once.")) != null, "the mission");
		Click(row.transform.Find("Btn_Goto_Daily").gameObject);
		WaitState("StateBossDream");
		Assert.Equal("Dream of the Raider Chief", Label(Ui + "label_stagename"));
	}

	// The daily mission leads to the boss dream, whose first boss is selected. A win (Story/cross)
	// spends one of the day's tries and counts for the mission; back on the screen, a sweep of the
	// three-star stage (Story/clean) spends the last, and a try is bought for gems.
	[Fact]
	public void ABossIsBeatenSweptAndATryBought()
	{
		Open(false);
		Assert.Equal("3/3", Label(Ui + "label_challangetimes"));
		Click(Ui + "btn_fight");
		Until(() => BattleManager.share != null && BattleManager.share.enemylist.Count > 0, "the boss");
		BattlePlayer boss = BattleManager.share.enemylist[0];
		BattleTests.FightUntil(() => InState("VictoryShowDreamBoss"), "the victory");
		Assert.Equal(0, boss.runtimeData.LIFE);
		Assert.Equal(1, Me.U.boss_dream_num);
		Assert.True(Me.D.userStory[Chief].score >= 1);
		Assert.Equal(1, Me.D.userActivity[Mission].currentTime);
		// the win shows the drops with their counts, and none of the story win's buttons or labels
		const string Block = "uiroot_win_pve_2d(Clone)/widget_chuangguanwin_1/";
		Assert.Equal(RewardUtils.Convert(BattleStatus.CrossStoryResponse.reward[0])[0].object_num.ToString(), Label(Block + "pgo_dropitem/widget_dropitem_01/pgo_icon/label_number_normal"));
		Assert.Null(Find(Block + "btn_leave"));
		Assert.Null(Find(Block + "label_exp"));
		Assert.Null(Find(Block + "widget_lvuphero_1"));
		BattleTests.ClickWired("uiroot_win_pve_2d(Clone)/btn_ok");
		WaitState("StateBossDream", 60);
		// the win opened the next stage, which is selected
		Assert.Equal("Dream of the Lich", Label(Ui + "label_stagename"));
		Assert.Equal("2/3", Label(Ui + "label_challangetimes"));
		// a title row shows no stage cells; the Lich, not won, does not read "Can sweep"
		GameObject table = Find(Ui + "pgo_table_yseraitem");
		Yserascrollview title = table.GetComponentsInChildren<Yserascrollview>().First(r => r.list == null);
		Assert.DoesNotContain(title.GetComponentsInChildren<Transform>(), t => t.name.StartsWith("widget_yesraitem"));
		Assert.False(table.GetComponentsInChildren<YseraDreamItem>().First(i => i.mStoryStage.id != Chief).DreamUi.label_sweepable.gameObject.activeInHierarchy);

		OnServer(p => { p.D.userStory[Chief].score = 3; p.U.boss_dream_num = 2; });
		Sync();
		Click(Find(Ui + "pgo_table_yseraitem").GetComponentsInChildren<YseraDreamItem>().First(i => i.mStoryStage.id == Chief).gameObject);
		Assert.Equal("Dream of the Raider Chief", Label(Ui + "label_stagename"));
		long money = Me.U.money;
		Click(Ui + "btn_sweep");
		Until(() => Label(Ui + "label_challangetimes") == "0/3", "the sweep");
		Assert.True(Me.U.money > money);
		Click("ui_rewardshow(Clone)/btn_ok");

		long gem = Me.U.gem;
		Click(Ui + "btn_buy_times");
		Until(() => Label(Ui + "label_challangetimes") == "1/3", "the try bought");
		Assert.Equal(gem - Api.BossDreamGem, Me.U.gem);
		Click(Ui + "btn_back");
		WaitState("StateMainStage");
		// the adventure hub's page after the trial leads there too
		Click("ui_scene_main_menu(Clone)/btn_pve");
		Click("ui_widget_adventure(Clone)/btn_right");
		Assert.Equal("Boss dream", Label("ui_widget_adventure(Clone)/label_adv_name"));
		Click("ui_widget_adventure(Clone)/btn_enter");
		WaitState("StateBossDream");
		Click(Ui + "btn_back");
		WaitState("StateMainStage");
	}

	// With the day's tries used and the VIP level's buys made, neither a fight nor a buy begins.
	[Fact]
	public void NoTriesNoFightAndNoBuy()
	{
		Open(true);
		Assert.Equal("0/3", Label(Ui + "label_challangetimes"));
		int used = Me.U.boss_dream_num, bought = Me.U.boss_dream_buy_num;
		foreach (string button in new[] { "btn_fight", "btn_buy_times" })
		{
			Click(Ui + button);
			Click(WaitFor("ui_widget_warning_box(Clone)/btn_ok"));
			Until(() => Find("ui_widget_warning_box(Clone)") == null, "the notice closed");
		}
		Assert.True(InState("StateBossDream"));
		Assert.Equal(used, Me.U.boss_dream_num);
		Assert.Equal(bought, Me.U.boss_dream_buy_num);
	}
}
