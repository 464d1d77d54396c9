// Stand-in for NGUI's UIProgressBar: a value from 0 to 1 (in numberOfSteps steps when set) that fills
// its foreground widget and runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public int numberOfSteps;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp01(value);
			if (before == this.value) return;
			ForceUpdate();
			EventDelegate.Execute(onChange);
		}
	}

	// A filled sprite shows the value as its fill amount.
	void ForceUpdate()
	{
		var sprite = foregroundWidget as UIBasicSprite;
		if (sprite != null) sprite.fillAmount = value;
	}
}
