// Stand-in for NGUI's UITexture: a widget showing a whole texture.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] Texture mTexture;

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : base.mainTexture; }
		set { mTexture = value; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex == null || tex.width <= 0 || tex.height <= 0) return;
		width = tex.width;
		height = tex.height;
	}
}
