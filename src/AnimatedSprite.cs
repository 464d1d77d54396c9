/*
 * Attach adds the component, or reuses one already there, resets it and shows the first frame at
 * once. Update then adds frame time and steps one frame per interval, wrapping from last back to
 * first.
 */
using UnityEngine;

/// <summary>
/// Cycles the UISprite of its object through the frames prefix+first .. prefix+last (e.g.
/// talk_new1, talk_new2), interval seconds each.
/// </summary>
public class AnimatedSprite : MonoBehaviour
{
	private UISprite mSprite;
	private string mPrefix;
	private int mFirst;
	private int mLast;
	private float mInterval;
	private int mFrame;
	private float mTime;

	public static AnimatedSprite Attach(GameObject go, string prefix = "talk_new", int first = 1, int last = 2, float interval = 0.5f)
	{
		if (go == null)
		{
			return null;
		}
		AnimatedSprite anim = go.GetComponent<AnimatedSprite>();
		if (anim == null)
		{
			anim = go.AddComponent<AnimatedSprite>();
		}
		anim.mSprite = go.GetComponent<UISprite>();
		anim.mPrefix = prefix;
		anim.mFirst = first;
		// last is raised to first when it is lower, so the cycle always has at least one frame.
		anim.mLast = Mathf.Max(first, last);
		anim.mInterval = interval;
		anim.mFrame = first;
		anim.mTime = 0f;
		anim.Show();
		return anim;
	}

	private void Show()
	{
		if (mSprite != null)
		{
			mSprite.spriteName = mPrefix + mFrame;
		}
	}

	private void Update()
	{
		mTime += Time.deltaTime;
		// An interval of zero or less freezes the sprite on its current frame.
		if (mInterval <= 0f || mTime < mInterval)
		{
			return;
		}
		// Subtracting keeps the extra time: at interval 0.5, a build-up of 0.6 leaves 0.1 toward
		// the next frame. With first 1 and last 2, frame 2 goes back to 1.
		mTime -= mInterval;
		mFrame = mFrame >= mLast ? mFirst : mFrame + 1;
		Show();
	}
}
