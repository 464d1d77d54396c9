/*
 * A card slot component: each InitItem call looks up its child widgets and sets the frame sprite
 * from the card's upgrade value.
 */
using UnityEngine;
using Card2pb;

public class UnionBossHeroItem : MonoBehaviour
{   
    private UISprite spritekuang;
    private UISprite spritebg;
    private UILabel Label_IsActive;
    private UILabel Label_Level;
    private GameObject Sprite_times;


    void InitUI()
    {
        spritekuang = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "kuang");
        spritebg = GenericHelper.FindChildWidgetByName<UISprite>(this.gameObject, "SpriteAdd");
        Label_IsActive = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "Label_Jiabei");
        Sprite_times = GenericHelper.FindChildByName(this.gameObject, "Sprite_times");
        Label_Level = GenericHelper.FindChildWidgetByName<UILabel>(this.gameObject, "level");
    }
    public void InitItem(UserCardData ucd)
    {
        InitUI();
        // The frame sprite name is bg_ followed by the upgrade value, so upgrade 3 selects bg_3.
        int upgraded = ucd.upgrade;

        spritekuang.spriteName = "bg_" + upgraded;
    }
}
