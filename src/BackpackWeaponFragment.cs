using UnityEngine;

/// <summary>
/// The weapon part of the backpack screen: its HP counter, the equipped weapon, and the screens
/// opened under it (DestroyChild closes them).
/// </summary>
public class BackpackWeaponFragment : MonoBehaviour
{
	public static BackpackWeaponFragment Inst { get; private set; }

	public UILabel HPCount;

	public GameObject GameObjectEquipWeapon;

	private void Awake()
	{
		Inst = this;
	}

	private void OnDestroy()
	{
		if (Inst == this)
		{
			Inst = null;
		}
	}

	public void DestroyChild()
	{
		foreach (Transform child in transform)
		{
			if (child.gameObject != GameObjectEquipWeapon && (HPCount == null || child.gameObject != HPCount.gameObject))
			{
				Destroy(child.gameObject);
			}
		}
	}
}
