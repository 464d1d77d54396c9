/*
 * Shows the social binding panel that WidgetStateUserInfoBase opens for the fenvevia third-party
 * type. Create stores the instance in share and OnLeave clears it. The bind button starts binding
 * only when the social network helper reports no existing bind, and Unity's Update grays that
 * button's sprite once a bind exists.
 */
using System;
using Card2pb;
using UnityEngine;
using Color = UnityEngine.Color;

public class WidgetStateUserInfoBind : WidgetState
{
    public static WidgetStateUserInfoBind Create(SceneState state_parent, GameObject ui_parent, bool mask_exsit = false, object data = null, Action<int> action_destroy_me = null)
    {
        WidgetStateUserInfoBind.share = WidgetState.CreateWidget<WidgetStateUserInfoBind>(state_parent, ui_parent, data, action_destroy_me);
        return WidgetStateUserInfoBind.share;
    }

    public override void OnUpdate()
    {
    }

    /// <summary>
    /// OnUpdate is empty, so this Unity per-frame Update does the polling; once set, the gray color
    /// stays, since nothing here restores it.
    /// </summary>
    private void Update()
    {
        // 设置xx绑定的状态
        if (SocialNetworkFactory.getSocialNetworkHelper().IsBind())
        {
            GenericHelper.FindChildWidgetByName<UISprite>(mUIRoot, "facebook_bind", false).color = Color.gray;
        }
    }

    public override void OnEnter()
    {
        this.CreateUI();
    }

    public override void OnLeave()
    {
        WidgetStateUserInfoBind.share = null;
        if (this.mUIRoot != null)
        {
            UnityEngine.Object.Destroy(this.mUIRoot);
        }
    }

    private void CreateUI()
    {
        this.CreateUIRoot("ui_new/ui_widget_binding");
        GenericHelper.NGUIOnClickSound(this.mUIRoot, "fan_group", new UIEventListener.VoidDelegate(this.OnBtnFanGroup), string.Empty);
        GenericHelper.NGUIOnClickSound(this.mUIRoot, "facebook_bind", new UIEventListener.VoidDelegate(this.OnBtnFbBind), string.Empty);
        GenericHelper.NGUIOnClick(this.mUIRoot, "btn_back", new UIEventListener.VoidDelegate(this.OnBtnBack));
    }

    private void OnBtnFbBind(GameObject go)
    {
        // 未绑定过才能绑定
        if (!SocialNetworkFactory.getSocialNetworkHelper().IsBind())
        {
            SocialNetworkFactory.getSocialNetworkHelper().Bind();
        }
    }

    private void OnBtnFanGroup(GameObject go)
    {
        Application.OpenURL("https://fangroup.example/community");
    }

    private void OnBtnBack(GameObject go)
    {
        this.DestroyMe();
    }

    public static WidgetStateUserInfoBind share;

    private UIInput m_input;
}
