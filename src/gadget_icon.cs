using UnityEngine;

/// <summary>
/// Gadget bundling the sprites, labels, textures and effect object of one icon, each reached
/// through a field set in the inspector.
/// </summary>
public class gadget_icon : Gadget
{
    public UISprite sprite_bg_normal;
    public UISprite sprite_rim_normal;
    public UITexture texture_image_normal;
    public UISprite sprite_image_normal;
    public UISprite sprite_star_normal;
    public UILabel label_number_normal;
    public UISprite sprite_rank;
    public UISprite sprite_left_mark;
    public UILabel label_left_mark;
    public UILabel label_number_level;
    public UISprite sprite_hint;
    public GameObject fx_skill_kuang2;
}
