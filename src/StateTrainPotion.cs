/*
 * Lists the player's potion items and runs one-key levelling for the current card. CreateUI binds
 * to potions_box, wires the one-key button and clones one TrainHeroPotionsItem per stocked item of
 * type 3, pruning empty inventory entries as it goes. The button asks for confirmation, then
 * OneKeyUpgrade works out the experience left to the card's level cap and greedily plans how many
 * of each potion to spend. It sends one UseItem request, and the response refreshes these rows
 * and, through StateTrainHero.share, the hero list.
 */
using System.Collections.Generic;
using Card2pb;
using UnityEngine;

public class StateTrainPotion : SceneState
{
	/// <summary>
	/// One planned potion use: item id, stock, planned count and experience per item.
	/// </summary>
	private struct OneKeyUpgradeItem
	{
		public int item_id;

		public int total_num;

		public int use_num;

		public int exp;
	}

	/// <summary>
	/// Only Potion_Exp builds a list in CreatePotionList.
	/// </summary>
	public enum PotionType
	{
		Potion_Exp,
		Potion_Max
	}

	private UserCardData m_ucd;

	private List<TrainHeroPotionsItem> m_potionsList = new List<TrainHeroPotionsItem>();

	private UIScrollView m_scroll;

	public StateTrainPotion.PotionType m_potionType;

	public override void OnEnter()
	{
		this.CreateUI();
		this.UpdateUI();
	}

	public override void OnLeave()
	{
		this.ClearPotionsList();
		this.m_scroll = null;
	}

	public override void OnUpdate()
	{
	}

	private void CreateUI()
	{
		this.m_ucd = GameRuntimeData.currentUserCardData;
		this.mUIRoot = GenericHelper.FindChildByName(this.mUiParent, "potions_box", false);
		GameObject child = GenericHelper.FindChildByName(this.mUIRoot, "potions_scroll_view", false);
		if (child != null)
		{
			this.m_scroll = child.GetComponent<UIScrollView>();
		}
		child = GenericHelper.FindChildByName(this.mUIRoot, "btn_one_key_upgrade", false);
		if (child != null)
		{
			UIEventListener.Get(child).onClick = new UIEventListener.VoidDelegate(this.On1KeyUpgrade);
		}
		this.ClearPotionsList();
		this.CreatePotionList();
		this.Guide(child);
	}

	private void Guide(GameObject go)
	{
		// Falls back to the Guide_7Day_OneKey guide when InitData returns false for the train
		// guide.
		if (!GuideManager.Share.InitData(go.transform, GuideType.Guide_train_onekey))
		{
			GuideManager.Share.InitData(go.transform, GuideType.Guide_7Day_OneKey);
		}
	}

	private void UpdateUI()
	{
		foreach (TrainHeroPotionsItem trainHeroPotionsItem in this.m_potionsList)
		{
			trainHeroPotionsItem.UpdateUI();
		}
	}

	private void ClearPotionsList()
	{
		foreach (TrainHeroPotionsItem trainHeroPotionsItem in this.m_potionsList)
		{
			trainHeroPotionsItem.DestroyMe();
		}
		this.m_potionsList.Clear();
	}

	private void CreatePotionList()
	{
		StateTrainPotion.PotionType potionType = this.m_potionType;
		if (potionType == StateTrainPotion.PotionType.Potion_Exp)
		{
			this.SetList();
		}
	}

	private void SetList()
	{
		// Keys of null or empty inventory entries; they are removed after the loop so the
		// collection is not changed while it is enumerated.
		List<int> emptyKeys = new List<int>();
		StateDebug.Assert(this.m_scroll != null, string.Empty);
		GameObject gridObject = GenericHelper.FindChildByName(this.m_scroll.gameObject, "potions_grid", false);
		StateDebug.Assert(gridObject != null, string.Empty);
		UIGrid grid = gridObject.GetComponent<UIGrid>();
		StateDebug.Assert(grid != null, string.Empty);
		foreach (KeyValuePair<int, UserItem> keyValuePair in GameRuntimeData.UserItemInfo)
		{
			UserItem value = keyValuePair.Value;
			if (value == null || value.number == 0)
			{
				emptyKeys.Add(keyValuePair.Key);
			}
			else
			{
				Item item = GameInfoDatabase.FindItem(value.item_id);
				if (!(item == null))
				{
					if (item.type == 3 && value.number > 0)
					{
						this.InitPotionItem(gridObject, item);
					}
				}
			}
		}
		grid.repositionNow = true;
		foreach (int key in emptyKeys)
		{
			GameRuntimeData.UserItemInfo.Remove(key);
		}
		emptyKeys.Clear();
	}

	private void InitPotionItem(GameObject grid, Item item)
	{
		// Each row is cloned from the potion_item template found under the grid.
		GameObject template = GenericHelper.FindChildByName(grid, "potion_item", true);
		StateDebug.Assert(template != null, "position_item not found !");
		if (!(template == null))
		{
			GameObject potionObject = NGUITools.AddChild(grid, template);
			TrainHeroPotionsItem trainHeroPotionsItem = TrainHeroPotionsItem.Get(potionObject);
			trainHeroPotionsItem.gameObject.SetActive(true);
			trainHeroPotionsItem.Init(item);
			this.m_potionsList.Add(trainHeroPotionsItem);
		}
	}

	private void On1KeyUpgrade(GameObject go)
	{
		// Counts stocked type-3 items with the same filter SetList uses; with none, a tip replaces
		// the confirm dialog.
		int potionCount = 0;
		foreach (KeyValuePair<int, UserItem> keyValuePair in GameRuntimeData.UserItemInfo)
		{
			UserItem value = keyValuePair.Value;
			if (!(value == null || value.number == 0))
			{
				Item item = GameInfoDatabase.FindItem(value.item_id);
				if (!(item == null))
				{
					if (item.type == 3 && value.number > 0)
					{
						potionCount++;
					}
				}
			}
		}
		if (potionCount == 0)
		{
			TopbarPanel.PopupTip(string.Empty, MLString.noenoughfruit, null, null);
		}
		else
		{
			// The first callback does nothing; the second runs OneKeyUpgrade.
			TopbarPanel.PopupDialog(string.Empty, MLString.Text00720, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
			{
			}, delegate
			{
				this.OneKeyUpgrade();
			}, null);
		}
	}

	private void OneKeyUpgrade()
	{
		// With no potion rows nothing happens at all, not even a tip.
		if (!(this.m_potionsList.Count == 0))
		{
			bool planned = false;
			string tipText = string.Empty;
			List<StateTrainPotion.OneKeyUpgradeItem> plan = new List<StateTrainPotion.OneKeyUpgradeItem>();
			int level = GameRuntimeData.currentUserCardData.level;
			int exp = GameRuntimeData.currentUserCardData.exp;
			int cardMaxLevel = GameRuntimeData.GetCardMaxLevel(GameRuntimeData.userinfo.level);
			int expNeeded = 0;
			// Sums the experience from the current level up to the cap. Example: level 5 with exp
			// 30, cap 7, level costs 100 and 150 gives 70 + 150 = 220. At or above the cap the
			// loop is skipped and expNeeded stays 0.
			for (int i = level; i < cardMaxLevel; i++)
			{
				if (i == level)
				{
					expNeeded += GameConfig.GetCardLevelEXP(i) - exp;
				}
				else
				{
					expNeeded += GameConfig.GetCardLevelEXP(i);
				}
			}
			if (expNeeded == 0)
			{
				tipText = MLString.Text00721;
			}
			else
			{
				// Plan entries follow the rows in reverse list order; rows without stock are
				// skipped.
				for (int j = this.m_potionsList.Count - 1; j >= 0; j--)
				{
					if (!(this.m_potionsList[j] == null || this.m_potionsList[j].m_userItem == null || this.m_potionsList[j].m_userItem.number <= 0))
					{
						plan.Add(new StateTrainPotion.OneKeyUpgradeItem
						{
							item_id = this.m_potionsList[j].m_item.id,
							total_num = this.m_potionsList[j].m_userItem.number,
							exp = this.m_potionsList[j].m_item.exp,
							use_num = 0
						});
					}
				}
				// Greedy pass: an entry worth more than the remaining need is skipped unless it is
				// the last, which then adds one item if need is still positive. Otherwise items
				// are spent one at a time until need reaches zero or stock runs out. Example: need
				// 220, entries of 100 exp (stock 1) and 50 exp (stock 5) use 1 and 3, leaving -30.
				for (int k = 0; k < plan.Count; k++)
				{
					StateTrainPotion.OneKeyUpgradeItem value = plan[k];
					if (expNeeded < value.exp)
					{
						if (k + 1 >= plan.Count)
						{
							if (expNeeded > 0)
							{
								value.use_num++;
								planned = true;
							}
						}
					}
					else
					{
						do
						{
							planned = true;
							expNeeded -= value.exp;
							value.use_num++;
						}
						while (expNeeded > 0 && value.total_num > value.use_num);
					}
					// The struct is a copy, so it is written back to keep use_num.
					plan[k] = value;
				}
			}
			// A Text00721 tip set for a capped card is kept; otherwise an unplanned run reports
			// Text00722.
			if (!planned && tipText.CompareTo(string.Empty) == 0)
			{
				tipText = MLString.Text00722;
			}
			string useList = string.Empty;
			// Every plan entry is sent, including those with item_num 0. use_id is the current
			// card and use_type is 1.
			if (planned)
			{
				useList += "[";
				for (int l = 0; l < plan.Count; l++)
				{
					if (l > 0)
					{
						useList += ",";
					}
					useList += "{";
					useList += StateBackpack.requestStringProp("item_id", plan[l].item_id.ToString());
					useList += ",";
					useList += StateBackpack.requestStringProp("item_num", plan[l].use_num.ToString());
					useList += ",";
					useList += StateBackpack.requestStringProp("use_id", GameRuntimeData.currentUserCardData.id.ToString());
					useList += ",";
					useList += StateBackpack.requestStringProp("use_type", "1");
					useList += "}";
				}
				useList += "]";
				UseItemRequest useItemRequest = new UseItemRequest();
				useItemRequest.uselist = useList;
				// On a response the rows and hero list are refreshed; the response content is not
				// read here.
				WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, useItemRequest, delegate(UseItemResponse response)
				{
					this.UpdateUI();
					StateTrainHero.share.UpdateHeroList();
				}, true, true, 100f);
			}
			else
			{
				TopbarPanel.PopupTip(string.Empty, tipText, null, null);
			}
		}
	}
}
