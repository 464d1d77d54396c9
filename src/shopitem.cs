/*
 * Holds the name label and two sprites of a shopitem.
 */
using UnityEngine;

public class shopitem : MonoBehaviour
{
    public UILabel label_name;
    public UISprite sprite_bg;
    public UISprite sprite_lock;
}
