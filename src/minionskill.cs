/*
 * Holds serialized references to a background collider, three labels, three sprites and an icon
 * texture, and its LinkUI is empty.
 */
using UnityEngine;

public class minionskill : MonoBehaviour
{
    public BoxCollider btn_bg;
    public UILabel label_desc;
    public UILabel label_lock;
    public UILabel label_name;
    public UISprite sprite_highlight;
    public UISprite sprite_lock;
    public UISprite sprite_rim;
    public UITexture texture_icon;

    public void LinkUI()
    {
    }
}
