/*
 * Exposes GenericHelper's child search, click wiring and layer setting as extension methods on
 * GameObject, each a single forward that passes its arguments through unchanged, so both call
 * forms behave the same.
 */
using UnityEngine;

/// <summary>
/// GenericHelper's child lookups and click wiring in the extension form some screens call them in
/// (go.FindChildByName("x")).
/// </summary>
public static class GameObjectExtension
{
    /// <summary>
    /// The default of false is declared here, so an extension call without the flag searches only
    /// active children.
    /// </summary>
    public static GameObject FindChildByName(this GameObject go, string childname, bool includeInactive = false)
    {
        return GenericHelper.FindChildByName(go, childname, includeInactive);
    }

    /// <summary>
    /// T is limited to NGUI widget types; the search itself runs in GenericHelper.
    /// </summary>
    public static T FindChildWidgetByName<T>(this GameObject go, string childname, bool includeInactive = false) where T : UIWidget
    {
        return GenericHelper.FindChildWidgetByName<T>(go, childname, includeInactive);
    }

    public static GameObject FindChildByPartName(this GameObject go, string childPartName, bool includeInactive = false, bool isEqualsName = false)
    {
        return GenericHelper.FindChildByPartName(go, childPartName, includeInactive, isEqualsName);
    }

    /// <summary>
    /// soundName defaults to an empty string here and is handed to GenericHelper.NGUIOnClickSound,
    /// which decides what that means.
    /// </summary>
    public static void NGUIOnClickSound(this GameObject go, UIEventListener.VoidDelegate onClickCallBack, string soundName = "")
    {
        GenericHelper.NGUIOnClickSound(go, onClickCallBack, soundName);
    }

    public static void SetLayer(this GameObject root, string layername, bool includeInactive = false)
    {
        GenericHelper.SetLayer(root, layername, includeInactive);
    }
}
