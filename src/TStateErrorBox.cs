/*
 * Creates a warning box with no parent and raises every child widget's depth by 200 so it draws
 * above lower-depth UI.
 */
using UnityEngine;
using System;

public class TStateErrorBox : TStateWarningBox
{
    public static TStateErrorBox Create(WarningBoxData data, Action<int> callback = null)
    {
        TStateErrorBox s = CreateTempState<TStateErrorBox>(null, data, callback);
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
