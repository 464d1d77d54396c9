using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A state of the state machine: a component whose children are states too. At most one child is
/// current; ChangeState leaves it and enters the next. Changes are kept in a history so that
/// RollbackState can return to the state shown before, and a state entered with a back state can
/// return straight to it.
/// </summary>
public class BaseState : MonoBehaviour
{
	public BaseState stateParent;

	protected BaseState mCurrent;

	/// <summary>
	/// The state to go back to (ExecuteBackState); set by ChangeState's backState.
	/// </summary>
	public BaseState last;

	private List<BaseState> mHistory = new List<BaseState>();

	public BaseState current
	{
		get
		{
			return mCurrent;
		}
	}

	public virtual void OnEnter()
	{
	}

	public virtual void OnLeave()
	{
	}

	public virtual void OnUpdate()
	{
	}

	/// <summary>
	/// Asks whether to quit the game. leftAction runs when the player stays, rightAction before
	/// the game quits.
	/// </summary>
	public virtual void OnBackKey(Action leftAction = null, Action rightAction = null)
	{
		MessageBoxMgr.instance.PopQuitDialog(MLString.Text00489, MLString.Text00490, MLString.Text_QuXiao, MLString.Text_QueDing, leftAction, () =>
		{
			if (rightAction != null)
			{
				rightAction();
			}
			Application.Quit();
		});
	}

	/// <summary>
	/// Leaves the current child (which forgets its own history) and enters state (none: only
	/// leaves). With record the state left goes into the history; when state is already in it, the
	/// history is cut back to before it.
	/// backState is where state's ExecuteBackState returns to; keepBackState leaves the one it has.
	/// </summary>
	public void ChangeState(BaseState state = null, bool record = true, BaseState backState = null, bool keepBackState = false)
	{
		BaseState leaving = mCurrent;
		if (leaving != null)
		{
			leaving.OnLeave();
			leaving.mHistory.Clear();
		}

		int index = state != null ? mHistory.IndexOf(state) : -1;
		if (index >= 0)
		{
			mHistory.RemoveRange(index, mHistory.Count - index);
		}
		else if (record && leaving != state)
		{
			mHistory.Add(leaving);
		}

		mCurrent = state;
		if (state != null)
		{
			if (!keepBackState)
			{
				state.last = backState;
			}
			state.OnEnter();
		}
	}

	public bool CanRollback()
	{
		return mHistory.Count > 0;
	}

	/// <summary>
	/// Returns to the state shown before the current one; with no history the current one is left.
	/// </summary>
	public void RollbackState()
	{
		BaseState previous = null;
		if (mHistory.Count > 0)
		{
			previous = mHistory[mHistory.Count - 1];
			mHistory.RemoveAt(mHistory.Count - 1);
		}
		ChangeState(previous, false, null, true);
	}

	public bool CanBackState()
	{
		return last != null && stateParent != null;
	}

	public void ExecuteBackState()
	{
		BaseState back = last;
		last = null;
		stateParent.ChangeState(back, false);
	}

	/// <summary>
	/// Adds a child state (or returns the one of type T already there) whose UI goes under the
	/// shared 2D root.
	/// </summary>
	public T AddChild<T>() where T : SceneState
	{
		return ((SceneState)this).AddChild<T>(null);
	}
}
