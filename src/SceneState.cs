/*
 * Base for scene states that own child states and one UI root. Children are found or created by
 * type through AddChild and GetChild, each on its own GameObject under this state's transform.
 * CreateUIRoot adds a prefab under the UI parent, and OnLeave leaves the current child and
 * destroys that root.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public abstract class SceneState : BaseState
{
    public const string Guild = "Guild";
    protected GameObject mUIRoot;
    protected GameObject mUiParent;

	protected List<SceneState> mStateChildren = new List<SceneState>();

    protected SceneState()
    {
    }

    public GameObject uiParent
    {
        get
        {
            return mUiParent;
        }
        set
        {
            mUiParent = value;
        }
    }

    public GameObject uiroot
    {
        get
        {
            return mUIRoot;
        }
        set
        {
            mUIRoot = value;
        }
    }

	/// <summary>
	/// Reuses an existing child of type T or creates one on a new GameObject named after the type;
	/// in both cases the UI parent is replaced with the one given.
	/// </summary>
	public T AddChild<T>(GameObject uiparent) where T : SceneState
	{
		T state = GetChild<T>();
		if(state == null)
		{
			string state_name = (typeof(T)).Name;
			GameObject obj = new GameObject(state_name);
			state = obj.AddComponent<T>();
			state.transform.parent = this.transform;

			state.stateParent = this;
			this.mStateChildren.Add(state);
		}

        state.mUiParent = uiparent;

		return state;
	}

	public void ChangeState<T>()where T : SceneState
	{
        T childstate = this.GetChild<T>();
        if (childstate == null)
        {
			Debug.LogError((typeof(T)).Name + " not found", this);
            return;
        }

        ChangeState(childstate);
    }

	/// <summary>
	/// The as cast also matches subclasses of T, and the first match in insertion order wins.
	/// </summary>
	public T GetChild<T>() where T : SceneState
	{
		foreach(SceneState state in mStateChildren)
		{
			T r_state = state as T;
			if(r_state != null)
			{
				return r_state;
			}
		}

		return null;
	}

	public void RemoveChild(SceneState child)
	{
		// Acts only on registered children, and destroys the child's GameObject along with
		// removing it.
		if(mStateChildren.Contains(child))
		{
			mStateChildren.Remove(child);
			if(child != null)
			{
				UnityEngine.GameObject.Destroy(child.gameObject);
			}
		}
	}

	/// <summary>
	/// 	 移除所有子状态
	/// </summary>
	public void RemoveChildren()
	{
        foreach (SceneState child in mStateChildren)
        {
            if (child != null)
            {
                UnityEngine.GameObject.Destroy(child.gameObject);
            }
        }
        mStateChildren.Clear();
	}

    protected virtual void CreateUIRoot(string name)
    {
        // Falls back to the 2D NGUI root when no parent was set, and keeps it in uiParent.
        if (uiParent == null)
        {
            uiParent = StateManager.share.ngui_2d_root;
        }

        uiroot = NGUITools.AddChildEx(uiParent, name);

        // The true argument includes inactive anchors, so every anchor is pointed at the 2D
        // camera.
        UIAnchor[] anchors = uiroot.transform.GetComponentsInChildren<UIAnchor>(true);

        foreach (UIAnchor anchor in anchors)
        {
            anchor.uiCamera = StateManager.share.ngui_2d_camera;
        }
    }

    public override void OnLeave()
    {
        // The current child leaves before this state's UI root is destroyed.
        if (mCurrent != null)
        {
            mCurrent.OnLeave();
            mCurrent = null;
        }
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
            mUIRoot = null;
        }

    }
}
