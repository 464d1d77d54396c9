/*
 * Creates short-lived scene states as components on new child GameObjects. Each one is wired to a
 * UI parent, a parent state, arbitrary data and an optional teardown callback, then entered
 * immediately. DestroyMe undoes this in order: callback, OnLeave, then destruction of the owning
 * GameObject.
 */
using System;
using UnityEngine;

public abstract class TempState : SceneState
{
	//add mono scripts to game object tagged by mTag
	public static string mTag = "TempState";

	protected System.Action<int> mDestroyAction;
	protected int eventid;
	protected TempState()
	{
	}

	public object data
	{
		get;
		set;
	}

    /// <summary>
	/// Destroies the go itself and release all memery.
    /// </summary>
    public virtual void DestroyMe()
    {
		// The callback receives eventid before OnLeave runs.
		if (mDestroyAction != null)
		{
			mDestroyAction.Invoke(eventid);
		}
		OnLeave();
		// Unity's overloaded equality reports a destroyed component as null, so the GameObject is
		// destroyed only while this component is still alive.
		if (this != null)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
    }

	public static T CreateTempState<T>(SceneState parent, object data,System.Action<int> actionWhenDestroyme) where T : TempState
    {
		T t = CreateTempState<T>(StateManager.share.ngui_2d_root ,parent, data, actionWhenDestroyme);
        return t;
    }

	public static T CreateChild<T>(GameObject parentObj, SceneState parentState,object data) where T : TempState 
	{
		T t = CreateTempState<T>(parentObj, parentState, data, null);
		return t;
	}

	public static T CreateTempState<T>(GameObject parentObj, 
		SceneState parent, 
		object data,
        System.Action<int> actionWhenDestroyme
        ) where T : TempState
	{
		GameObject go;
		// Without a parent state, the object hangs under the StateManager; uiParent is set
		// separately and may differ from the hierarchy parent.
		if (parent == null)
		{
			go = NGUITools.AddChild(StateManager.share.gameObject);
		}
		else
		{
			go = NGUITools.AddChild(parent.gameObject);
		}
		T t = go.AddComponent<T>();
		t.gameObject.name = typeof(T).ToString();
        t.uiParent = parentObj;
		t.stateParent = parent;
		t.mDestroyAction = actionWhenDestroyme;
		t.data = data;

		//record the tag
		go.tag = mTag;

		// Every field, including data, is assigned before OnEnter, so the state can read them on
		// entry.
		t.OnEnter();

		return t;
	}
}
