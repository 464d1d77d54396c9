using UnityEngine;

/// <summary>
/// Binds the widgets of the text dialogue prefab (dialog_text).
/// </summary>
public class dialog_text : MonoBehaviour
{
    public UILabel label_button_skip;
}
