using DG.Tweening;
using UnityEngine;

/// <summary>
/// Holds the tween moving its object: a new tween replaces the old one (finishing it first when
/// completePrevious), and the tween is killed with the object.
/// </summary>
public class DotweenTracker : MonoBehaviour
{
	private Tween mTween;
	private bool mCompletePrevious;

	public static DotweenTracker Attach(GameObject go, bool completePrevious = true)
	{
		DotweenTracker tracker = go.GetComponent<DotweenTracker>();
		if (tracker == null)
		{
			tracker = go.AddComponent<DotweenTracker>();
		}
		tracker.mCompletePrevious = completePrevious;
		return tracker;
	}

	public Tween tween
	{
		get { return mTween; }
		set
		{
			if (mTween != null && mTween != value)
			{
				mTween.Kill(mCompletePrevious);
			}
			mTween = value;
		}
	}

	private void OnDestroy()
	{
		if (mTween != null)
		{
			mTween.Kill();
			mTween = null;
		}
	}
}
