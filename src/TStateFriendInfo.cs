/*
 * Shows a popup with one friend's profile: level, name, guild, fight power, rank, PVP tier icon,
 * head icon and up to five heroes, each with an optional minion. Create packs the friend and
 * leaderboard records into FriendData, which OnEnter reads back from data to build the panel.
 * Clicking a hero collects that card's equipment and opens the equipment tips. Deleting asks for
 * confirmation, sends the request, closes the popup, and on success removes the friend from the
 * main list through StateFriendMain.share.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TStateFriendInfo : TempState
{
	private List<UserEquipData> mUserEquipDataList = new List<UserEquipData>();

	private Card2pb.FriendInfo mFriendInfo;

	private Card2pb.LeadBoardUser mLeadBoardUser;

	/// <summary>
	/// Static, so each Create call replaces the callback of any earlier popup; OnClose and a
	/// confirmed delete both invoke it.
	/// </summary>
	private static Action closeCallBack;

	private Card2pb.CardBaseInfo mcardinfo;

	private bool isPopUp;

	public static TStateFriendInfo Create(GameObject parentObj, SceneState parentState, Card2pb.FriendInfo friendInfo, Card2pb.LeadBoardUser leadBoardUser, Action _closeCallBack)
	{
		TStateFriendInfo.FriendData data = new TStateFriendInfo.FriendData
		{
			FriendInfo = friendInfo,
			UserInfo = leadBoardUser
		};
		TStateFriendInfo tStateFriendInfo = TempState.CreateChild<TStateFriendInfo>(parentObj, parentState, data);
		TStateFriendInfo.closeCallBack = _closeCallBack;
		// Routes the back key to OnBackKey for as long as the popup is open.
		WidgetStateBackKey.Attach(parentObj, new Action<Action, Action>(tStateFriendInfo.OnBackKey));
		return tStateFriendInfo;
	}

	public override void OnEnter()
	{
		TStateFriendInfo.FriendData friendData = this.data as TStateFriendInfo.FriendData;
		this.mFriendInfo = friendData.FriendInfo;
		this.mLeadBoardUser = friendData.UserInfo;
		GameObject original = ResManager.LoadNGUIRes("panel_friend_info");
		this.mUIRoot = NGUITools.AddChild(this.mUiParent, original);
		GameObject child = null;
		child = GenericHelper.FindChildByName(this.mUIRoot, "btn_delete", false);
		GenericHelper.NGUIOnClickSound(child, new UIEventListener.VoidDelegate(this.OnButtonDeleteClick), string.Empty);
		child = GenericHelper.FindChildByName(this.mUIRoot, "btn_chat", false);
		GenericHelper.NGUIOnClickSound(child, new UIEventListener.VoidDelegate(this.OnButtonChatClick), string.Empty);
		GenericHelper.NGUIOnClickSound(this.mUIRoot, "Btn_Close", new UIEventListener.VoidDelegate(this.OnClose), string.Empty, false);
		UILabel levelLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_level", false);
		levelLabel.text = this.mFriendInfo.level.ToString();
		UILabel nameLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_name", false);
		nameLabel.text = this.mFriendInfo.name;
		UILabel intimacyLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_intimacy", false);
		intimacyLabel.text = string.Empty;
		UILabel unionCaptionLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "mltext_GongHui", false);
		unionCaptionLabel.text = MLString.ui_scene_arena_pvp_mltext_GongHui;
		UILabel unionLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_union", false);
		unionLabel.text = this.mLeadBoardUser.sociaty_name;
		UILabel fightPointLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_fp", false);
		fightPointLabel.text = MLString.Text_ZhanLi + " " + this.mFriendInfo.fight_point;
		UILabel rankCaptionLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "mltext_PaiMing1", false);
		UILabel rankLabel = GenericHelper.FindChildWidgetByName<UILabel>(this.mUIRoot, "label_rank", false);
		// A rank of -1 hides both the rank caption and the value.
		if (this.mLeadBoardUser.rank == -1)
		{
			rankLabel.enabled = false;
			rankCaptionLabel.enabled = false;
		}
		else
		{
			rankCaptionLabel.text = string.Format(MLString.RealTime_Rank, string.Empty);
			rankLabel.text = this.mLeadBoardUser.rank.ToString();
		}
		using (List<Card2pb.PvpScore>.Enumerator enumerator = GameInfoDatabase.info.pvpScore.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				Card2pb.PvpScore pvpScore = enumerator.Current;
				// The loop does not stop at a match, so if several tiers share the same level, the
				// last one's icon is shown.
				if (pvpScore.level == this.mLeadBoardUser.pvp_dan)
				{
					UITexture danTexture = GenericHelper.FindChildWidgetByName<UITexture>(this.mUIRoot, "Texture_pvp_dan", false);
					danTexture.mainTexture = ResManager.LoadTexture(pvpScore.icon);
				}
			}
		}
		UITexture headTexture = GenericHelper.FindChildWidgetByName<UITexture>(this.mUIRoot, "texture_icon", false);
		HttpIconManager.Get().LoadIcon(headTexture, this.mLeadBoardUser.head);
		child = GenericHelper.FindChildByName(this.mUIRoot, "Grid", false);
		UIGrid grid = child.GetComponent<UIGrid>();
		List<Card2pb.CardBaseInfo> cards = this.mLeadBoardUser.cards;
		// Sorts the leaderboard's own card list in place by position, so slot i shows the i-th
		// lowest position.
		cards.Sort((Card2pb.CardBaseInfo x, Card2pb.CardBaseInfo y) => x.position - y.position);
		for (int i = 0; i < 5; i++)
		{
			GameObject heroItem = GenericHelper.FindChildByName(this.mUIRoot, "hero_item_" + i, false);
			if (i < cards.Count)
			{
				Card2pb.CardBaseInfo cardBaseInfo = cards[i];
				// Cards with a position above 10 are minions; if one sorts into the first five,
				// its slot is hidden.
				if (cardBaseInfo.position > 10)
				{
					heroItem.SetActive(false);
				}
				else
				{
					GameObject heroIcon = GenericHelper.FindChildByName(heroItem, "gadget_hero_icon", true);
					Icons.Get(heroIcon).Init(new RewardInfo(cardBaseInfo));
					GameObject minionItem = GenericHelper.FindChildByName(heroItem, "minion", true);
					Card2pb.CardBaseInfo minionInfo = null;
					for (int j = 0; j < cards.Count; j++)
					{
						// A hero's minion is the card whose position is 10 higher; a hero at
						// position 2 pairs with the card at position 12.
						if (cards[j].position == cardBaseInfo.position + 10)
						{
							minionInfo = cards[j];
							break;
						}
					}
					if (minionInfo == null)
					{
						minionItem.SetActive(false);
					}
					else
					{
						Card2pb.Card card = GameInfoDatabase.FindCard(minionInfo.card_id);
						if (card == null)
						{
							// A minion whose card_id is not found in the game database hides the
							// minion slot instead of showing an icon.
							minionItem.SetActive(false);
						}
						else
						{
							GameObject minionIcon = GenericHelper.FindChildByName(minionItem, "gadget_minion_icon", true);
							Icons.Get(minionIcon).Init(new RewardInfo(minionInfo));
						}
					}
				}
			}
			else
			{
				heroItem.SetActive(false);
			}
			// Every slot gets the click handler, hidden ones included.
			GenericHelper.NGUIOnClickSound(heroItem, new UIEventListener.VoidDelegate(this.OnTips), string.Empty);
		}
	}

	public override void OnLeave()
	{
		if (this.mUIRoot != null)
		{
			UnityEngine.Object.Destroy(this.mUIRoot);
		}
	}

	public override void OnUpdate()
	{
	}

	private void OnButtonDeleteClick(GameObject go)
	{
		this.isPopUp = true;
		WidgetStateConfirmBox.Create(StateManager.share, StateManager.share.ngui_2d_root, true, new WarningBoxData
		{
			body = MLString.Text00609
		}, delegate(int select)
		{
			// Only a select value of 1 sends the delete; the popup then closes at once without
			// waiting for the server, and OnDeleteSuccess updates the main list later.
			if (select == 1)
			{
				FriendHelper.DeleteFriend(this.mFriendInfo.friend_id, new Action(this.OnDeleteSuccess));
				TStateFriendInfo.closeCallBack();
				this.DestroyMe();
			}
			this.isPopUp = false;
		}, true);
	}

	private void OnClose(GameObject go)
	{
		TStateFriendInfo.closeCallBack();
		this.DestroyMe();
	}

	private void OnDeleteSuccess()
	{
		// Depends on StateFriendMain.share, which is null once the main friend tab has left.
		StateFriendMain.share.Delete(this.mFriendInfo);
	}

	private void OnButtonChatClick(GameObject go)
	{
		StateMainMenu.share.ToMainStage();
		StateMainStage.share.ToPrivateChat(this.mFriendInfo.name, this.mFriendInfo.friend_id);
		this.DestroyMe();
	}

	private void OnClickShowEquip()
	{
		tips_enemy_equip.Create(this.mUIRoot.gameObject, StateMainMenu.share, this.mUserEquipDataList);
	}

	private void OnTips(GameObject go)
	{
		// The slot number in the item name indexes the card list sorted in OnEnter; mcardinfo
		// keeps the previously chosen card, so it is null only before any slot has matched.
		if (go.name.Equals("hero_item_0"))
		{
			if (this.mLeadBoardUser.cards[0] != null)
			{
				this.mcardinfo = this.mLeadBoardUser.cards[0];
			}
		}
		else if (go.name.Equals("hero_item_1"))
		{
			if (this.mLeadBoardUser.cards[1] != null)
			{
				this.mcardinfo = this.mLeadBoardUser.cards[1];
			}
		}
		else if (go.name.Equals("hero_item_2"))
		{
			if (this.mLeadBoardUser.cards[2] != null)
			{
				this.mcardinfo = this.mLeadBoardUser.cards[2];
			}
		}
		else if (go.name.Equals("hero_item_3"))
		{
			if (this.mLeadBoardUser.cards[3] != null)
			{
				this.mcardinfo = this.mLeadBoardUser.cards[3];
			}
		}
		else if (go.name.Equals("hero_item_4") && this.mLeadBoardUser.cards[4] != null)
		{
			this.mcardinfo = this.mLeadBoardUser.cards[4];
		}
		if (this.mcardinfo == null)
		{
			return;
		}
		if (this.mcardinfo != null)
		{
			tips_enemy_equip.mcardinfo = this.mcardinfo;
		}
		this.GetEquiplist();
	}

	private void GetEquiplist()
	{
		this.mUserEquipDataList.Clear();
		foreach (Card2pb.UserEquip equip in this.mLeadBoardUser.equips)
		{
			// Keeps only the equipment whose u_card_id equals the chosen card's id, then opens the
			// tips with that list.
			if (this.mcardinfo.id == equip.u_card_id)
			{
				UserEquipData equipData = new UserEquipData(equip);
				this.mUserEquipDataList.Add(equipData);
			}
		}
		this.OnClickShowEquip();
	}

	public override void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		// An open equipment tip takes the back key first; otherwise the popup closes unless the
		// delete confirmation is showing.
		if (tips_enemy_equip.share != null)
		{
			tips_enemy_equip.share.OnBackKey(leftAction, rightAction);
		}
		else if (!this.isPopUp)
		{
			this.OnClose(null);
		}
	}

	private class FriendData
	{
		public Card2pb.FriendInfo FriendInfo;

		public Card2pb.LeadBoardUser UserInfo;
	}
}
