// Stand-in for NGUI's UIWidget: a rectangle of the UI with size, pivot, depth and color (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	protected bool mIsParticle;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public virtual int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(2, value); }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(2, value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public Vector2 localSize => new Vector2(width, height);

	public virtual Material material { get; set; }

	public virtual Texture mainTexture
	{
		get { return material != null ? material.mainTexture : null; }
		// Setting the texture is silently ignored here, while NGUI's UIWidget throws
		// NotImplementedException.
		set { }
	}

	// Bottom-left, top-left, top-right, bottom-right, in world space.
	public Vector3[] worldCorners
	{
		get
		{
			Vector2 po = NGUIMath.GetPivotOffset(mPivot);
			float x0 = -po.x * width, y0 = -po.y * height, x1 = x0 + width, y1 = y0 + height;
			Transform t = transform;
			return new[]
			{
				t.TransformPoint(new Vector3(x0, y0, 0f)), t.TransformPoint(new Vector3(x0, y1, 0f)),
				t.TransformPoint(new Vector3(x1, y1, 0f)), t.TransformPoint(new Vector3(x1, y0, 0f)),
			};
		}
	}

	protected virtual void Awake() { }

	public virtual void MakePixelPerfect()
	{
		// NGUI also resets the scale to ±1 on x and y here; this stub only rounds the position.
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), Mathf.Round(p.z));
	}
}
