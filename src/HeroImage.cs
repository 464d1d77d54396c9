using System;
using UnityEngine;

/// <summary>
/// A hero's full-size picture on a screen: the card model's image prefab ("model" + suffix) put
/// under a parent as child "Chara", with its depth, visibility, silhouette and fade.
/// </summary>
public class HeroImage : MonoBehaviour
{
	/// <summary>
	/// Which picture of the current hero Init(parent, visible, scale) shows: the animated one, or
	/// the large still one (for a hero not owned).
	/// </summary>
	public enum Type
	{
		ANIMATION,
		HOME_L
	}

	public Type type = Type.ANIMATION;
	public GameObject mCharaObject;

	/// <summary>
	/// Runs each time a picture has been loaded.
	/// </summary>
	public Action assetLoadedCallback;

	private GameObject mParent;
	private int mDepth;
	private int mInitDepth;
	private bool mPlayAnimation;

	/// <summary>
	/// Shows the picture "model + suffix" under parent at scale; depth is the picture's widget
	/// depth, and playAnimation starts its animation.
	/// </summary>
	public void Init(GameObject parent, string model, bool visible, float scale, string suffix, bool playAnimation, int depth)
	{
		mParent = parent;
		mInitDepth = depth;
		mPlayAnimation = playAnimation;
		Load(model, suffix, visible, scale);
		SetDepth(depth);
	}

	/// <summary>
	/// Shows the current hero's picture of this type.
	/// </summary>
	public void Init(GameObject parent, bool visible, float scale = 1f)
	{
		mParent = parent;
		mPlayAnimation = type == Type.ANIMATION;
		UserCardData ucd = GameRuntimeData.currentUserCardData;
		Load(ucd != null ? ucd.GetModel() : null, type == Type.HOME_L ? "_home_l" : "_home", visible, scale);
		if (mDepth != 0)
		{
			SetDepth(mDepth);
		}
	}

	/// <summary>
	/// Replaces the picture, keeping depth and animation setting.
	/// </summary>
	public void Change(GameObject parent, string model, bool visible, float scale, string suffix)
	{
		mParent = parent;
		Load(model, suffix, visible, scale);
		if (mDepth != 0)
		{
			SetDepth(mDepth);
		}
	}

	/// <summary>
	/// Shows the current hero again (its picture may have changed).
	/// </summary>
	public void Update(bool visible, float scale = 1f)
	{
		Init(mParent != null ? mParent : gameObject, visible, scale);
	}

	private void Load(string model, string suffix, bool visible, float scale)
	{
		DestroyModel();
		if (string.IsNullOrEmpty(model))
		{
			return;
		}
		GameObject prefab = ResManager.LoadStaticCardModel(model, suffix);
		if (prefab == null)
		{
			return;
		}
		GameObject parent = mParent != null ? mParent : gameObject;
		mCharaObject = NGUITools.AddChild(parent, prefab);
		mCharaObject.name = "Chara";
		mCharaObject.transform.localScale = Vector3.one * scale;
		mCharaObject.SetActive(visible);
		if (mPlayAnimation)
		{
			setAnimation();
		}
		if (assetLoadedCallback != null)
		{
			assetLoadedCallback();
		}
	}

	public void Show()
	{
		if (mCharaObject != null)
		{
			mCharaObject.SetActive(true);
		}
	}

	public void Hide()
	{
		if (mCharaObject != null)
		{
			mCharaObject.SetActive(false);
		}
	}

	public void DestroyModel()
	{
		if (mCharaObject != null)
		{
			Destroy(mCharaObject);
			mCharaObject = null;
		}
	}

	/// <summary>
	/// Plays the picture's animation from the start.
	/// </summary>
	public void setAnimation()
	{
		if (mCharaObject == null)
		{
			return;
		}
		Animation anim = mCharaObject.GetComponentInChildren<Animation>();
		if (anim != null)
		{
			anim.Play();
		}
	}

	/// <summary>
	/// Puts the picture's widgets at depth (the first one exactly, the others above it in order).
	/// </summary>
	public void SetDepth(int depth)
	{
		mDepth = depth;
		if (mCharaObject == null)
		{
			return;
		}
		UIWidget[] widgets = mCharaObject.GetComponentsInChildren<UIWidget>(true);
		for (int i = 0; i < widgets.Length; i++)
		{
			widgets[i].depth = depth + i;
		}
	}

	/// <summary>
	/// Back to the depth given to Init.
	/// </summary>
	public void ResetDepth()
	{
		SetDepth(mInitDepth);
	}

	/// <summary>
	/// Shows the hero as a black shape (not owned yet) or in its colours.
	/// </summary>
	public void SetEnabledSilhouette(bool enabled)
	{
		if (mCharaObject == null)
		{
			return;
		}
		foreach (UIWidget widget in mCharaObject.GetComponentsInChildren<UIWidget>(true))
		{
			float alpha = widget.color.a;
			widget.color = enabled ? new Color(0f, 0f, 0f, alpha) : new Color(1f, 1f, 1f, alpha);
		}
	}

	/// <summary>
	/// Fades the picture (alpha 0 to 1).
	/// </summary>
	public void UpDateTweenColorAlpha(float alpha)
	{
		if (mCharaObject == null)
		{
			return;
		}
		foreach (UIWidget widget in mCharaObject.GetComponentsInChildren<UIWidget>(true))
		{
			Color c = widget.color;
			c.a = alpha;
			widget.color = c;
		}
	}
}
