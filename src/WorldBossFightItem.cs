/*
 * Starts a world boss attack when its item is clicked, after checking that the player has enough
 * vigor and that the boss is not protected. intType serves both as the vigor cost checked against
 * StateMoshenLeaving.share.mCurVigor and as the attack type sent to the server. The reply to the
 * battle-cards request goes through BattleManager.share.JsonResponse and then to ToBattle, which
 * stores the battle info in BattleStatus and switches to the battle manager.
 */
using System;
using Card2pb;
using UnityEngine;

public class WorldBossFightItem : MonoBehaviour
{
	private int intFightPointRate;

	private int intType;

	private BossBattleType mbattletype = new BossBattleType();

	private UserItem mItem = new UserItem();

	private static Action ddk;

	public int IntFightPointRate
	{
		get
		{
			return intFightPointRate;
		}
	}

	public int IntType
	{
		get
		{
			return intType;
		}
	}

	public void InitBtnItem(BossBattleType battletype)
	{
	}

	private void OnBtnAddVigor(GameObject go)
	{
		if (mbattletype.type == 0)
		{
			intType++;
			RefreshItem();
		}
	}

	/// <summary>
	/// Acts only when mbattletype.type is 0, and the count never goes below 1.
	/// </summary>
	private void OnBtnReduceVigor(GameObject go)
	{
		if (mbattletype.type == 0)
		{
			intType--;
			if (intType < 1)
			{
				intType = 1;
			}
			RefreshItem();
		}
	}

	private void RefreshItem()
	{
		if (mbattletype.type != 0)
		{
		}
	}

	private void InitmItem()
	{
		UserItem userItem = GameRuntimeData.FindUserItem(200047L);
		if (userItem != null)
		{
			mItem = userItem;
		}
		else
		{
			mItem = null;
		}
	}

	/// <summary>
	/// The checks run in order. Short vigor opens the use box if the item is held, otherwise a
	/// purchase dialog whose CBuyItemBox calls UpdateAtkTimes. Next, an active boss protect timer
	/// shows a tip. Only when both checks pass is the boss attacked.
	/// </summary>
	private void OnBtnClickItem(GameObject go)
	{
		InitmItem();
		if (StateMoshenLeaving.share.mCurVigor - intType < 0)
		{
			if (mItem != null && mItem.number >= 0)
			{
				StateMoshenLeaving.share.InitUseBox();
			}
			else
			{
				MessageBoxMgr.instance.PopDialog(MLString.TextGoumaiYaoshui, MLString.Text_GouMai, delegate
				{
					StateMoshenLeaving.share.mBuyVigor = new CBuyItemBox();
					StateMoshenLeaving.share.mBuyVigor.Init(StateMoshenLeaving.share, StateMoshenLeaving.share.uiroot, 200047, 1, 10, StateMoshenLeaving.share.UpdateAtkTimes);
					StateMoshenLeaving.share.mBuyVigor.Open();
				});
			}
		}
		else if (StateWorldBossFightingPanel.share.BossProtectTimer.Seconds > 0)
		{
			MessageBoxMgr.instance.PopTip(string.Empty, MLString.TextIntheProtect, null);
		}
		else
		{
			OnAtkBoss(intType);
		}
	}

	/// <summary>
	/// BattleStatus is set before the request, so the battle type and attack type are already in
	/// place when ToBattle hands over to the battle manager.
	/// </summary>
	private void OnAtkBoss(int type)
	{
		BattleStatus.battleType = BattleType.WorldBoss;
		BattleStatus.WorldBossAttackType = type;
		BattleCardsPropertyRequest battleCardsPropertyRequest = new BattleCardsPropertyRequest();
		battleCardsPropertyRequest.enemy_id = StateWorldBossFightingPanel.WorldBossInfoCurrentBoss.user_id;
		battleCardsPropertyRequest.type = "world_boss";
		battleCardsPropertyRequest.battle_type = type;
		WWWRequest wWWRequest = WWWRequestHelper.SendRequest2<BattleCardsPropertyRequest, BattleCardsPropertyResponse>(WWWURL.getBattleCardsProperty, battleCardsPropertyRequest, delegate(BattleCardsPropertyResponse response)
		{
			response = BattleManager.share.JsonResponse(response);
			ToBattle(response);
		}, true, true, 100f);
	}

	/// <summary>
	/// A null response logs an error and leaves the player on the current screen without entering
	/// battle.
	/// </summary>
	private void ToBattle(BattleCardsPropertyResponse response)
	{
		if (response == null)
		{
			Debug.LogError("can not parse BattleCardsPropertyRangeResponse");
			return;
		}
		BattleStatus.isRealtime = false;
		BattleStatus.battleInfo = response;
		GameRuntimeData.currentStage = 9999;
		BattleStatus.battleType = BattleType.WorldBoss;
		StateManager.share.ToBattleManager();
	}
}
