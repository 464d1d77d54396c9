// Stand-in for NGUI's TweenAlpha: fades the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float mAlpha = 1f;

	// The alpha of the object's widget or panel (kept here when it has neither).
	public float value
	{
		get
		{
			UIRect rect = NGUITools.Own<UIRect>(gameObject);
			return rect != null ? rect.alpha : mAlpha;
		}
		set
		{
			UIRect rect = NGUITools.Own<UIRect>(gameObject);
			if (rect != null) rect.alpha = value;
			else mAlpha = value;
		}
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Mathf.Lerp(from, to, factor);
	}

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		comp.FinishIfInstant(duration);
		return comp;
	}
}
