/*
 * Holds references for an account form with a username input and two password inputs. Its only
 * logic is Awake, which localizes seven caption labels from edStr and leaves the inputs untouched.
 */
using UnityEngine;

public class panel_singup : MonoBehaviour
{
    public UnityEngine.BoxCollider button_login;
    public UnityEngine.BoxCollider button_singup;
    public UIInput input_pw1;
    public UIInput input_pw2;
    public UIInput input_username;
    public UILabel mltext_account;
    public UILabel mltext_input_account;
    public UILabel mltext_input_password;
    public UILabel mltext_input_password_repeat;
    public UILabel mltext_password;
    public UILabel mltext_repeat_password;
    public UILabel mltext_signin;

    private void Awake()
    {
        // With no edStr instance, Awake returns at once, so none of the captions change.
        if (edStr.Inst == null)
        {
            return;
        }
        // Every caption is guarded by Unity's bool test, so a label left unassigned is skipped.
        // Nothing here reads or compares the two password inputs.
        if (mltext_account)
        {
            mltext_account.text = edStr.Inst.GetStr("panel_singup_mltext_account");
        }
        if (mltext_input_account)
        {
            mltext_input_account.text = edStr.Inst.GetStr("panel_singup_mltext_input_account");
        }
        if (mltext_input_password)
        {
            mltext_input_password.text = edStr.Inst.GetStr("panel_singup_mltext_input_password");
        }
        if (mltext_input_password_repeat)
        {
            mltext_input_password_repeat.text = edStr.Inst.GetStr("panel_singup_mltext_input_password_repeat");
        }
        if (mltext_password)
        {
            mltext_password.text = edStr.Inst.GetStr("panel_singup_mltext_password");
        }
        if (mltext_repeat_password)
        {
            mltext_repeat_password.text = edStr.Inst.GetStr("panel_singup_mltext_repeat_password");
        }
        if (mltext_signin)
        {
            mltext_signin.text = edStr.Inst.GetStr("panel_singup_mltext_signin");
        }
    }

    /// <summary>
    /// LinkUI is empty and does nothing.
    /// </summary>
    public void LinkUI()
    {
    }
}
