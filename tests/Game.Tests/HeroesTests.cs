// Tests of the heroes: the hero screen and its tabs (training, skills, runes and quality, stars and
// composing, rebirth), hero transfer, the team and the collection, reached from the main city's
// character menu as the player goes there.
using System.Linq;
using Card2pb;
using UnityEngine;
using Xunit;
using static GameHarness;

public class HeroesTests
{
	const string Hero = "ui_scene_hero(Clone)";
	const string Confirm = "ui_widget_warning_box2(Clone)/btn_right";
	const string Tip = "ui_widget_warning_box(Clone)";

	// The lead of the law side and the two heroes every new player gets (server.json "start").
	const int Seraphine = 6003, Aldric = 1001, Lyra = 1002;

	// Changes the hero on the server and lets the client see it.
	static UserCardData Set(int cardId, System.Action<UserCardData> change)
	{
		if (Me == null)
			EnsureMainMenu();
		OnServer(p => change(p.FindCard(cardId) ?? p.AddCard(cardId)));
		Sync();
		return Me.FindCard(cardId);
	}

	static UserCardData ServerHero(int cardId)
	{
		return Me.FindCard(cardId);
	}

	// The hero as the client holds it (after the answers it has read).
	static UserCardData ClientHero(int cardId)
	{
		return GameRuntimeData.FindUserCardWithCardID(cardId);
	}

	// The hero's tiles of the hero screen's list.
	static HeroItem[] Tiles()
	{
		return WaitFor(Hero + "/grid_hero").GetComponentsInChildren<HeroItem>();
	}

	// Main city → character menu → heroes, then the hero's tile, as the player picks it.
	internal static void OpenHero(int cardId)
	{
		Settle();
		EnsureMainMenu();
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_hero");
		WaitState("StateHero");
		HeroItem tile = null;
		Until(() => (tile = Tiles().FirstOrDefault(t => t.UserCardData.card_id == cardId)) != null, "the tile of hero " + cardId);
		tile.gameObject.SendMessage("OnClick");
		string name = GameInfoDatabase.FindCard(cardId).name();
		Until(() => Label(Hero + "/label_heroname") == name, "the hero screen showing " + name);
	}

	static void OpenTab(string toggle, string state)
	{
		Click(Hero + "/" + toggle);
		WaitState(state);
	}

	static void CloseBoxes()
	{
		Wait(0.5f);
		if (Find(Tip + "/btn_ok") != null)
			Click(Tip + "/btn_ok");
	}

	[Fact]
	public void HeroScreenListsTheHeroesAndShowsThePickedOne()
	{
		OpenHero(Aldric);
		int[] owned = Me.D.userCard.Values.Select(c => c.card_id).OrderBy(x => x).ToArray();
		Assert.Equal(owned, Tiles().Where(t => !t.UserCardData.isFakeData).Select(t => t.UserCardData.card_id).OrderBy(x => x).ToArray());
		Assert.Equal("Lv." + ServerHero(Aldric).level, Label(Hero + "/label_level"));
		// the help and the support skills' tip wait for their button and press
		Assert.Null(Find(Hero + "/pgo_helpwindow") ?? Find(Hero + "/pgo_slave_skill_tip"));
		Assert.Equal(GameInfoDatabase.FindCard(Aldric).desc(), Label(Hero + "/label_desc"));
		Assert.Equal("Human", Label(Hero + "/label_vocation"));

		Tiles().First(t => t.UserCardData.card_id == Lyra).gameObject.SendMessage("OnClick");
		Until(() => Label(Hero + "/label_heroname") == "Lyra", "Lyra shown");
		Assert.Equal("Elf", Label(Hero + "/label_vocation"));
		Click(Hero + "/btn_detail");
		WaitState("StateHeroInfo");
	}

	[Fact]
	public void TrainingWithPotionsLevelsTheHeroUpToTheCapOfThePlayersLevel()
	{
		Set(Aldric, c => { c.level = 1; c.exp = 0; });
		OnServer(p => { p.AddItem(200011, 10 - p.ItemCount(200011)); p.AddItem(200010, -p.ItemCount(200010)); });
		Sync();
		OpenHero(Aldric);
		OpenTab("Toggle_1", "StateHeroTrainInfo");
		Click("ui_panel_hero_train(Clone)/btn_one_key_upgrade");
		Click(Confirm);

		// one key spends what reaching the cap takes (1000 each, 4350 to level 11) and the server
		// keeps the hero at the cap of a level-1 player (userLevel.max_card_level 11)
		int cap = GameRuntimeData.GetCardMaxLevel(Me.U.level);
		Until(() => ServerHero(Aldric).level == cap, "hero level " + cap);
		Assert.Equal(5, 10 - Me.ItemCount(200011));
		Assert.True(ServerHero(Aldric).exp < GameConfig.GetCardLevelEXP(cap));
		Until(() => Label("ui_panel_hero_train(Clone)/label_level_info") == cap.ToString(), "the level shown");
		Settle();

		// at the cap one key asks nothing of the server
		int potions = Me.ItemCount(200011);
		Click("ui_panel_hero_train(Clone)/btn_one_key_upgrade");
		Click(Confirm);
		Wait(1f);
		Assert.Equal(potions, Me.ItemCount(200011));
	}

	[Fact]
	public void TrainingScreenFeedsThePotionsToTheHero()
	{
		Set(Lyra, c => { c.level = 1; c.exp = 0; });
		OnServer(p => { p.AddItem(200010, 2 - p.ItemCount(200010)); p.AddItem(200011, -p.ItemCount(200011)); });
		Sync();
		OpenHero(Lyra);
		Click(Hero + "/btn_detail");
		WaitState("StateHeroInfo");
		Click("equip_box_skin(Clone)/button_add_exp");
		WaitState("SubStateTrainExp");
		Click("potions_box/btn_one_key_upgrade");
		Click(Confirm);

		// 400 experience: level 1 (60) and 2 (90) and 3 (140) pass, 110 into level 4
		Until(() => Label("property_box/label_level") == "Lv.4", "level 4 shown");
		Assert.Equal("110/210", Label("property_box/label_exp"));
		Assert.Equal(4, ServerHero(Lyra).level);
		Assert.Equal(0, Me.ItemCount(200010));
		Settle();
	}

	// One key on the training screen stops at the cap: when small potions (200) meet the
	// experience still needed exactly, none more is used.
	[Fact]
	public void OneKeyTrainingUsesNoPotionPastAnExactCap()
	{
		EnsureMainMenu();
		int cap = Me.MaxCardLevel();
		int Need(int lv) => Enumerable.Range(lv, cap - lv).Sum(l => GameConfig.GetCardLevelEXP(l));
		int level = Enumerable.Range(1, cap - 1).First(lv => Need(lv) >= 200 && Need(lv) % 200 < GameConfig.GetCardLevelEXP(lv));
		int exp = Need(level) % 200, used = Need(level) / 200;
		Set(Lyra, c => { c.level = level; c.exp = exp; });
		OnServer(p => { p.AddItem(200010, used + 5 - p.ItemCount(200010)); p.AddItem(200011, -p.ItemCount(200011)); });
		Sync();
		OpenHero(Lyra);
		Click(Hero + "/btn_detail");
		WaitState("StateHeroInfo");
		Click("equip_box_skin(Clone)/button_add_exp");
		WaitState("SubStateTrainExp");
		Click("potions_box/btn_one_key_upgrade");
		Click(Confirm);
		Until(() => ServerHero(Lyra).level == cap, "hero level " + cap);
		Assert.Equal(5, Me.ItemCount(200010));
		Settle();
	}

	[Fact]
	public void SkillUpgradeCostsGoldAndIsBoundByTheHerosLevel()
	{
		Set(Lyra, c => { c.level = 3; c.skill_level_1 = 1; });
		OnServer(p => p.U.money = 20000);
		Sync();
		OpenHero(Lyra);
		OpenTab("Toggle_2", "StateHeroSkillNormal");
		// the hero skills' tab shows none of the bond tab's parts
		Assert.Null(Find("skill_box(Clone)/label_name_1"));
		int cost = Tables.Base.skillLevel.Find(x => x.skill_id == 10021 && x.level == 2).gold;

		Click("skill_box(Clone)/pgo_heroskill/widget_heroskill_1/ui/btn_skill_upgrade");
		Until(() => ServerHero(Lyra).skill_level_1 == 2, "skill 1 at level 2");
		Assert.Equal(20000 - cost, Me.U.money);
		Click("uiroot_skill_upgrade(Clone)/btn_close");

		// a skill goes no higher than its hero: at level 3 the third raise is not sent
		Set(Lyra, c => c.skill_level_1 = 3);
		Click("skill_box(Clone)/pgo_heroskill/widget_heroskill_1/ui/btn_skill_upgrade");
		Wait(1f);
		Assert.Equal(3, ServerHero(Lyra).skill_level_1);
	}

	[Fact]
	public void RunesFillTheSlotsAndRaiseTheQualityOnceTheHeroHasTheLevel()
	{
		Set(Lyra, c => { c.color = 1; c.level = 19; c.rune_1 = c.rune_2 = c.rune_3 = c.rune_4 = 0; });
		OnServer(p => { for (int id = 300011; id <= 300014; id++) p.AddRune(id, 1 - p.RuneCount(id)); p.U.money = 20000; });
		Sync();
		OpenHero(Lyra);
		OpenTab("Toggle_3", "StateHeroRune");
		Assert.Null(Find("panel_rune(Clone)/mltext_click_active"));

		// a slot tells where its rune comes from
		Click("panel_rune(Clone)/rune_1");
		WaitState("StateRuneSource");
		Assert.Contains(Tables.Base.rune.Find(r => r.id == 300011).name, Label("source_popbox(Clone)/item_name"));
		Click("source_popbox(Clone)/button_close");

		// the button socket the runes one by one; below the quality's level (20) the quality stays
		Click("panel_rune(Clone)/btn_rune_upgrade");
		Until(() => ServerHero(Lyra).rune_4 > 0, "the four runes socketed");
		WaitFor(Tip);
		Assert.Equal(1, ServerHero(Lyra).color);
		Assert.Equal(0, Me.RuneCount(300011));
		Click(Tip + "/btn_ok");

		Set(Lyra, c => c.level = 20);
		int attack = ClientHero(Lyra).physical_atk;
		Click("panel_rune(Clone)/btn_rune_upgrade");
		Click(Confirm);
		Until(() => ServerHero(Lyra).color == 2, "quality 2");
		// the quality's flat points (cardAdvance) on the hero's attack
		Until(() => ClientHero(Lyra).physical_atk > attack, "the quality's attack");
		Assert.Equal(attack + (int)Tables.Base.cardAdvance.Find(a => a.card_id == Lyra && a.color == 2).attack_add, ClientHero(Lyra).physical_atk);
		Settle();
		Assert.Equal(0, ServerHero(Lyra).rune_1);
		Assert.Equal(20000 - Tables.Config.colorUpgradeConfig[0], Me.U.money);
		WaitFor("uiroot_train_new_upgrade(Clone)", 10f);
	}

	[Fact]
	public void StarsCostShardsAndGoldAndCrystalsMakeUpForMissingShards()
	{
		Set(Seraphine, c => c.upgrade = 1);
		OnServer(p => { p.AddCardScrap(Seraphine, 10 - p.CardScrapCount(Seraphine)); p.U.money = 20000; p.U.crystal = 0; });
		Sync();
		OpenHero(Seraphine);
		OpenTab("Toggle_4", "StateHeroUpgrade");
		Assert.Equal("10/10", Label("upgrade_box(Clone)/label_stone"));
		Assert.Null(Find("upgrade_box(Clone)/mltext_juexing"));

		Click("upgrade_box(Clone)/btn_upgrade_star");
		Click(Confirm);
		Until(() => ClientHero(Seraphine).upgrade == 2, "2 stars");
		Assert.Equal(0, Me.CardScrapCount(Seraphine));
		Assert.Equal(15000, Me.U.money);
		Assert.Equal(2, ServerHero(Seraphine).awaken_skill_level);
		WaitFor("uipanel_star_up(Clone)");

		// the third star takes 20 shards: 15 and 5 crystals do
		OnServer(p => { p.AddCardScrap(Seraphine, 15); p.U.crystal = 5; });
		Sync();
		OpenHero(Seraphine);
		OpenTab("Toggle_4", "StateHeroUpgrade");
		Click("upgrade_box(Clone)/btn_upgrade_star");
		Click(Confirm);
		Until(() => ClientHero(Seraphine).upgrade == 3, "3 stars");
		Assert.Equal(0, Me.U.crystal);
		Assert.Equal(0, Me.CardScrapCount(Seraphine));
		Settle();
	}

	[Fact]
	public void TooFewShardsGiveATipAndNoStar()
	{
		Set(Aldric, c => c.upgrade = 1);
		OnServer(p => { p.AddCardScrap(Aldric, 3 - p.CardScrapCount(Aldric)); p.U.crystal = 0; });
		Sync();
		OpenHero(Aldric);
		OpenTab("Toggle_4", "StateHeroUpgrade");
		Click("upgrade_box(Clone)/btn_upgrade_star");
		WaitFor(Tip);
		Assert.Equal(1, ServerHero(Aldric).upgrade);
		Assert.Equal(3, Me.CardScrapCount(Aldric));
		CloseBoxes();
	}

	[Fact]
	public void AHeroOfShardsIsComposedWhenTheShardsAreEnough()
	{
		const int Brom = 1003;
		EnsureMainMenu();
		// a player without Brom (another test may have drawn him)
		OnServer(p =>
		{
			UserCardData had = p.FindCard(Brom);
			if (had != null)
			{
				p.D.userCard.Remove(had.id);
				p.U.storyline.RemoveAll(l => l.id == had.id);
			}
			p.AddCardScrap(Brom, 30 - p.CardScrapCount(Brom));
		});
		Sync();
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_hero");
		WaitState("StateHero");
		HeroItem tile = null;
		Until(() => (tile = Tiles().FirstOrDefault(t => t.UserCardData.card_id == Brom)) != null, "Brom's shards in the list");
		Assert.True(tile.UserCardData.isFakeData);
		tile.gameObject.SendMessage("OnClick");
		WaitState("StateHeroUnacquire");
		Assert.Equal("30/30", Label("info_box(Clone)/lable_stone_n"));

		Click("info_box(Clone)/button_heicheng");
		WaitState("StateGetCard");
		Assert.NotNull(Me.FindCard(Brom));
		Assert.Equal(0, Me.CardScrapCount(Brom));
		Settle();
	}

	[Fact]
	public void RebirthTakesGemsAndGivesBackThePotions()
	{
		Set(Aldric, c => { c.level = 5; c.exp = 0; c.color = 1; });
		OnServer(p => p.U.gem = System.Math.Max(p.U.gem, 20));     // the price, whatever the tests before left
		Sync();
		int exp = Enumerable.Range(1, 4).Sum(lv => GameConfig.GetCardLevelEXP(lv));
		long gems = Me.U.gem;
		int potions = Me.ItemCount(200010);
		OpenHero(Aldric);
		OpenTab("Toggle_5", "StateHeroReborn");
		Until(() => Label("reborn_box(Clone)/label_diamonnum") == "20", "the price shown");
		// the potions it gives back in the grid, not the blank template
		Assert.Null(Find("reborn_box(Clone)/pgo_item"));
		Assert.NotEmpty(Find("reborn_box(Clone)/pgo_item_scroll_view/pgo_item_grid").transform.Cast<Transform>());

		Click("reborn_box(Clone)/btn_reborn");
		Until(() => ClientHero(Aldric).level == 1, "the hero reborn");
		Assert.Equal(gems - 20, Me.U.gem);
		Assert.Equal(potions + exp / 200, Me.ItemCount(200010));
		WaitFor("ui_rewardshow(Clone)");
		while (Find("ui_rewardshow(Clone)") != null)
			Click("ui_rewardshow(Clone)/btn_ok");

		// nothing to give back: no request, a tip
		Click("reborn_box(Clone)/btn_reborn");
		WaitFor(Tip);
		Assert.Equal(gems - 20, Me.U.gem);
		CloseBoxes();
	}

	[Fact]
	public void StarTransferSwapsTheStarsOfTwoHeroesOfOneGrowth()
	{
		const int Morgath = 2003;
		Set(Morgath, c => c.upgrade = 1);
		Set(Seraphine, c => c.upgrade = 4);
		OnServer(p => p.AddItem(GameInfoDatabase.StarTransferCardID, 3 - p.ItemCount(GameInfoDatabase.StarTransferCardID)));
		Sync();
		OpenHero(Seraphine);
		Click(Hero + "/btn_transfer");
		WaitState("StateHeroTransfer");

		// only Morgath shares Seraphine's growth (SSR) with 2 stars less at least
		Click("ui_hero_transfer(Clone)/pgo_targethero");
		Assert.Equal(new[] { "hero_" + Morgath }, WaitFor("ui_hero_transfer(Clone)/grid_select").GetComponentsInChildren<Transform>()
			.Where(t => t.name.StartsWith("hero_")).Select(t => t.name).ToArray());
		Click("hero_" + Morgath);
		Settle();
		Click("ui_hero_transfer(Clone)/btn_transfer");
		Until(() => ClientHero(Morgath).upgrade == 4, "Morgath with 4 stars");
		WaitFor("ui_transfershow(Clone)", 10f);
		Click("ui_transfershow(Clone)/btn_confrim");
		Assert.Equal(1, ServerHero(Seraphine).upgrade);
		Assert.Equal(0, Me.ItemCount(GameInfoDatabase.StarTransferCardID));
		Settle();
	}

	[Fact]
	public void TeamTakesASupportAndItsLevelIsBoughtWithGold()
	{
		const int Nyx = 1004;
		EnsureMainMenu();
		OnServer(p =>
		{
			if (p.FindCard(Nyx) == null)
				p.AddCard(Nyx);
			p.U.storyline.RemoveAll(l => l.position > 10);
			p.U.level = 6;
			p.U.formation_level = 1;
			p.U.money = 20000;
		});
		Sync();
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_party");
		WaitState("StateTeam");

		Click("ui_scene_team(Clone)/btn_change");
		WaitState("StateTeamSlave");
		WaitFor("Grid_Hero").GetComponentsInChildren<HeroItem4Team>().First(h => h.userCardData.card_id == Nyx).gameObject.SendMessage("OnClick");
		WaitFor("slaveframeGO/card_" + Nyx);
		Click("ui_scene_teamSlave(Clone)/btn_close");
		Click("ui_scene_team(Clone)/button_teamupgrade");
		Click("ui_battle_line_upgrade(Clone)/btn_upgradeconfirm");
		Until(() => GameRuntimeData.userinfo.formation_level == 2, "team level 2");
		Assert.Equal(10000, Me.U.money);
		Click("ui_battle_line_upgrade(Clone)/btn_upgradecancel");

		Settle();
		Click("ui_scene_team(Clone)/btn_back");
		WaitState("StateMainStage");
		Lineup support = Me.U.storyline.Single(l => l.position > 10);
		Assert.Equal(Me.FindCard(Nyx).id, support.id);
		OnServer(p => p.U.level = 1);
		Sync();
	}

	// The heroes of the line-up stand each in a cell of their own (a new player's lead in the
	// middle, the others beside it), so the team screen shows and saves back every one.
	[Fact]
	public void TheTeamScreenSavesBackEveryHeroOfTheLineup()
	{
		EnsureMainMenu();
		Lineup[] main = Me.U.storyline.Where(l => l.position <= 9).ToArray();
		Assert.Equal(main.Length, main.Select(l => l.site).Distinct().Count());
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_party");
		WaitState("StateTeam");
		Click("ui_scene_team(Clone)/btn_back");
		WaitState("StateMainStage");
		Settle();
		Assert.Equal(main.Select(l => l.id).OrderBy(id => id), Me.U.storyline.Where(l => l.position <= 9).Select(l => l.id).OrderBy(id => id));
	}

	[Fact]
	public void CollectionShowsEveryHeroAndPagesThroughThem()
	{
		EnsureMainMenu();
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_collection");
		WaitState("StateConstellationField");
		ConstellationHeroItem[] cells = WaitFor("Table_Hero").GetComponentsInChildren<ConstellationHeroItem>();
		Assert.Equal(Tables.Base.card.Count, cells.Length);

		cells[0].gameObject.SendMessage("OnClick");
		WaitState("StateConstellationPage");
		string first = cells[0].Card.name();
		Assert.Equal(first, Label("ui_scene_constellation_page(Clone)/LabelHeroName"));
		Assert.Equal(cells[0].Card.desc(), Label("ui_scene_constellation_page(Clone)/Labeldesc"));
		string race = Label("ui_scene_constellation_page(Clone)/Race");
		Click("ui_scene_constellation_page(Clone)/ButtonNext");
		Until(() => Label("ui_scene_constellation_page(Clone)/LabelHeroName") != first, "the next hero");
		Assert.Equal(cells[1].Card.name(), Label("ui_scene_constellation_page(Clone)/LabelHeroName"));
		// the next hero of another race shows his own
		Assert.NotEqual(race, Label("ui_scene_constellation_page(Clone)/Race"));
		// a second tap while the page still shows that hero (a second) is not taken: the next one
		// after it shows the hero after the shown one
		Click("ui_scene_constellation_page(Clone)/ButtonNext");
		Wait(1.5f);
		Click("ui_scene_constellation_page(Clone)/ButtonNext");
		Until(() => Label("ui_scene_constellation_page(Clone)/LabelHeroName") != cells[1].Card.name(), "the hero after");
		Assert.Equal(cells[2].Card.name(), Label("ui_scene_constellation_page(Clone)/LabelHeroName"));
		// the arena's free heroes: none of the player's own
		Click("ui_scene_constellation_page(Clone)/ButtonBack");
		WaitState("StateConstellationField");
		Click("ui_scene_constellation_collection(Clone)/button_free");
		Assert.Empty(WaitFor("Table_Hero").GetComponentsInChildren<ConstellationHeroItem>());
		// each race's filter is titled with that race and counts the heroes of that race the player has
		Assert.Contains(Me.D.userCard.Values, c => c.Card.race == 1);
		foreach (var (button, title, kind) in new[] { ("kindom", "Human", 1), ("forest", "Elf", 2), ("wild", "Orc", 3), ("hell", "Undead", 4) })
		{
			Click("ui_scene_constellation_collection(Clone)/button_" + button);
			Until(() => Label("ui_scene_constellation_collection(Clone)/label_title") == title, "the " + button + " filter's title");
			Assert.Equal("Collected: " + Me.D.userCard.Values.Count(c => c.Card.race == kind), Label("ui_scene_constellation_collection(Clone)/label_complement"));
		}
		// the equipment album: the weapon filter shows the weapons' rows only, site 5's is titled Ring; all of it, a finger's drags on its cells reach the last rows
		const string Album = "ui_scene_constellation_collection(Clone)/pgo_scrollviewequip/wrap_list_item";
		var listed = Tables.Equip.equip.Where(e => e.quality != 1).ToList();
		// it counts each equipment ever gained (Collected:); its tip shows the equipment's panel, not the goods' parts
		OnServer(p => p.AddEquip(listed[0].id));
		Sync();
		Click("ui_scene_constellation_collection(Clone)/btn_change_to_equip");
		Assert.Equal("Collected: " + Me.D.userEquip.Values.Select(e => e.equip_id).Union(Me.D.userEquipPokedex.Keys).Count(), Label("ui_scene_constellation_collection(Clone)/label_complement"));
		Assert.Null(Find("ui_scene_constellation_collection(Clone)/pgo_ui_panel_tip/label_goods_name"));
		Click("ui_scene_constellation_collection(Clone)/button_equip1");
		Transform[] Rows() => Find(Album).transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).OrderBy(t => t.localPosition.y).ToArray();
		Assert.Equal((listed.Count(e => e.site == 1) + 2) / 3, Rows().Length);
		Click("ui_scene_constellation_collection(Clone)/button_equip5");
		Until(() => Label("ui_scene_constellation_collection(Clone)/label_title") == "Ring", "site 5's title");
		Click("ui_scene_constellation_collection(Clone)/button_equip_all");
		for (int i = 0; i < 3; i++)
			Assert.True(new Commands(System.Console.Out) { FramesPerSecond = 0 }.Drag(Album + "/" + Rows()[0].name + "/item_2", Album + "/" + Rows()[4].name + "/item_2"));
		var seen = Rows().SelectMany(r => r.Cast<Transform>()).Select(cell => { Click(cell.gameObject); return Label("ui_scene_constellation_collection(Clone)/pgo_ui_panel_tip/pgo_equipment_tip/label_equip_name"); }).ToList();
		Assert.All(listed.Where(e => e.quality == listed.Min(x => x.quality)), e => Assert.Contains(e.name, seen));
	}
}
