// Stand-in for NGUI's UIBasicSprite: a widget showing an image, with fill amount and flip.
using UnityEngine;

public class UIBasicSprite : UIWidget
{
	public enum Flip { Nothing, Horizontally, Vertically, Both }

	[SerializeField] protected float mFillAmount = 1f;
	[SerializeField] protected Flip mFlip = Flip.Nothing;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}
