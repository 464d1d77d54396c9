using UnityEngine;

/// <summary>
/// The equipment shown by one slot of an enemy's equipment tip, kept on the slot's object.
/// </summary>
public class EnemyEquip : MonoBehaviour
{
	public UserEquipData UserEquipData;

	public static EnemyEquip Get(GameObject go)
	{
		EnemyEquip equip = go.GetComponent<EnemyEquip>();
		if (equip == null)
		{
			equip = go.AddComponent<EnemyEquip>();
		}
		return equip;
	}
}
