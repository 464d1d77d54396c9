// Tests of the equipment: wearing and equipment sets, strengthening, stars, gems, refining,
// combining, the treasures (goods) and the backpack, reached from the main city as the player goes
// there.
using System.Linq;
using Card2pb;
using UnityEngine;
using Xunit;
using static GameHarness;

/// <summary>
/// Each test calls Ready to raise the player's level, gold, gems and stones, changes server state
/// inside OnServer and calls Sync before the UI reads it, then drives the UI by clicking object
/// paths and polls with Until until the records seen through Me or the shown labels match. Give
/// leaves a single piece per equipment id, so the returned record can be polled directly. Expected
/// costs are read from the game tables rather than written as numbers. Tests that lower the level,
/// take gems or lock a feature put that state back at the end, so later tests start from usable
/// state.
/// </summary>
public class EquipTests
{
	/// <summary>
	/// Root path of the equipment scene; the other equipment paths are built by appending child
	/// names to it.
	/// </summary>
	const string Equip = "ui_scene_equip(Clone)";
	/// <summary>
	/// The right-hand, confirming button of the two-button box that many actions raise.
	/// </summary>
	const string Confirm = "ui_widget_warning_box2(Clone)/btn_right";
	const string Tip = "ui_widget_warning_box(Clone)";
	/// <summary>
	/// Card and item ids passed to the server helpers and tables; Seraphine is the lead hero whose
	/// slots are checked.
	/// </summary>
	const int Seraphine = 6003, IronSword = 400101, BronzeSword = 400401, MithrilSword = 400301, MithrilHelm = 400302, Stone = 200040, Chalice = 700001, RoastLeg = 103001, Chest = 200050, Key = 200051, WishStone = 110017;

	// Levels, gold and the stones the equipment screens need (they unlock from level 10 to 18).
	static void Ready()
	{
		// Starts from the main menu, so every test that calls Ready opens its screens from the
		// main city.
		EnsureMainMenu();
		OnServer(p =>
		{
			// Max only raises the values, so anything an earlier test left higher stays as it is.
			p.U.level = System.Math.Max(p.U.level, 30);
			p.U.money = System.Math.Max(p.U.money, 200000);
			p.U.gem = System.Math.Max(p.U.gem, 2000);
			// Each stone kind below 50 gets 50 more, e.g. 12 held becomes 62, so strengthening and
			// star tests do not run short.
			foreach (int stone in new[] { Stone, 400001, 400002, 400003 })
				if (p.ItemCount(stone) < 50)
					p.AddItem(stone, 50);
		});
		// Sync after OnServer so the client holds the new values before the first click.
		Sync();
	}

	// A new piece of equipment in the bag (the server's own reward path), the only one of its kind.
	static UserEquipData Give(int equipId)
	{
		// Written inside the server callback and returned after Sync; tests then poll this
		// record's strengthen, star and jewel fields.
		UserEquipData e = null;
		OnServer(p =>
		{
			// ToList copies the matches first because RemoveEquip changes the dictionary being
			// walked; removing all older copies leaves the new piece as the only one with this id.
			foreach (UserEquipData old in p.D.userEquip.Values.Where(x => x.equip_id == equipId).ToList())
				p.RemoveEquip(old);
			e = p.AddEquip(equipId);
		});
		Sync();
		return e;
	}

	/// <summary>
	/// Looked up on every read, so the Until lambdas see the lead's current slots.
	/// </summary>
	static UserCardData Lead
	{
		get { return Me.FindCard(Seraphine); }
	}

	// Main city → character menu → equipment, with the lead hero chosen, on the equip tab.
	static void OpenEquip()
	{
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_equip");
		WaitState("StateEquipMain");
		HeroItem4Equip tile = null;
		// The tile is captured inside the poll, which retries until the scroll view has built a
		// tile for the lead.
		Until(() => (tile = WaitFor(Equip + "/Scroll View").GetComponentsInChildren<HeroItem4Equip>().FirstOrDefault(t => t.UserCardData.card_id == Seraphine)) != null, "the lead's tile");
		Click(tile.gameObject);
		// Slot clicks act on the current hero, so this waits until the tile click has made the
		// lead current.
		Until(() => GameRuntimeData.currentUserCardData != null && GameRuntimeData.currentUserCardData.card_id == Seraphine, "the lead chosen");
	}

	// Slot n (1: the weapon) of the chosen hero: the equipment list, its best piece, the swap button.
	static void WearWeapon(int slot = 1)
	{
		// A slot click can open the equipment list at once or the slot's panel first; the swap
		// button below covers the second case.
		Click(Equip + "/widget_equipslot_" + slot);
		if (!InState("StateEquipList4Equip"))
			Click("ui_panel_equip_main(Clone)/btn_swap");
		WaitState("StateEquipList4Equip");
		// The list's swap button wears the piece it has chosen, which each test expects to be the
		// newly given one.
		Click("equip_list(Clone)/btn_swap");
		Until(() => !InState("StateEquipList4Equip"), "the list closed");
	}

	[Fact]
	public void WearingAWeaponPutsTheBestOneOnTheHero()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		// Before anything is worn, the gem section and the set popup are both absent.
		Assert.Null(Find("ui_panel_equip_main(Clone)/pgo_part3"));
		Assert.Null(Find(Equip + "/pgo_set_info"));
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the server's record of the worn weapon");
		// the gem section shows with the weapon; the sets popup, which nothing opens, does not
		Until(() => Label("ui_panel_equip_main(Clone)/pgo_part3/label_gem_title") == "Gem effects", "the gem section");
		Assert.Null(Find("ui_panel_equip_main(Clone)/pgo_solution"));
		// Wearing links both ways: the piece records its wearer's card id as well as the card
		// recording the piece.
		Assert.Equal(Lead.id, Me.D.userEquip[mithril.id].u_card_id);
		Until(() => Label(Equip + "/label_equipname") == "Mithril Sword", "the worn weapon's name");
		// a second piece of its set: the set popup names the 2-piece bonus (set 3's skill group 60) and the hero has it
		UserEquipData helm = Give(MithrilHelm);
		// Slot 2 takes the helm through the same list flow as the weapon.
		WearWeapon(2);
		Until(() => Lead.equip_2 == helm.id, "the helm worn");
		Click(Equip + "/btn_set");
		string bonus = null;
		// The label text is kept in bonus so the 4-piece line can be checked on the same text.
		Until(() => (bonus = Label(Equip + "/pgo_set_info/label_set_effect")) != null && bonus.Contains("2 pieces: Attack +15%"), "the set's 2-piece bonus");
		Assert.Contains("4 pieces: Life +30%", bonus);
		// The 2-piece bonus reaches the lead's equipment attributes as an attack rate of 0.15,
		// compared to 3 decimals.
		Assert.Equal(0.15f, Lead.CardEquips.EquipAttributes.physical_atk_rate, 3);
		Click(Equip + "/pgo_set_info/btn_close");
		// the helm goes again: the set's bonus would let the lost-battle test's lone hero win
		OnServer(p => p.RemoveEquip(p.D.userEquip[helm.id]));
		Sync();
	}

	[Fact]
	public void ASavedEquipmentSetIsPutOnAgain()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		// Removes any set saved for the lead, so the first load shows the no-set tip.
		OnServer(p => p.EquipSets.Remove(p.FindCard(Seraphine).id));
		OpenEquip();
		Click("ui_panel_equip_main(Clone)/button_load_solution");
		Until(() => Label("ui_floatTextBox(Clone)/label_text") == "No equipment set is saved.", "the no-set tip");
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		// Saving records the worn pieces under the lead's card id, which the next poll checks.
		Click("ui_panel_equip_main(Clone)/button_save_solution");
		Until(() => Me.EquipSets.ContainsKey(Lead.id), "the set saved");
		// Taking the weapon off empties slot 1, so the load has something to restore.
		Click("ui_panel_equip_main(Clone)/btn_unequip");
		Until(() => Lead.equip_1 == 0, "the weapon taken off");
		Click("ui_panel_equip_main(Clone)/button_load_solution");
		Until(() => Lead.equip_1 == mithril.id, "the set put on again");
		Until(() => Label(Equip + "/label_equipname") == "Mithril Sword", "the weapon shown again");
	}

	[Fact]
	public void StrengtheningPaysTheTableAndRaisesTheStat()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		long money = Me.U.money;
		// The cost of a first strengthen is read from the quality 7 row, the row this test uses
		// for the mithril sword.
		EquipStrengthen cost = Tables.Equip.equipStrengthen.Find(x => x.quality == 7 && x.times == 1);
		// Stones and attack are read before the click so the exact changes can be checked.
		int stones = Me.ItemCount(cost.item_id), attack = mithril.physical_atk;
		Click(Equip + "/btn_upgrade");
		WaitState("StateEquipUpgradeNew");
		Click("ui_panel_equip_upgrade(Clone)/btn_up_one");
		Until(() => mithril.strengthen == 1, "the weapon strengthened");
		// Exactly one step's gold and stones must be taken, no more.
		Assert.Equal(money - cost.gold, Me.U.money);
		Assert.Equal(stones - cost.item_num, Me.ItemCount(cost.item_id));
		Assert.True(mithril.physical_atk > attack);
		// The label shows the new level over a cap of 40.
		Until(() => Label(Equip + "/label_equiplevel") == "1/40", "the level shown");
	}

	// Without the stones, "Not enough materials" > Buy opens their bulk-buy box (a purple piece takes
	// orange ones, 400003); too few gems buy nothing, enough buy the stones at the buy table's price.
	[Fact]
	public void StrengtheningWithoutStonesBuysThemInTheBox()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		EquipStrengthen cost = Tables.Equip.equipStrengthen.Find(x => x.quality == 7 && x.times == 1);
		// The buy table's price for one stone, which the box's 10 button is shown to charge.
		BuyItem price = GameInfoDatabase.FindBuyItem(cost.item_id, 1);
		// Every stone is used up and gems are set one below the price, so the first buy must fail:
		// with a price of 20, 19 gems are left.
		OnServer(p => { p.UseItems(cost.item_id, p.ItemCount(cost.item_id)); p.U.gem = price.cost_num - 1; });
		Sync();
		Click(Equip + "/btn_upgrade");
		WaitState("StateEquipUpgradeNew");
		Click("ui_panel_equip_upgrade(Clone)/btn_up_one");
		Until(() => Label("ui_widget_warning_box2(Clone)/label_content") == "Not enough materials", "the lack box");
		Click(Confirm);
		const string Box = "ui_panel_buy_box_10(Clone)";
		Until(() => Label(Box + "/label_item_name") == "Orange Strengthen Stone", "the stone's buy box");
		Assert.Equal(price.cost_num.ToString(), Label(Box + "/label_price_10"));
		Click(Box + "/btn_10");
		Until(() => Label("ui_widget_warning_box2(Clone)/label_content") == "Not enough gems. Top up first.", "the gem box");
		// Declining the top-up box leaves stones and gems unchanged, as checked next.
		Click("ui_widget_warning_box2(Clone)/btn_left");
		Assert.Equal(0, Me.ItemCount(cost.item_id));
		Assert.Equal(price.cost_num - 1, Me.U.gem);
		// With 2000 gems the same button now buys one stone and takes exactly the price.
		OnServer(p => p.U.gem = 2000);
		Sync();
		Click(Box + "/btn_10");
		Until(() => Me.ItemCount(cost.item_id) == 1, "a stone bought");
		Assert.Equal(2000 - price.cost_num, Me.U.gem);
		Until(() => Find(Box) == null, "the box closed");
		// The material tip shows the stones held over those one step needs, e.g. 1/3 when the step
		// needs three.
		Until(() => Label("ui_panel_equip_upgrade(Clone)/gadget_material/label_tip") == "1/" + cost.item_num, "the stones owned shown");
		// Buying the stones must not strengthen the weapon by itself.
		Assert.Equal(0, mithril.strengthen);
	}

	// One-key strengthen (unlocked) with no stones, the gems buying them: the raised weapon's slot
	// flashes, and the result panel shows the attack before and after.
	[Fact]
	public void OneKeyStrengthenWithGemsShowsTheRaisedSlotAndTheGain()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		OnServer(p =>
		{
			// Sets the one-key flag and uses up all three stone kinds, so the one-key run has to
			// buy them with gems.
			p.U.equip_strengthen_once = 1;
			foreach (int stone in new[] { 400001, 400002, 400003 }) p.UseItems(stone, p.ItemCount(stone));
		});
		Sync();
		Click(Equip + "/btn_upgrade");
		WaitState("StateEquipUpgradeNew");
		// Attack before the run; the result panel's data label must show it and up_data the raised
		// value.
		int attack = GameRuntimeData.currentUserCardData.physical_atk;
		Click("ui_panel_equip_upgrade(Clone)/btn_one_key_up");
		// The buy button of the goto box agrees to pay for the missing stones with gems.
		Click("equipupgrade_goto(Clone)/warning_box_1/Btn_buy");
		Until(() => Find(Equip + "/widget_equipslot_1/fx_levelup") != null, "the raised weapon's slot flashing");
		const string Info = "ui_panel_equip_upgrade(Clone)/equip_upgrade_info/Label_up0/";
		Until(() => Label(Info + "data") != null, "the result panel");
		Assert.True(mithril.strengthen > 0);
		Assert.Equal(attack.ToString(), Label(Info + "data"));
		Assert.Equal(GameRuntimeData.currentUserCardData.physical_atk.ToString(), Label(Info + "up_data"));
		Click("ui_panel_equip_upgrade(Clone)/equip_upgrade_info/Btn_Confirm");
	}

	[Fact]
	public void StarUpOfAPurpleWeaponTakesItsStones()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		// No wish stones at the start, so the panel shows 0/1 and the buy box can be reached.
		OnServer(p => p.UseItems(WishStone, p.ItemCount(WishStone)));
		Sync();
		int stones = Me.ItemCount(Stone);
		Click(Equip + "/btn_star_up");
		WaitState("StateEquipStarup");
		const string Other = "ui_panel_equip_star_up(Clone)/pgo_equip_other/";
		Until(() => Label(Other + "label_mat3") == "0/1", "the wish stones owned and needed");
		// the wish stone's bulk-buy box names it and sells one at the buy table's price
		long gem = Me.U.gem;
		Click(Other + "btn_wish_stone");
		Until(() => Label("ui_panel_buy_box_10(Clone)/label_item_name") == "Wish Stone", "the wish stone's box");
		Click("ui_panel_buy_box_10(Clone)/btn_10");
		Until(() => Me.ItemCount(WishStone) == 1, "a wish stone bought");
		// Expected gems drop by one wish stone's buy price; the same value is then checked in the
		// label and after the star-up.
		gem -= GameInfoDatabase.FindBuyItem(WishStone, 1).cost_num;
		Assert.Equal(gem, Me.U.gem);
		Until(() => Label(Other + "label_mat3") == "1/1", "the wish stone shown");
		Until(() => Label(Equip + "/StoneCountLab") == gem.ToString(), "the gems left shown");
		// chosen, it makes the star sure and is taken (no gems)
		Click(Other + "btn_select");
		// A chosen wish stone makes the rate 100%, shown inside a red colour tag.
		Assert.Equal("[FF0000]Success rate 100%", Label(Other + "label_perment"));
		Click(Other + "btn_confirm");
		Until(() => mithril.star == 1, "the first star (a sure one)");
		// The first star takes 5 of the Stone item and the wish stone, and no gems.
		Assert.Equal(stones - 5, Me.ItemCount(Stone));
		Assert.Equal(0, Me.ItemCount(WishStone));
		Assert.Equal(gem, Me.U.gem);
		// After the first star, neither the max label nor the help panel is shown.
		Assert.Null(Find("ui_panel_equip_star_up(Clone)/pgo_equip_attribute/label_max"));
		Assert.Null(Find("ui_panel_equip_star_up(Clone)/pgo_help"));
		const string Stat = "ui_starupShow(Clone)/MainObj/panel_item/attri_1/";
		GameObject ok = WaitFor("ui_starupShow(Clone)/btn_ok");
		// The result shows different before and after values for the first stat.
		Assert.NotEqual(Label(Stat + "attr_before"), Label(Stat + "attr_after"));
		Click(ok);
		// still chosen with none left: the lack box, and nothing is sent
		stones = Me.ItemCount(Stone);
		Until(() => Label(Other + "label_mat3") == "0/1", "no wish stone left");
		Click(Other + "btn_confirm");
		Until(() => Label("ui_widget_warning_box2(Clone)/label_content") == "Not enough wish stones. Get more?", "the wish stone lack box");
		Click("ui_widget_warning_box2(Clone)/btn_left");
		// A short wait gives any request time to arrive before the checks that nothing changed.
		Wait(1f);
		Assert.Equal(1, mithril.star);
		Assert.Equal(stones, Me.ItemCount(Stone));
	}

	[Fact]
	public void StarUpStaysLockedBelowItsLevel()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		// Level 5 is below the star-up unlock, so the click must give a tip box and not the
		// star-up state.
		OnServer(p => p.U.level = 5);
		Sync();
		Click(Equip + "/btn_star_up");
		WaitFor(Tip);
		Assert.False(InState("StateEquipStarup"));
		Click(Tip + "/btn_ok");
		// Puts the level back at once, the value Ready sets.
		OnServer(p => p.U.level = 30);
		Sync();
	}

	[Fact]
	public void AGemGoesInAndASocketIsDrilled()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		// Two 500011 jewels to socket and feed, and one 200003 item, counted below as the drill
		// material.
		OnServer(p => { p.AddJewel(500011, 2); p.AddItem(200003, 1); });
		Sync();
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		long money = Me.U.money;
		int drills = Me.ItemCount(200003);
		Click(Equip + "/btn_inlay");
		WaitState("StateEquipEnchase");
		// The inlay panel appears only after a socket is chosen.
		Assert.Null(Find("ui_panel_equip_enchase_new(Clone)/pgo_enchase"));
		Click("ui_panel_equip_enchase_new(Clone)/widget_gemslot_1");
		Click("ui_panel_equip_enchase_new(Clone)/pgo_enchase/btn_enchaceconfirm");
		Until(() => mithril.jewel_1 > 0, "a gem in the first socket");
		// Socketing costs jewel_inlay_cost in gold from the jewel config.
		Assert.Equal(money - Tables.Config.equipJewelConfig.jewel_inlay_cost, Me.U.money);
		// The asserts before and after drilling show that -1 marks an undrilled socket, 0 a
		// drilled empty one and a jewel id a filled one.
		Assert.Equal(-1, mithril.jewel_2);
		Click("ui_panel_equip_enchase_new(Clone)/widget_gemslot_2");
		Click("ui_panel_equip_enchase_new(Clone)/btn_enchase");
		Click("ui_panel_equip_enchase_new(Clone)/pgo_drill_panel/btn_drill");
		Until(() => mithril.jewel_2 == 0, "the second socket drilled");
		// Drilling the second socket takes purple_drill_2 of the drill items.
		Assert.Equal(drills - Tables.Config.equipJewelConfig.purple_drill_2, Me.ItemCount(200003));

		// the socketed gem fed with the other: the socket panel names its next level
		Click("ui_panel_equip_enchase_new(Clone)/widget_gemslot_1");
		Click("ui_panel_equip_enchase_new(Clone)/btn_upgrade");
		// Auto-choose fills the feed from the jewels held, here the second 500011.
		Click("ui_panel_equip_enchase_new(Clone)/pgo_upgrade_panel/btn_autochoose");
		Click("ui_panel_equip_enchase_new(Clone)/pgo_upgrade_panel/btn_upgrade_confirm");
		// Feeding raises the socketed jewel's id by one, from 500011 to 500012.
		Until(() => mithril.jewel_1 == 500012, "the gem a level up");
		Until(() => Label("ui_panel_equip_enchase_new(Clone)/label_gem_name") == GameInfoDatabase.FindJewel(500012).name(), "the new gem named");
		// only an emerald left (a gem for armour): the empty socket's tip says no gem fits the weapon
		OnServer(p => { p.D.userJewel.Clear(); p.AddJewel(500031, 1); });
		Sync();
		Click("ui_panel_equip_enchase_new(Clone)/widget_gemslot_2");
		Until(() => Label("ui_widget_warning_box(Clone)/label_content") == "You have no gem that fits this equipment.", "the no-gem tip");
		Click("ui_widget_warning_box(Clone)/btn_ok");
	}

	[Fact]
	public void ARefinedBonusIsKeptWhenSaved()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		// Two more refining stones; the count is read after Sync and before the first refine.
		OnServer(p => p.AddItem(GameInfoDatabase.washStoneID, 2));
		Sync();
		OpenEquip();
		WearWeapon();
		Until(() => Lead.equip_1 == mithril.id, "the weapon worn");
		int stones = Me.ItemCount(GameInfoDatabase.washStoneID);
		Click(Equip + "/btn_wash");
		WaitState("StateEquipWash");
		// the target list: a row a hero, none ticked, and no row template beside it
		GameObject lead = WaitFor("ui_panel_equip_wash_new(Clone)/grid_select/hero_" + Seraphine);
		Assert.Null(Find("ui_panel_equip_wash_new(Clone)/pgo_hero_item"));
		// No checkmark under any row means no target is ticked yet.
		Assert.DoesNotContain(lead.transform.parent.GetComponentsInChildren<Transform>(), t => t.name == "checkmark");
		Click("ui_panel_equip_wash_new(Clone)/btn_wash");
		Until(() => Me.ItemCount(GameInfoDatabase.washStoneID) == stones - 1, "a stone used");
		// The roll is read from the pending refine record before saving and must equal the piece's
		// special fields afterwards.
		string attr = Me.Washing(mithril).wash_attr;
		int value = Me.Washing(mithril).wash_val;
		Until(() => Label("ui_panel_equip_wash_new(Clone)/pgo_washattribute_1/label_effect_attribute").Contains("%"), "the roll shown");
		Click("ui_panel_equip_wash_new(Clone)/btn_washsave");
		Click(WaitFor(Confirm));
		Until(() => mithril.special_key == attr, "the bonus kept");
		Assert.Equal(value, mithril.special_val);
		// A kept bonus is tied to a card or to a race, so one of the two must be set.
		Assert.True(mithril.special_cid > 0 || mithril.special_race > 0);
		Until(() => Label("ui_panel_equip_wash_new(Clone)/pgo_washattribute_2/label_target_attribute").Contains("%"), "the kept bonus shown");

		// the lead ticked as the target: the automatic refining rolls until a roll is the lead's
		OnServer(p => p.AddItem(GameInfoDatabase.washStoneID, 300));
		Sync();
		Click(lead);
		Assert.NotNull(Find("ui_panel_equip_wash_new(Clone)/grid_select/hero_" + Seraphine + "/checkmark"));
		Click("ui_panel_equip_wash_new(Clone)/btn_oneselect");
		// The automatic run can take many rolls, so this poll waits up to 120 seconds for the tip
		// that the target's roll has come.
		Until(() => Label("ui_widget_warning_box(Clone)/label_content") == MLString.TextWash_GetAttrTip, "the target's roll", 120f);
		Assert.Equal(Seraphine, Me.Washing(mithril).wash_card_id);
		Click("ui_widget_warning_box(Clone)/btn_ok");
		Click("ui_panel_equip_wash_new(Clone)/btn_washsave");
		Click(WaitFor(Confirm));
		Until(() => mithril.special_cid == Seraphine, "the lead's bonus kept");
	}

	[Fact]
	public void ThreePiecesCombineIntoOneOfTheNextQualityForGold()
	{
		Ready();
		OnServer(p =>
		{
			// Marks the combine unlock stage as cleared with a score of 3, so the combine screen
			// opens.
			p.D.userStory[UnlockHelper.UnlockStageForEquipCombine] = new UserStory { story_id = UnlockHelper.UnlockStageForEquipCombine, score = 3 };
			// Removes every piece FreeEquips(1) returns, so only the three iron swords are there
			// to combine.
			foreach (UserEquipData e in p.FreeEquips(1))
				p.RemoveEquip(e);
			for (int i = 0; i < 3; i++)
				p.AddEquip(IronSword);
		});
		Sync();
		long money = Me.U.money;
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_equipcombine");
		WaitState("StateEquipCombine");
		// the shard tab's lock shows only while it is locked (stage 2404 not cleared)
		Assert.Equal(!UnlockHelper.EquipEquipScrapUnlock(), Find("ui_panel_equip_combine(Clone)/sprite_lock") != null);
		// Add-all fills the combine slots, and the third slot's item shows once all three are in.
		Click("ui_panel_equip_combine(Clone)/pgo_combine/but_addall");
		WaitFor("ui_panel_equip_combine(Clone)/pgo_combineslots/widget_equipitem_3");
		Click("ui_panel_equip_combine(Clone)/pgo_combine/but_upgradestar");
		Until(() => Me.FreeEquips(1).Count == 0, "the three used");
		// Exactly one unworn bronze sword must come out of the three.
		Assert.Single(Me.D.userEquip.Values, e => e.equip_id == BronzeSword && e.u_card_id == 0);
		// The gold taken is EquipData.CombinePrice(1).
		Assert.Equal(money - EquipData.CombinePrice(1), Me.U.money);
		Until(() => Label("ui_panel_equip_combine_ok(Clone)/label_info") == "Bronze Sword", "the new piece shown");
		Click("ui_panel_equip_combine_ok(Clone)/but_ok");
	}

	// The treasure screen from the character menu, with the lead chosen.
	static void OpenGoods()
	{
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_goods");
		WaitState("StateGoodsInfo");
	}

	[Fact]
	public void ATreasureIsWornAndFedWithOthers()
	{
		Ready();
		OnServer(p =>
		{
			// ToList copies the values first because the loop removes keys from the dictionary it
			// reads.
			foreach (UserEquipGoods g in p.D.userEquipGoods.Values.ToList())
				p.D.userEquipGoods.Remove(g.id);
			// The lead wears no treasure, so clicking the list's first item wears one.
			p.Card(p.FindCard(Seraphine).id).goods = 0;
			// Three chalices: one to wear and two to feed to it.
			p.Give(RewardType.EquipGoods, Chalice, 3);
		});
		Sync();
		OpenGoods();
		Assert.Null(Find("ui_scene_goods(Clone)/pgo_helpwindow"));
		Click("ui_panel_goods_info(Clone)/btn_equip");
		Click(WaitFor("goods_list(Clone)/goods_item(Clone)"));
		Until(() => Lead.goods > 0 && Find("goods_list(Clone)") == null, "a treasure worn");
		Assert.Equal("Dawn Chalice", Label("ui_panel_goods_info(Clone)/label_name"));
		UserEquipGoods worn = Me.Goods(Lead.goods);
		Click("ui_scene_goods(Clone)/btn_upgrade");
		WaitState("StateGoodsUpgrade");
		string power = Label("ui_panel_goods_upgrade(Clone)/label_fightpoint");
		// One-key add fills the feed with the other copies before btn_add feeds them.
		Click("ui_panel_goods_upgrade(Clone)/btn_onekey_add");
		Click("ui_panel_goods_upgrade(Clone)/btn_add");
		// two copies of level 1 (50 experience each, 5 add_exp x level 1 more) take it from level 1 to 3
		Until(() => worn.level == 3, "the treasure fed up to level 3");
		// Both fed copies are used up, leaving only the worn one.
		Assert.Single(Me.D.userEquipGoods);
		Until(() => Label("ui_panel_goods_upgrade(Clone)/label_level_info") == "3", "the level shown");
		// its own stats rose with the level, and so does its power
		Assert.True(int.Parse(Label("ui_panel_goods_upgrade(Clone)/label_fightpoint").Split(' ').Last()) > int.Parse(power.Split(' ').Last()));
	}

	[Fact]
	public void ABreakthroughTakesGoldAndASpareCopy()
	{
		Ready();
		OnServer(p =>
		{
			foreach (UserEquipGoods g in p.D.userEquipGoods.Values.ToList())
				p.D.userEquipGoods.Remove(g.id);
			p.Give(RewardType.EquipGoods, Chalice, 2);
			// The first copy is worn by setting both the treasure's card_id and the card's goods;
			// the other copy stays spare for the breakthrough.
			UserEquipGoods first = p.D.userEquipGoods.Values.First();
			first.card_id = p.FindCard(Seraphine).id;
			p.FindCard(Seraphine).goods = first.id;
		});
		Sync();
		long money = Me.U.money;
		// The breakthrough cost is the chalice's level 1 row.
		EquipGoodsConfig next = Tables.Equip.equipGoodsConfig.Find(x => x.equip_goods_id == Chalice && x.level == 1);
		OpenGoods();
		Click("ui_scene_goods(Clone)/btn_advanced");
		WaitState("StateGoodsAdvanced");
		// Before the breakthrough, neither the info panel nor the all label is shown.
		Assert.Null(Find("ui_panel_goods_advanced(Clone)/pgo_info"));
		Assert.Null(Find("ui_panel_goods_advanced(Clone)/label_all"));
		string power = Label("ui_panel_goods_advanced(Clone)/label_fightpoint");
		Click("ui_panel_goods_advanced(Clone)/btn_advanced");
		// Waits on the breach level of the worn treasure, found through the lead's goods id.
		Until(() => Me.Goods(Lead.goods).breach_level == 1, "the breakthrough");
		Assert.Equal(money - next.gold, Me.U.money);
		Assert.Single(Me.D.userEquipGoods);
		// the treasure keeps its own bonus and adds the breach row's: the power shown rises
		Until(() => Label("ui_panel_goods_advanced(Clone)/label_fightpoint") != power, "the power shown again");
		Assert.True(int.Parse(Label("ui_panel_goods_advanced(Clone)/label_fightpoint").Split(' ').Last()) > int.Parse(power.Split(' ').Last()));
	}

	// The backpack from the main city on a tab, with the cell of the thing chosen.
	static void OpenBackpack(string tab, System.Func<BackpackItem, bool> which)
	{
		Click("btn_backpack");
		WaitState("StateBackpack");
		Click("ui_scene_backpack(Clone)/" + tab);
		// The cell is found by the predicate and clicked, which chooses it.
		Click(Cell(which).gameObject);
	}

	static BackpackScrollItem Cell(System.Func<BackpackItem, bool> which)
	{
		BackpackScrollItem cell = null;
		// Cells with no item are skipped, so the predicate only sees filled cells; the cell is
		// captured inside the poll.
		Until(() => (cell = WaitFor("ui_scene_backpack(Clone)/pgo_bag_table").GetComponentsInChildren<BackpackScrollItem>().FirstOrDefault(c => c.mItem != null && which(c.mItem))) != null, "the thing's cell");
		return cell;
	}

	[Fact]
	public void BreakingDownEquipmentAndSellingAColourOfTreasuresGiveTheirGold()
	{
		Ready();
		UserEquipData mithril = Give(MithrilSword);
		// strengthened twice: the stones those levels took come back
		OnServer(p => p.D.userEquip[mithril.id].strengthen = 2);
		Sync();
		long money = Me.U.money;
		int shards = Me.EquipScrapCount(MithrilSword);
		// Rows for strengthen levels 1 and 2 of quality 7; the sum of their item_num is the number
		// of stones returned.
		var strengthen = Tables.Equip.equipStrengthen.Where(x => x.quality == 7 && x.times <= 2).ToList();
		int stones = Me.ItemCount(strengthen[0].item_id);
		OpenBackpack("btn_equip", i => i.userequip != null && i.userequip.id == mithril.id);
		Click("ui_scene_backpack(Clone)/btn_break");
		Click(WaitFor(Confirm));
		Until(() => !Me.D.userEquip.ContainsKey(mithril.id), "the weapon broken down");
		// Breaking down pays the weapon's table sell_price.
		Assert.Equal(money + Tables.Equip.equip.Find(x => x.id == MithrilSword).sell_price, Me.U.money);
		// Breaking down also adds shards of the same piece.
		Assert.True(Me.EquipScrapCount(MithrilSword) > shards);
		Assert.Equal(stones + strengthen.Sum(x => x.item_num), Me.ItemCount(strengthen[0].item_id));
		// every unworn, never-raised blue treasure sold at once (is_all), the raised one kept
		OnServer(p =>
		{
			foreach (UserEquipGoods g in p.D.userEquipGoods.Values.ToList())
				p.D.userEquipGoods.Remove(g.id);
			p.Give(RewardType.EquipGoods, Chalice, 3);
			// Raises one of the three to level 2, the one the sell-all must keep.
			p.D.userEquipGoods.Values.First().level = 2;
		});
		Sync();
		money = Me.U.money;
		Click("ui_scene_backpack(Clone)/btn_goods");
		Assert.Null(Find("ui_scene_backpack(Clone)/pgo_sellallgoods"));
		Click("ui_scene_backpack(Clone)/btn_allsell");
		Click("ui_scene_backpack(Clone)/pgo_sellallgoods/btn_blue");
		Click("ui_scene_backpack(Clone)/pgo_sellallgoods/btn_right");
		Click(WaitFor(Confirm));
		Until(() => Me.D.userEquipGoods.Count == 1, "the blue treasures sold");
		// Two blue chalices sold at 1500 each add 3000 gold.
		Assert.Equal(money + 2 * 1500, Me.U.money);
	}

	[Fact]
	public void TheBagGrowsForGemsAndNotWithoutThem()
	{
		Ready();
		int added = Me.U.equip_bag_add;
		long gem = Me.U.gem;
		Click("btn_backpack");
		WaitState("StateBackpack");
		Click("ui_scene_backpack(Clone)/btn_equip");
		Click("ui_scene_backpack(Clone)/pgo_bag/upgrade_equip");
		Click(WaitFor(Confirm));
		Until(() => Me.U.equip_bag_add == added + 1, "the bag grown");
		// The n-th extra bag row costs 50 × n gems: with 2 added before, the third costs 150.
		Assert.Equal(gem - 50 * (added + 1), Me.U.gem);
		// No gems, so the second attempt must raise the two-button box and grow nothing.
		OnServer(p => p.U.gem = 0);
		Sync();
		Click("ui_scene_backpack(Clone)/pgo_bag/upgrade_equip");
		WaitFor("ui_widget_warning_box2(Clone)");
		Click("ui_widget_warning_box2(Clone)/btn_left");
		Wait(1f);
		Assert.Equal(added + 1, Me.U.equip_bag_add);
		// Gems are put back for later tests.
		OnServer(p => p.U.gem = 2000);
		Sync();
	}

	// Food is eaten for stamina; chests open with their keys one after another, each with its
	// reward box and the list shown again with one fewer.
	[Fact]
	public void FoodIsEatenAndChestsOpenedFromTheBackpack()
	{
		Ready();
		// AP set to 0, so after eating, AP equals what the leg gives.
		OnServer(p => { p.AddItem(RoastLeg, 2); p.AP = 0; p.AddItem(Chest, 2); p.AddItem(Key, 2); });
		Sync();
		int legs = Me.ItemCount(RoastLeg);
		OpenBackpack("btn_props", i => i.item != null && i.item.id == RoastLeg);
		Click("ui_scene_backpack(Clone)/btn_detail");
		Until(() => Me.ItemCount(RoastLeg) == legs - 1, "a leg eaten");
		// The leg's object_id is the stamina it gives, so AP rises from 0 to that value.
		Assert.Equal(Tables.Base.item.Find(x => x.id == RoastLeg).object_id, Me.AP);
		// the legs left are sold for their price, and the backpack stays open
		int money = Me.U.money;
		// These steps run inside NoException, with 10 more frames run at the end.
		NoException(() =>
		{
			Click(Cell(i => i.item != null && i.item.id == RoastLeg).gameObject);
			Click("ui_scene_backpack(Clone)/btn_sell");
			Click("ui_widget_warning_box2(Clone)/btn_right");
			// Waits until the legs are gone, the sell box state has closed and the backpack state
			// remains.
			Until(() => Me.ItemCount(RoastLeg) == 0 && InState("StateBackpack") && !InState("StateBackpackSellBox"), "the legs sold");
			Frames(10);
		});
		Assert.Equal(money + (legs - 1) * Tables.Base.item.Find(x => x.id == RoastLeg).sell_price, Me.U.money);
		Assert.True(InState("StateBackpack"));
		// left starts one below the chests held and drops by one each pass: with 2 chests, the
		// list must show 1 and then 0.
		for (int left = Me.ItemCount(Chest) - 1, opened = 0; opened < 2; opened++, left--)
			NoException(() =>
			{
				Click(Cell(i => i.item != null && i.item.id == Chest).gameObject);
				Click("ui_scene_backpack(Clone)/btn_detail");
				Click("ui_scene_backpack(Clone)/button_openonce");
				// Adds the number on every chest cell and compares the total with left.
				Until(() => WaitFor("ui_scene_backpack(Clone)/pgo_bag_table").GetComponentsInChildren<BackpackScrollItem>().Where(c => c.mItem != null && c.mItem.item != null && c.mItem.item.id == Chest).Sum(c => c.mItem.number) == left, "the list with one chest fewer");
				Assert.NotNull(Find("ui_scene_backpack(Clone)/pgo_reward/grid/reward_item(Clone)"));
				Click("ui_scene_backpack(Clone)/pgo_reward/btn_close");
				Click("ui_scene_backpack(Clone)/pgo_selltreasure_box/button_closetreasureboxpanel");
			});
	}

	// Shards: the shard tab stays shut until stage 2404 is cleared; then a full set of shards makes
	// the piece.
	[Fact]
	public void ShardsMakeTheirPieceOnceTheStageIsCleared()
	{
		const string Combine = "ui_panel_equip_combine(Clone)/";
		Ready();
		OnServer(p =>
		{
			p.D.userStory[UnlockHelper.UnlockStageForEquipCombine] = new UserStory { story_id = UnlockHelper.UnlockStageForEquipCombine, score = 3 };
			// Removing the shard unlock record makes the shard tab start locked.
			p.D.userStory.Remove(UnlockHelper.UnlockEquipScrapCombine);
			// Tops the iron sword's shards up to exactly 10: with 4 held, 6 are added.
			p.AddEquipScrap(IronSword, 10 - p.EquipScrapCount(IronSword));
		});
		Sync();
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_equipcombine");
		WaitState("StateEquipCombine");
		Click(Combine + "btn_select_fragment");
		// While the tab is locked, no shard row is built.
		Assert.Null(Find("fragment_" + IronSword));

		OnServer(p => p.D.userStory[UnlockHelper.UnlockEquipScrapCombine] = new UserStory { story_id = UnlockHelper.UnlockEquipScrapCombine, score = 3 });
		Sync();
		Click(Combine + "btn_select_fragment");
		// Clicks the icon of the iron sword's shard row, inactive children included in the search.
		Click(WaitFor("fragment_" + IronSword).GetComponentsInChildren<Transform>(true).First(t => t.name == "gadget_icon").gameObject);
		int swords = Me.D.userEquip.Values.Count(e => e.equip_id == IronSword);
		Click(Combine + "pgo_combine_fragment/btn_fragmentcombine");
		Until(() => Me.EquipScrapCount(IronSword) == 0, "the shards used");
		Assert.Equal(swords + 1, Me.D.userEquip.Values.Count(e => e.equip_id == IronSword));
		// Waits up to 10 seconds for the result box.
		Click(WaitFor("ui_panel_equippart_combine_ok(Clone)/but_ok", 10f));
		Until(() => Find("ui_panel_equippart_combine_ok(Clone)") == null, "the result closed");
		Settle();
		// Locks the shard tab again for the tests that follow.
		OnServer(p => p.D.userStory.Remove(UnlockHelper.UnlockEquipScrapCombine));
		Sync();
	}

	// Hero shards: ten shards of an R hero trade, with one of the day's trades, for five shards of
	// a hero of the summons.
	[Fact]
	public void TenShardsOfAnRHeroTradeForFiveOfAnother()
	{
		const string Combine = "ui_panel_equip_combine(Clone)/";
		const int Brom = 1003;
		Ready();
		OnServer(p =>
		{
			p.D.userStory[UnlockHelper.UnlockStageForEquipCombine] = new UserStory { story_id = UnlockHelper.UnlockStageForEquipCombine, score = 3 };
			// Tops Brom's shards up to exactly 10 and sets 2 trades, of which the trade takes one.
			p.AddCardScrap(Brom, 10 - p.CardScrapCount(Brom));
			p.U.fpoint = 2;
		});
		Sync();
		// The sum over the summon pool lets the check work whichever hero gets the five; the -10
		// in the later assert counts Brom's shards within this sum.
		int shards = Tables.Data.draw_pool.Sum(id => Me.CardScrapCount(id));
		Click("btn_chara");
		Click("ui_widget_chara_menu(Clone)/btn_equipcombine");
		WaitState("StateEquipCombine");
		Click(Combine + "btn_select_cardscrapr");
		Assert.Null(Find(Combine + "pgo_combineslots"));
		// The row of Brom's stack is named by its scrap record id.
		long stack = GameRuntimeData.GameUserInfo.userCardScrap.Values.First(s => s.card_id == Brom).id;
		GameObject icon = WaitFor("cardscrap_" + stack).GetComponentsInChildren<Transform>(true).First(t => t.name == "gadget_icon").gameObject;
		// Ten clicks put all ten shards into the trade.
		for (int i = 0; i < 10; i++)
			Click(icon);
		Click(Combine + "pgo_combine_cardscrap/but_cardscrap_combine");
		Click("ui_widget_warning_box2(Clone)/btn_right");
		// Trades left fall from 2 to 1 for the one trade.
		Until(() => Me.U.fpoint == 1, "a trade used");
		Assert.Equal(shards - 10 + 5, Tables.Data.draw_pool.Sum(id => Me.CardScrapCount(id)));
		Click(WaitFor("ui_panel_equip_combine_ok(Clone)/but_ok", 10f));
		Until(() => Find("ui_panel_equip_combine_ok(Clone)") == null, "the result closed");
		Settle();
	}
}
