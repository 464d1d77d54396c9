// Stand-in for NGUI's UIToggle: an on/off value flipped by a click, exclusive within its group, telling
// onChange (with UIToggle.current set) whenever it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	static readonly List<UIToggle> list = new List<UIToggle>();

	public static UIToggle current;

	public int group;
	public bool startsActive;
	public bool optionCanBeNone;
	public bool isLocked;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted;

	// Before Start a set only changes the starting state; Start then applies it (and tells onChange).
	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone) Set(value);
		}
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		mIsActive = !startsActive;
		mStarted = true;
		Set(startsActive);
	}

	void OnClick()
	{
		if (enabled && !isLocked && IsColliderEnabled()) value = !value;
	}

	bool IsColliderEnabled()
	{
		Collider c = NGUITools.Own<Collider>(gameObject);
		return c == null || c.enabled;
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			return;
		}
		if (mIsActive == state) return;
		if (group != 0 && state)
		{
			foreach (UIToggle other in list.ToArray())
				if (other != this && other.group == group) other.Set(false);
		}
		mIsActive = state;
		UIToggle before = current;
		current = this;
		try
		{
			EventDelegate.Execute(onChange);
		}
		finally
		{
			current = before;
		}
	}
}
