/*
 * Holds serialized references to three colliders, a prefix object, five labels and a sprite. It
 * has no Awake, so this class localizes no text.
 */
using UnityEngine;

public class panel_hero_introduce : MonoBehaviour
{
    public BoxCollider btn_close;
    public BoxCollider collider_desc2;
    public BoxCollider collider_skill_desc;
    public GameObject pgo_prefix;
    public UILabel label_desc1;
    public UILabel label_desc2;
    public UILabel label_name;
    public UILabel label_skill_desc;
    public UILabel label_skill_name;
    public UISprite sprite_rare;

    public void LinkUI()
    {
    }
}
