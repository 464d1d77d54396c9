using System;
using Card2pb;
using UnityEngine;

/// <summary>
/// Binds the quick-start account to a name and password (prefab panel_binding,
/// Account/accountBind), so it can be signed in on another device. The same rules as sign-up
/// apply: six characters at least, both password entries alike.
/// </summary>
public class TStateBinding : TempState
{
    private panel_binding ui;

    public static TStateBinding Create(SceneState parent, object data, Action<int> callback)
    {
        return CreateTempState<TStateBinding>(parent, data, callback);
    }

    public override void OnEnter()
    {
        uiParent = StateManager.share.ngui_top_panel;
        CreateUIRoot("panel_binding");
        ui = mUIRoot.GetComponent<panel_binding>();
        GenericHelper.NGUIOnClickSound(ui.button_binding.gameObject, OnBind);
        GenericHelper.NGUIOnClickSound(ui.but_close.gameObject, go => DestroyMe());
        GenericHelper.NGUIOnClickSound(ui.btn_mask.gameObject, go => DestroyMe());
        WidgetStateBackKey.Attach(gameObject, OnBackKey);
    }

    public override void OnBackKey(Action leftAction = null, Action rightAction = null)
    {
        DestroyMe();
    }

    private void OnBind(GameObject go)
    {
        string name = ui.input_username.value ?? string.Empty;
        string pw = ui.input_pw.value ?? string.Empty;
        string pw2 = ui.input_pw1.value ?? string.Empty;
        string error = null;
        if (name.Length < 6)
        {
            error = MLString.Text00500 + "\n\n" + MLString.Text00501;
        }
        else if (pw.Length < 6)
        {
            error = MLString.Text00502 + "\n\n" + MLString.Text00503;
        }
        else if (pw != pw2)
        {
            error = MLString.Text00504;
        }
        if (error != null)
        {
            TStateWarningBox.Create(new WarningBoxData { head = MLString.Text00451, body = error });
            return;
        }
        RegisterRequest request = new RegisterRequest();
        request.name = name;
        request.password = pw;
        request.device_id = SystemInfo.deviceUniqueIdentifier;
        request.platform = Config.Get().Platform.ToString();
        WWWRequestHelper.SendRequest2<RegisterRequest, PublicResponse>(WWWURL.accountBind, request, response =>
        {
            if (response.status)
            {
                GameRuntimeData.isBinding = true;
                // the device logs in by the bound name from now on, as after a sign-up
                GameInfoDatabase.SetAccountInfo(name, pw);
                DestroyMe();
            }
            else
            {
                TStateWarningBox.Create(new WarningBoxData { head = MLString.Text00484, body = MLString.Text00485 });
            }
        }, true, true, 100f);
    }
}
