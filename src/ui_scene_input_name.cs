/*
 * Holds nine serialized references: two colliders, one GameObject, four labels, a sprite and a
 * texture. LinkUI has an empty body.
 */
using UnityEngine;

public class ui_scene_input_name : MonoBehaviour
{
    public BoxCollider but_decide;
    public BoxCollider but_rand;
    public GameObject pgo_input_nickname;
    public UILabel label_decide;
    public UILabel label_input_nickname;
    public UILabel label_selif;
    public UILabel label_title;
    public UISprite sprite_title;
    public UITexture texture_background;

    public void LinkUI()
    {
    }

}
