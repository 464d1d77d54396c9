// Stand-in for NGUI's UIPanel: the clip region of a scroll area (base region, offset, softness) and a depth.
using UnityEngine;

public class UIPanel : UIRect
{
	public delegate void OnClippingMoved(UIPanel panel);

	public OnClippingMoved onClipMove;

	[SerializeField] int mDepth;
	[SerializeField] float mAlpha = 1f;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public UIDrawCall.Clipping clipping
	{
		get { return mClipping; }
		set { mClipping = value; }
	}

	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	// Moving the offset tells onClipMove, as scrolling does in NGUI.
	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	// The visible region (center x, y, size x, y) in the panel's space; an unclipped panel sees the screen.
	internal Vector4 finalClipRegion
	{
		get
		{
			Vector2 size = GetViewSize();
			if (mClipping == UIDrawCall.Clipping.None) return new Vector4(mClipOffset.x, mClipOffset.y, size.x, size.y);
			return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, size.x, size.y);
		}
	}

	public float width => GetViewSize().x;
	public float height => GetViewSize().y;

	// Bottom-left, top-left, top-right, bottom-right of the visible region, in world space.
	public Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w, x1 = x0 + cr.z, y1 = y0 + cr.w;
			Transform t = transform;
			return new[]
			{
				t.TransformPoint(new Vector3(x0, y0, 0f)), t.TransformPoint(new Vector3(x0, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y1, 0f)), t.TransformPoint(new Vector3(x1, y0, 0f)),
			};
		}
	}

	// Places the clip region: centered at (x, y) in the panel's parent space, of even width and height.
	public void SetRect(float x, float y, float width, float height)
	{
		int w = Mathf.Max(2, ((int)Mathf.Floor(width + 0.5f) >> 1) << 1);
		int h = Mathf.Max(2, ((int)Mathf.Floor(height + 0.5f) >> 1) << 1);
		baseClipRegion = new Vector4(Mathf.Floor(x + 0.5f), Mathf.Floor(y + 0.5f), w, h);
	}

	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		return NGUIMath.ScreenSize(gameObject);
	}
}
