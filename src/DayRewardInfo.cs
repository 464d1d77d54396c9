using Card2pb;
using UnityEngine;

/// <summary>
/// The reward shown by one reward icon of a list (a day of the seven-day event, a rank reward),
/// kept on the icon's object.
/// </summary>
public class DayRewardInfo : MonoBehaviour
{
	public RandRewardDetail detail;

	public static DayRewardInfo GetUnionItem(GameObject go)
	{
		DayRewardInfo info = go.GetComponent<DayRewardInfo>();
		if (info == null)
		{
			info = go.AddComponent<DayRewardInfo>();
		}
		return info;
	}
}
