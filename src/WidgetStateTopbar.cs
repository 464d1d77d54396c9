/*
 * Creates the top bar widget. Create builds the widget state and immediately instantiates its NGUI
 * prefab under uiParent, while OnEnter and OnUpdate do nothing and OnLeave destroys mUIRoot when
 * it is set.
 */
using UnityEngine;
using System;
using Card2pb;

public class WidgetStateTopbar : WidgetState
{
    public static WidgetStateTopbar share;


    public static WidgetStateTopbar Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        share = WidgetState.CreateWidget<WidgetStateTopbar>(state_parent, ui_parent, data, action_destroy_me);
        share.CreateNgui();
        return share;
    }

    public override void OnEnter()
    {

    }

    public override void OnLeave()
    {
        if (mUIRoot != null)
        {
            UnityEngine.Object.Destroy(mUIRoot);
        }
    }

    public override void OnUpdate()
    {
        
    }
 
    /// <summary>
    /// Loads ui_widget_topbar1 from Resources, names the instance top_bar, and anchors it to the
    /// state manager's NGUI 2D camera, so the prefab must carry a UIAnchor.
    /// </summary>
    public void CreateNgui() 
    {
        GameObject prefab = Resources.Load<GameObject>("ui_new/ui_widget_topbar1");
        uiroot = NGUITools.AddChild(uiParent, prefab);
        uiroot.name = "top_bar";
        UIAnchor uianchor = uiroot.GetComponent<UIAnchor>();
        uianchor.uiCamera = StateManager.share.ngui_2d_camera.GetComponent<Camera>();
    }
}
