/*
 * Creates a confirm box under the 2D NGUI root whose SetDepth raises every child widget's depth by
 * 200, so it draws above lower-depth UI.
 */
using UnityEngine;

public class TStateRetryBox : WidgetStateConfirmBox
{
    public static TStateRetryBox Create(object data, System.Action<int> action_destroy_me)
    {
        TStateRetryBox s = WidgetState.CreateWidget<TStateRetryBox>(StateManager.share, StateManager.share.ngui_2d_root, data, action_destroy_me);
        return s;
    }

    protected override void SetDepth()
    {
        UIWidget[] objs = mUIRoot.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget obj in objs)
        {
            obj.depth += 200;
        }
    }
}
