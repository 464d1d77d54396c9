/*
 * Holds serialized references for one entry: two button colliders, a star container, three star
 * sprites, four labels, a background sprite and an icon texture, none of which this class sets.
 */
using UnityEngine;

public class membericon : MonoBehaviour
{
    public BoxCollider btn_challenge;
    public BoxCollider btn_member;
    public GameObject pgo_member_star;
    public UILabel label_challenge;
    public UILabel label_member_level;
    public UILabel label_member_name;
    public UILabel label_member_power;
    public UISprite sprite_bg;
    public UISprite sprite_star1;
    public UISprite sprite_star2;
    public UISprite sprite_star3;
    public UITexture texture_member_icon;

    public void LinkUI()
    {
    }
}
