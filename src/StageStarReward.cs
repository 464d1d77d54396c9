using UnityEngine;

/// <summary>
/// One star-reward box above a chapter's star bar: placed at its star count along the bar and lit
/// once the chapter has that many stars.
/// </summary>
public class StageStarReward : MonoBehaviour
{
	/// <summary>
	/// Width of the star bar the boxes are placed along.
	/// </summary>
	public static float Length;

	/// <summary>
	/// True while the box's reward tip is open.
	/// </summary>
	public bool isPopUp;

	private int mStarNum;

	public static StageStarReward Get(GameObject go)
	{
		StageStarReward reward = go.GetComponent<StageStarReward>();
		if (reward == null)
		{
			reward = go.AddComponent<StageStarReward>();
		}
		return reward;
	}

	/// <summary>
	/// The box's number (1 to 3) and the stars it needs.
	/// </summary>
	public void Init(int index, int starNum)
	{
		mStarNum = starNum;
		isPopUp = false;
		UILabel label = GenericHelper.FindChildWidgetByName<UILabel>(gameObject, "label_star", true);
		if (label != null)
		{
			label.text = starNum.ToString();
		}
	}

	public void UpdateInfo(int chapterId, int starNow, int starAll)
	{
		if (starAll > 0)
		{
			Vector3 pos = transform.localPosition;
			pos.x = Length * Mathf.Min(mStarNum, starAll) / starAll - Length / 2f;
			transform.localPosition = pos;
		}
		bool reached = starNow >= mStarNum;
		GameObject light = GenericHelper.FindChildByName(gameObject, "sprite_light", true);
		if (light != null)
		{
			light.SetActive(reached);
		}
	}
}
