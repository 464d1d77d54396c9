/*
 * Creates a confirm box under the 2D NGUI root with depths raised by 220, above the 200 used by
 * the other boxes. If asked, it attaches the back key, and OnBackKey destroys the box and sets
 * eventid to 2.
 */
using UnityEngine;

public class TStateQuitBox : WidgetStateConfirmBox
{
    public static TStateQuitBox Create(object data, System.Action<int> action_destroy_me,bool _isBackKey)
    {
        TStateQuitBox s = WidgetState.CreateWidget<TStateQuitBox>(StateManager.share, StateManager.share.ngui_2d_root, data, action_destroy_me);
        if (_isBackKey)
        {
            WidgetStateBackKey.Attach(s.gameObject, s.OnBackKey);
        }
        return s;
    }
    protected override void SetDepth()
    {
        UIWidget[] objs = mUIRoot.GetComponentsInChildren<UIWidget>();
        foreach (UIWidget obj in objs)
        {
            obj.depth += 220;
        }
    }
    public override void OnBackKey(System.Action leftAction = null, System.Action rightAction = null)
    {
        DestroyMe();
        eventid = 2;
    }
}
