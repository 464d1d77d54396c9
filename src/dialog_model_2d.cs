/*
 * Holds two selection labels and a cover sprite for dialog_model_2d.
 */
using UnityEngine;

public class dialog_model_2d : MonoBehaviour
{
    public UILabel label_select1;
    public UILabel label_select2;
    public UISprite sprite_cover;
}
