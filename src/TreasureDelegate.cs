using System.Collections;
using Card2pb;
using UnityEngine;

/// <summary>
/// A reward dropped by a fallen enemy: after its delay it shows the pick-up effect where the enemy
/// fell and counts on the battle screen (gold as money, anything else as one treasure). Pending
/// drops are listed in BattleManager.treasureBox.
/// </summary>
public class TreasureDelegate : MonoBehaviour
{
	protected RandRewardDetail mDetail;
	protected float mDelay;

	public static TreasureDelegate CreateDelay(Vector3 position, RandRewardDetail detail, float delay)
	{
		return Create<TreasureDelegate>(position, detail, delay);
	}

	protected static T Create<T>(Vector3 position, RandRewardDetail detail, float delay) where T : TreasureDelegate
	{
		GameObject go = new GameObject(typeof(T).Name);
		go.transform.position = position;
		T drop = go.AddComponent<T>();
		drop.mDetail = detail;
		drop.mDelay = delay;
		if (BattleManager.share != null)
		{
			BattleManager.share.treasureBox.Add(drop);
		}
		return drop;
	}

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(mDelay);
		if (BattleManager.share != null)
		{
			BattleManager.share.treasureBox.Remove(this);
		}
		if (StateBattleMain.share != null && mDetail != null)
		{
			Collect(StateBattleMain.share);
		}
		Destroy(gameObject);
	}

	protected virtual void Collect(StateBattleMain battle)
	{
		if (mDetail.type == (int)RewardType.Gold)
		{
			battle.AddMoney(mDetail.object_num);
		}
		else
		{
			FXFactory.CreateSimpleFX(transform.position, Vector3.zero, "common/icon_one", null, 2f);
			battle.AddTreasure(1);
		}
	}
}
