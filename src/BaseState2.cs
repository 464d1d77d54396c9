using UnityEngine;

/// <summary>
/// A screen of a Scene2State: a plain object owned by the scene, which enters and leaves it and
/// runs its coroutines. Its UI root is made once and kept until Release.
/// </summary>
public abstract class BaseState2
{
	public Scene2State Owner { get; set; }

	protected GameObject uiroot;

	public virtual void OnEnter()
	{
	}

	public virtual void OnLeave()
	{
	}

	public virtual void OnUpdate()
	{
	}

	public virtual void Release()
	{
		if (uiroot != null)
		{
			Object.Destroy(uiroot);
			uiroot = null;
		}
	}

	/// <summary>
	/// Makes the UI from the prefab under the owner's UI parent (the shared 2D root when it has
	/// none) and points its anchors at the 2D camera.
	/// </summary>
	protected void CreateUIRoot(string name)
	{
		GameObject parent = Owner != null ? Owner.uiParent : null;
		if (parent == null)
		{
			parent = StateManager.share.ngui_2d_root;
		}

		uiroot = NGUITools.AddChildEx(parent, name);

		UIAnchor[] anchors = uiroot.transform.GetComponentsInChildren<UIAnchor>(true);
		foreach (UIAnchor anchor in anchors)
		{
			anchor.uiCamera = StateManager.share.ngui_2d_camera;
		}
	}
}
