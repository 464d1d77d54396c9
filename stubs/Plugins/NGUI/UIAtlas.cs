// Stand-in for NGUI's UIAtlas: a named set of sprites (sprite data) sharing one material.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();

	static UIAtlas sBlank;

	// The atlas of blank art: an asset outside the scene that answers every sprite name with blank data.
	internal static UIAtlas blank
	{
		get
		{
			if (sBlank == null)
			{
				var go = new GameObject("blank atlas", true);
				go.m_placeholder = true;
				sBlank = go.AddComponent<UIAtlas>();
			}
			return sBlank;
		}
	}

	public Material spriteMaterial => material;

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in mSprites)
			if (sd.name == name) return sd;
		if (!NGUITools.IsPlaceholder(gameObject)) return null;
		var blankData = new UISpriteData { name = name };
		mSprites.Add(blankData);
		return blankData;
	}
}
