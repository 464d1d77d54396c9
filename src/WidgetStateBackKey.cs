/*
 * Keeps a static stack of back-key components. Attach adds one to a widget's GameObject with that
 * widget's back-key callback, pushes it and makes it current. When one is destroyed it is removed
 * from the stack, and the last remaining entry becomes current, or none does.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WidgetStateBackKey : MonoBehaviour
{
    private static WidgetStateBackKey instance;
    private Action<Action,Action> OnBackKey;

    private static List<WidgetStateBackKey> backStateList = new List<WidgetStateBackKey>();

    private static WidgetStateBackKey currentBackKeyState = null;

    internal static void Attach(GameObject gameObject, Action<Action,Action> action)
    {
        instance = gameObject.AddComponent<WidgetStateBackKey>();
        instance.OnBackKey = action;
        backStateList.Add(instance);
        currentBackKeyState = instance;
    }

    private void Update()
    {
        if (this != currentBackKeyState)
        {
            return;
        }
    }

    private void OnDestroy()
    {
        if (backStateList.Contains(this))
        {
            backStateList.Remove(this);
            // Focus returns to the most recently attached survivor, that is, the widget beneath.
            if (backStateList.Count > 0)
            {
                currentBackKeyState = backStateList[backStateList.Count - 1];
            }
            else
            {
                currentBackKeyState = null;
            }
        }
    }
}
