using Card2pb;
using UnityEngine;

/// <summary>
/// The reward of a treasure-box enemy: the box opens where it fell and counts as one treasure.
/// </summary>
public class TreasureDelegate2 : TreasureDelegate
{
	public static new TreasureDelegate2 CreateDelay(Vector3 position, RandRewardDetail detail, float delay)
	{
		return Create<TreasureDelegate2>(position, detail, delay);
	}

	protected override void Collect(StateBattleMain battle)
	{
		FXFactory.CreateSimpleFX(transform.position, Vector3.zero, "box01/treasurebox", null, 2f);
		battle.AddTreasure(1);
	}
}
