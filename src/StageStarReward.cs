using UnityEngine;

/// <summary>
/// One star-reward box above a chapter's star bar: placed at its star count along the bar and lit
/// once the chapter has that many stars and the box is still closed. A tap on a lit box claims it
/// (Story/receiveChapterReward: the chapter and the box's number) and shows what it held.
/// </summary>
public class StageStarReward : MonoBehaviour
{
	/// <summary>
	/// Width of the star bar the boxes are placed along.
	/// </summary>
	public static float Length;

	/// <summary>
	/// True while the box's claim is on its way.
	/// </summary>
	public bool isPopUp;

	private int mStarNum;
	private int mIndex;
	private int mChapterId;
	private bool mReached;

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
		mIndex = index;
		isPopUp = false;
		GenericHelper.NGUIOnClickSound(gameObject, OnClickBox);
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
		mChapterId = chapterId;
		mReached = starNow >= mStarNum;
		GameObject light = GenericHelper.FindChildByName(gameObject, "sprite_light", true);
		if (light != null)
		{
			light.SetActive(mReached && !IsOpened());
		}
	}

	bool IsOpened()
	{
		return GameRuntimeData.FindStoryChapterReward(mChapterId).box.Contains(mIndex);
	}

	void OnClickBox(GameObject go)
	{
		if (!mReached || IsOpened() || isPopUp)
		{
			return;
		}
		isPopUp = true;
		Card2pb.GetOperRewardRequest request = new Card2pb.GetOperRewardRequest();
		request.id = mChapterId;
		request.reward_key = mIndex;
		WWWRequestHelper.SendRequest2<Card2pb.GetOperRewardRequest, Card2pb.GetOperRewardResponse>(WWWURL.receiveChapterReward, request, response =>
		{
			isPopUp = false;
			if (response.status)
			{
				RewardShow.NoteOwnRewardCard(response.reward);
				RewardShow.Create().Init(response.reward, null);
				GameObject light = GenericHelper.FindChildByName(gameObject, "sprite_light", true);
				if (light != null)
				{
					light.SetActive(false);
				}
			}
		}, true, true, 100f);
	}
}
