/*
 * Holds a boss intro's references: a 3D pivot, five labels, a sprite and a texture.
 */
using UnityEngine;

public class uiroot_worldboss_beginning : MonoBehaviour
{
    public GameObject pgo_pivot3d;
    public UILabel label_boss_info;
    public UILabel label_boss_level;
    public UILabel label_boss_name;
    public UILabel label_boss_name_2;
    public UILabel label_life;
    /// <summary>
    /// Pairs with label_life, which sits above it.
    /// </summary>
    public UISprite sprite_life_bar;
    public UITexture texture_boss_icon;
}
