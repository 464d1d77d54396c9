using UnityEngine;

/// <summary>
/// On Awake, fills eight mltext labels from edStr.Inst.GetStr using keys built from
/// panel_login_mltext_ plus a suffix, and skips any label that is unassigned or destroyed. With no
/// edStr.Inst, the prefab text stays. The seven button colliders, both inputs and
/// label_login_overrude are held for other code.
/// </summary>
public class panel_login : MonoBehaviour
{
    public BoxCollider button_cacheclear;
    public BoxCollider button_data;
    public BoxCollider button_debuglogin;
    public BoxCollider button_fastlogin;
    public BoxCollider button_ok;
    public BoxCollider button_ok_override;
    public BoxCollider button_singup;
    /// <summary>
    /// Both inputs are only exposed here, and Awake never reads or clears them.
    /// </summary>
    public UIInput input_pw;
    public UIInput input_username;
    public UILabel label_login_overrude;
    public UILabel mltext_account;
    public UILabel mltext_cacheclear;
    public UILabel mltext_enter_account;
    public UILabel mltext_enter_password;
    public UILabel mltext_kuaisudenglu;
    public UILabel mltext_login;
    public UILabel mltext_password;
    public UILabel mltext_signin;

    /// <summary>
    /// Runs once when the object loads, and this class does not re-localize the labels later.
    /// </summary>
    private void Awake()
    {
        // When edStr.Inst is null, every label keeps the text stored in the prefab.
        if (edStr.Inst != null)
        {
            // Each label is tested on its own, so a prefab lacking some labels still gets the rest
            // filled.
            if (mltext_account)
            {
                mltext_account.text = edStr.Inst.GetStr("panel_login_mltext_account");
            }
            if (mltext_cacheclear)
            {
                mltext_cacheclear.text = edStr.Inst.GetStr("panel_login_mltext_cacheclear");
            }
            if (mltext_enter_account)
            {
                mltext_enter_account.text = edStr.Inst.GetStr("panel_login_mltext_enter_account");
            }
            if (mltext_enter_password)
            {
                mltext_enter_password.text = edStr.Inst.GetStr("panel_login_mltext_enter_password");
            }
            if (mltext_kuaisudenglu)
            {
                // The key suffix KuaiSuDengLu is mixed-case while the field name is lowercase, so
                // the key cannot be built from the field name.
                mltext_kuaisudenglu.text = edStr.Inst.GetStr("panel_login_mltext_KuaiSuDengLu");
            }
            if (mltext_login)
            {
                mltext_login.text = edStr.Inst.GetStr("panel_login_mltext_login");
            }
            if (mltext_password)
            {
                mltext_password.text = edStr.Inst.GetStr("panel_login_mltext_password");
            }
            if (mltext_signin)
            {
                mltext_signin.text = edStr.Inst.GetStr("panel_login_mltext_signin");
            }
        }
    }

    public void LinkUI()
    {
    }
}
