// Stand-in for NGUI's UISprite: a widget naming a sprite of an atlas.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;

	// A sprite of a blank prefab has the blank atlas, which knows every sprite name.
	public UIAtlas atlas
	{
		get
		{
			if (mAtlas == null && NGUITools.IsPlaceholder(gameObject)) mAtlas = UIAtlas.blank;
			return mAtlas;
		}
		set { mAtlas = value; }
	}

	// A sprite of a blank prefab shows a blank sprite: its name is empty, not missing.
	public string spriteName
	{
		get { return mSpriteName == null && NGUITools.IsPlaceholder(gameObject) ? string.Empty : mSpriteName; }
		set { mSpriteName = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return atlas != null ? atlas.GetSprite(mSpriteName) : null;
	}

	public override Material material
	{
		get { return atlas != null ? atlas.spriteMaterial : base.material; }
		set { base.material = value; }
	}

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sd = GetAtlasSprite();
		if (sd == null) return;
		width = sd.width;
		height = sd.height;
	}
}
