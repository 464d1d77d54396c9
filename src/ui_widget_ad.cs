/*
 * Holds two clickable BoxColliders, each with its own label, and a content label.
 */
using UnityEngine;

public class ui_widget_ad : MonoBehaviour
{
    public BoxCollider btn_left;
    public BoxCollider btn_right;
    public UILabel label_content;
    public UILabel label_left;
    public UILabel label_right;
}
