/*
 * Builds a popup that shows an enemy hero's equipment in six slots, and shows a detail tip while a
 * filled slot is pressed. Create hands the equipment list to CreateChild, and OnEnter reads it
 * back from the inherited data field before initUI loads the prefab under the top panel. The
 * static mcardinfo must be set before entering, because initUI reads its card id and level. The
 * fields slot and icons are overwritten for each slot, so initequipitem only works when it is
 * called from inside that loop. OnLeave destroys the shared tip.
 */
using System;
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class tips_enemy_equip : TempState
{
	/// <summary>
	/// Holds the last instance made by Create; each new Create replaces it.
	/// </summary>
	public static tips_enemy_equip share;

	public static CardBaseInfo mcardinfo;

	private GameObject slot;

	private Icons icons;

	private CommonTip mEquipTip;

	/// <summary>
	/// Replaced in OnEnter; IsSuitActive and the tip both read this same list.
	/// </summary>
	private List<UserEquipData> mlist = new List<UserEquipData>();

	public static tips_enemy_equip Create(GameObject parentObj, SceneState parentState, List<UserEquipData> equiplist)
	{
		share = CreateChild<tips_enemy_equip>(parentObj, parentState, equiplist);
		return share;
	}

	public override void OnEnter()
	{
		mlist = data as List<UserEquipData>;
		initUI(mlist);
	}

	public override void OnUpdate()
	{
	}

	private void initUI(List<UserEquipData> equips)
	{
		GameObject prefab = ResManager.LoadNGUIRes("playerequip_tips");
		mUIRoot = NGUITools.AddChild(StateManager.share.ngui_top_panel, prefab);
		// Sites run from 1 to 6, so slot i maps to the child pgo_slot_(i+1). Each equipment whose
		// data site equals that number fills the slot, and if two share a site the later one in
		// the list is drawn last. A slot with no match shows the empty-slot icon for its site.
		for (int i = 0; i < 6; i++)
		{
			int site = i + 1;
			slot = GenericHelper.FindChildByName(mUIRoot, "pgo_slot_" + site, false);
			GameObject iconObject = GenericHelper.FindChildByName(slot.gameObject, "gadget_icon", true);
			icons = Icons.Get(iconObject);
			bool slotFilled = false;
			foreach (UserEquipData equip in equips)
			{
				Equip equipInfo = GameInfoDatabase.FindEquip(equip.equip_id);
				if (equipInfo.site == site)
				{
					slotFilled = true;
					initequipitem(equip);
				}
			}
			if (!slotFilled)
			{
				icons.Init(RewardInfo.GetEquipSlot(site));
			}
		}
		// A missing card leaves the name label with its prefab text, while the hero icon and level
		// still come from mcardinfo.
		Card card = GameInfoDatabase.FindCard(mcardinfo.card_id);
		GameObject heroItem = GenericHelper.FindChildByName(mUIRoot, "pgo_hero_item", false);
		Icons.Get(heroItem).Init(new RewardInfo(mcardinfo));
		UILabel levelLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_level_info", false);
		levelLabel.text = mcardinfo.level.ToString();
		UILabel nameLabel = GenericHelper.FindChildWidgetByName<UILabel>(mUIRoot, "label_hero_name", false);
		if (card != null)
		{
			nameLabel.text = card.name();
		}
		GameObject btn = GenericHelper.FindChildByName(mUIRoot, "btn_confirm", false);
		GenericHelper.NGUIOnClickSound(btn, CloseUI);
	}

	/// <summary>
	/// Returns false when there is no suit (suit &lt;= 0) or the suit is unknown. Otherwise it
	/// counts how many of the suit's first five slot entries are satisfied, treating the entry at
	/// this equipment's own site as worn, and returns true once the count meets any tier whose
	/// equip_N is set. Example: with equip_2 &gt; 0, this piece plus one other worn piece gives
	/// wornCount 2, so the result is true; a lone piece gives 1 and false.
	/// </summary>
	private bool IsSuitActive(Equip mEquip, List<UserEquipData> equipList)
	{
		int suit;
		if ((suit = mEquip.suit) <= 0)
		{
			return false;
		}
		SuitInfo suitInfo = GameInfoDatabase.FindSuit(suit);
		if (suitInfo == null)
		{
			return false;
		}
		int count = suitInfo.Slots.Count;
		int wornCount = 0;
		for (int i = 0; i < 5; i++)
		{
			if (i < count)
			{
				Equip equip = suitInfo.Slots[i];
				if (equip.site == mEquip.site || suitInfo.IsActive(equipList, i))
				{
					wornCount++;
				}
			}
		}
		if (suitInfo.EquipSuit.equip_2 > 0 && wornCount >= 2)
		{
			return true;
		}
		if (suitInfo.EquipSuit.equip_3 > 0 && wornCount >= 3)
		{
			return true;
		}
		if (suitInfo.EquipSuit.equip_4 > 0 && wornCount >= 4)
		{
			return true;
		}
		if (suitInfo.EquipSuit.equip_5 > 0 && wornCount >= 5)
		{
			return true;
		}
		return false;
	}

	private void initequipitem(UserEquipData equip)
	{
		if (slot == null)
		{
			return;
		}
		if (equip == null)
		{
			return;
		}
		// Both effects are cleared first so that the suit state alone decides; only the yellow one
		// is turned back on.
		GameObject yellowFx = GenericHelper.FindChildByName(slot.gameObject, "fx_icon_shua_yellow", true);
		if (yellowFx != null)
		{
			yellowFx.SetActive(false);
		}
		GameObject orangeFx = GenericHelper.FindChildByName(slot.gameObject, "fx_icon_wash_orange", true);
		if (orangeFx != null)
		{
			orangeFx.SetActive(false);
		}
		if (IsSuitActive(equip.Equip, mlist) && yellowFx != null)
		{
			yellowFx.SetActive(true);
		}
		// Storing the data on the slot lets OnPress recover it from the pressed object alone.
		EnemyEquip.Get(slot).UserEquipData = equip;
		UIEventListener.Get(slot).onPress = OnPress;
		icons.Init(new RewardInfo(equip));
		icons.ShowLevel();
	}

	private void CloseUI(GameObject go)
	{
		DestroyMe();
	}

	private void OnPress(GameObject go, bool isPressed)
	{
		if (isPressed)
		{
			EnemyEquip enemyEquip = EnemyEquip.Get(go);
			ShowEquipTip(enemyEquip.UserEquipData);
		}
		else
		{
			HideEquipTip();
		}
	}

	public void ShowEquipTip(UserEquipData userEquipData)
	{
		if (userEquipData == null)
		{
			return;
		}
		// One tip is made lazily and reused; each press shows it and refills it.
		if (mEquipTip == null)
		{
			mEquipTip = CommonTip.Create();
		}
		mEquipTip.gameObject.SetActive(true);
		mEquipTip.UpdateUI(userEquipData, mlist);
	}

	public void HideEquipTip()
	{
		if (mEquipTip != null)
		{
			mEquipTip.gameObject.SetActive(false);
		}
	}

	public override void OnLeave()
	{
		base.OnLeave();
		// Destroying and clearing the tip means a later ShowEquipTip would build a fresh one.
		if (mEquipTip != null)
		{
			UnityEngine.Object.Destroy(mEquipTip.gameObject);
			mEquipTip = null;
		}
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		CloseUI(null);
	}
}
