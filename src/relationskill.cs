/*
 * Holds a background button, four hero Gadget slots, name, description and active labels, and a
 * highlight sprite; LinkUI is empty.
 */
using UnityEngine;

public class relationskill : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_bg;
    public Gadget gadget_hero_1;
    public Gadget gadget_hero_2;
    public Gadget gadget_hero_3;
    public Gadget gadget_hero_4;
    public UILabel label_active;
    public UILabel label_desc;
    public UILabel label_name;
    public UISprite sprite_highlight;

    public void LinkUI()
    {
    }
}
