/*
 * Shows a whole-second countdown in a UILabel on a new child object, counting down by frame time.
 * When time runs out it destroys its object and runs the end action once.
 */
using System;
using UnityEngine;

/// <summary>
/// A big countdown (3, 2, 1) shown before a fight starts; when it ends it removes itself and runs
/// its action.
/// </summary>
public class UICounterdown : MonoBehaviour
{
    private UILabel mLabel;
    private float mLeft;
    private Action mOnEnd;

    public static UICounterdown Attach(GameObject parent, float seconds, Action onEnd)
    {
        if (parent == null)
        {
            // A null parent puts the countdown under the 2D root.
            parent = StateManager.share.ngui_2d_root;
        }
        GameObject go = NGUITools.AddChild(parent);
        go.name = "counterdown";
        UICounterdown counter = go.AddComponent<UICounterdown>();
        counter.mLabel = go.AddComponent<UILabel>();
        counter.mLeft = seconds;
        counter.mOnEnd = onEnd;
        counter.Show();
        return counter;
    }

    void Update()
    {
        mLeft -= Time.deltaTime;
        // The label is not updated on the final frame, so it never shows 0.
        if (mLeft > 0f)
        {
            Show();
            return;
        }
        // The action is cleared before Destroy, so it runs at most once.
        Action onEnd = mOnEnd;
        mOnEnd = null;
        Destroy(gameObject);
        if (onEnd != null)
        {
            onEnd();
        }
    }

    private void Show()
    {
        // The value is rounded up: 2.3 seconds left shows "3" and 0.4 shows "1", so a 3-second
        // count shows 3, 2, 1.
        mLabel.text = Mathf.CeilToInt(mLeft).ToString();
    }
}
