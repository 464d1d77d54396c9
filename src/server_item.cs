/*
 * Holds two labels and two background sprites of a server_item row.
 */
using UnityEngine;

public class server_item : MonoBehaviour
{
    public UILabel label_mark;
    public UILabel label_name;
    public UISprite sprite_bg;
    public UISprite sprite_mark_bg;
}
