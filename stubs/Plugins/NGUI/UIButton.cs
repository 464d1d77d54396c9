// Stand-in for NGUI's UIButton: runs its onClick delegates when its object is clicked while enabled,
// and shows normalSprite on its sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;

	// Enabled while the behaviour and its collider (when it has one) are.
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider c = NGUITools.Own<Collider>(gameObject);
			return c == null || c.enabled;
		}
		set
		{
			Collider c = NGUITools.Own<Collider>(gameObject);
			if (c != null) c.enabled = value;
			else enabled = value;
		}
	}

	public string normalSprite
	{
		get
		{
			if (mNormalSprite == null)
			{
				UISprite sprite = NGUITools.Own<UISprite>(gameObject);
				if (sprite != null) mNormalSprite = sprite.spriteName;
			}
			return mNormalSprite;
		}
		set
		{
			mNormalSprite = value;
			UISprite sprite = NGUITools.Own<UISprite>(gameObject);
			if (sprite != null && isEnabled) sprite.spriteName = value;
		}
	}

	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = null;
		}
	}
}
