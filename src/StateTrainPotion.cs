using System.Collections.Generic;
using Card2pb;
using UnityEngine;

/// <summary>
/// Right panel: lists the owned experience potions and uses several at once through one-key
/// upgrade.
/// </summary>
public class StateTrainPotion : SceneState
{
	private struct OneKeyUpgradeItem
	{
		public int item_id;

		public int total_num;

		public int use_num;

		public int exp;
	}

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
		GameObject gameObject = GenericHelper.FindChildByName(this.mUIRoot, "potions_scroll_view", false);
		if (gameObject != null)
		{
			this.m_scroll = gameObject.GetComponent<UIScrollView>();
		}
		gameObject = GenericHelper.FindChildByName(this.mUIRoot, "btn_one_key_upgrade", false);
		if (gameObject != null)
		{
			UIEventListener uIEventListener = UIEventListener.Get(gameObject);
			uIEventListener.onClick = new UIEventListener.VoidDelegate(this.On1KeyUpgrade);
		}
		this.ClearPotionsList();
		this.CreatePotionList();
		this.Guide(gameObject);
	}

	private void Guide(GameObject go)
	{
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
		List<int> list = new List<int>();
		StateDebug.Assert(this.m_scroll != null, string.Empty);
		GameObject gameObject = GenericHelper.FindChildByName(this.m_scroll.gameObject, "potions_grid", false);
		StateDebug.Assert(gameObject != null, string.Empty);
		UIGrid component = gameObject.GetComponent<UIGrid>();
		StateDebug.Assert(component != null, string.Empty);
		// Entries that are null or at zero are gathered during the loop and removed afterwards,
		// because removing while enumerating a Dictionary throws.
		foreach (KeyValuePair<int, UserItem> keyValuePair in GameRuntimeData.UserItemInfo)
		{
			UserItem value = keyValuePair.Value;
			if (value == null || value.number == 0)
			{
				list.Add(keyValuePair.Key);
			}
			else
			{
				Item item = GameInfoDatabase.FindItem(value.item_id);
				if (!(item == null))
				{
					// Item type 3 is the potion type that this list and On1KeyUpgrade both count.
					if (item.type == 3 && value.number > 0)
					{
						this.InitPotionItem(gameObject, item);
					}
				}
			}
		}
		component.repositionNow = true;
		foreach (int key in list)
		{
			GameRuntimeData.UserItemInfo.Remove(key);
		}
		list.Clear();
	}

	private void InitPotionItem(GameObject grid, Item item)
	{
		// The hidden template child is cloned for each potion; Init then binds that clone to its
		// item.
		GameObject gameObject = GenericHelper.FindChildByName(grid, "potion_item", true);
		StateDebug.Assert(gameObject != null, "position_item not found !");
		if (!(gameObject == null))
		{
			GameObject gameObject2 = NGUITools.AddChild(grid, gameObject);
			TrainHeroPotionsItem trainHeroPotionsItem = TrainHeroPotionsItem.Get(gameObject2);
			trainHeroPotionsItem.gameObject.SetActive(true);
			trainHeroPotionsItem.Init(item);
			this.m_potionsList.Add(trainHeroPotionsItem);
		}
	}

	/// <summary>
	/// Only counts usable potions so the confirm dialog is skipped when there are none.
	/// </summary>
	private void On1KeyUpgrade(GameObject go)
	{
		int num = 0;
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
						num++;
					}
				}
			}
		}
		if (num == 0)
		{
			TopbarPanel.PopupTip(string.Empty, MLString.noenoughfruit, null, null);
		}
		else
		{
			TopbarPanel.PopupDialog(string.Empty, MLString.Text00720, MLString.Text_QuXiao, MLString.Text_QueDing, delegate
			{
			}, delegate
			{
				this.OneKeyUpgrade();
			}, null);
		}
	}

	/// <summary>
	/// Plans how many of each potion to use so the hero gets as near the level cap as the potions
	/// allow, then sends every use in one request.
	/// </summary>
	private void OneKeyUpgrade()
	{
		if (!(this.m_potionsList.Count == 0))
		{
			bool flag2 = false;
			string text = string.Empty;
			List<StateTrainPotion.OneKeyUpgradeItem> list = new List<StateTrainPotion.OneKeyUpgradeItem>();
			int level = GameRuntimeData.currentUserCardData.level;
			int exp = GameRuntimeData.currentUserCardData.exp;
			int cardMaxLevel = GameRuntimeData.GetCardMaxLevel(GameRuntimeData.userinfo.level);
			int num = 0;
			// Experience still needed up to the cap. Example: level 5, exp 30, level 5 needs 100,
			// level 6 needs 150, cap 7: 70 + 150 = 220.
			for (int i = level; i < cardMaxLevel; i++)
			{
				if (i == level)
				{
					num += GameConfig.GetCardLevelEXP(i) - exp;
				}
				else
				{
					num += GameConfig.GetCardLevelEXP(i);
				}
			}
			// Zero means the hero is already at the cap for the player's level.
			if (num == 0)
			{
				text = MLString.Text00721;
			}
			else
			{
				// The list is walked from its end, so potions are planned in reverse display
				// order.
				for (int j = this.m_potionsList.Count - 1; j >= 0; j--)
				{
					if (!(this.m_potionsList[j] == null || this.m_potionsList[j].m_userItem == null || this.m_potionsList[j].m_userItem.number <= 0))
					{
						list.Add(new StateTrainPotion.OneKeyUpgradeItem
						{
							item_id = this.m_potionsList[j].m_item.id,
							total_num = this.m_potionsList[j].m_userItem.number,
							exp = this.m_potionsList[j].m_item.exp,
							use_num = 0
						});
					}
				}
				for (int k = 0; k < list.Count; k++)
				{
					StateTrainPotion.OneKeyUpgradeItem value = list[k];
					// A potion worth more than what is still needed is used once only when it is
					// the last one in the plan and some need is left.
					if (num < value.exp)
					{
						if (k + 1 >= list.Count)
						{
							if (num > 0)
							{
								value.use_num++;
								flag2 = true;
							}
						}
					}
					else
					{
						// The loop stops after the use that takes the need to zero or below, so
						// the last potion used may overshoot the cap.
						do
						{
							flag2 = true;
							num -= value.exp;
							value.use_num++;
						}
						while (num > 0 && value.total_num > value.use_num);
					}
					list[k] = value;
				}
			}
			// The generic message is set only when nothing was planned and no other message is
			// already set.
			if (!flag2 && text.CompareTo(string.Empty) == 0)
			{
				text = MLString.Text00722;
			}
			string text2 = string.Empty;
			if (flag2)
			{
				// Builds a JSON-like array with one entry per planned potion, entries of use_num 0
				// included.
				text2 += "[";
				for (int l = 0; l < list.Count; l++)
				{
					if (l > 0)
					{
						text2 += ",";
					}
					text2 += "{";
					text2 += StateBackpack.requestStringProp("item_id", list[l].item_id.ToString());
					text2 += ",";
					text2 += StateBackpack.requestStringProp("item_num", list[l].use_num.ToString());
					text2 += ",";
					text2 += StateBackpack.requestStringProp("use_id", GameRuntimeData.currentUserCardData.id.ToString());
					text2 += ",";
					text2 += StateBackpack.requestStringProp("use_type", "1");
					text2 += "}";
				}
				text2 += "]";
				UseItemRequest useItemRequest = new UseItemRequest();
				useItemRequest.uselist = text2;
				WWWRequestHelper.SendRequest2<UseItemRequest, UseItemResponse>(WWWURL.UseItem, useItemRequest, delegate(UseItemResponse response)
				{
					this.UpdateUI();
					StateTrainHero.share.UpdateHeroList();
				}, true, true, 100f);
			}
			else
			{
				TopbarPanel.PopupTip(string.Empty, text, null, null);
			}
		}
	}
}
