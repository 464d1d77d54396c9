using UnityEngine;

/// <summary>
/// Attribute detail pop-up (ui_new/ui_attribute_pop_tip). Subclasses fill the text for what they
/// describe; the close button only hides it, so it can be shown again.
/// </summary>
public class BaseAttriInfoPopTip : MonoBehaviour
{
    protected ui_attribute_pop_tip ui;

    public static T Create<T>(GameObject parent) where T : BaseAttriInfoPopTip
    {
        GameObject go = NGUITools.AddChildEx(parent, "ui_new/ui_attribute_pop_tip");
        T tip = go.AddComponent<T>();
        tip.ui = go.GetComponent<ui_attribute_pop_tip>();
        GenericHelper.NGUIOnClickSound(tip.ui.btn_close_rule.gameObject, tip.OnClose);
        return tip;
    }

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    private void OnClose(GameObject go)
    {
        Hide();
    }

    /// <summary>
    /// A caption that carries a {0} gets the value put in; a bare caption gets it appended.
    /// </summary>
    protected static string Line(string caption, object value)
    {
        if (caption != null && caption.Contains("{0}"))
        {
            return string.Format(caption, value);
        }
        return caption + " " + value;
    }
}
