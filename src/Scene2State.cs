/*
 * Scene base that keeps its states in a dictionary keyed by concrete type, with one Current state
 * at a time. ChangeState2 calls OnLeave on the current state, then enters the state registered for
 * T.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Scene2State : SceneState
{
    protected Scene2State()
    {
    }

    public Dictionary<Type, BaseState2> stateList { get; set; }

    public BaseState2 Current { get; protected set; }

    public void AddState<T>(BaseState2 state) where T : BaseState2
    {
        state.Owner = this;
        // Keyed by runtime type, not T; stateList must already be assigned, and registering a type
        // twice makes Add throw.
        stateList.Add(state.GetType(), state);
    }

    public T ChangeState2<T>() where T : BaseState2
    {
        if (Current != null)
        {
            Current.OnLeave();
        }

        BaseState2 state = null;
        stateList.TryGetValue(typeof(T), out state);
        if (state != null)
        {
            Current = state;
            Current.OnEnter();

            return Current as T;
        }
        Debug.LogError("找不到目标State: " + typeof(T));
        // OnLeave has already run, but Current still refers to the state that was left.
        return null;
    }
}
