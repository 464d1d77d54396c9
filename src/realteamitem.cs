/*
 * Holds an icon button, damage, score and skill labels, a bar sprite and an MVP texture for one
 * team entry.
 */
using UnityEngine;

public class realteamitem : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_icon;
    public UILabel label_dmg;
    public UILabel label_scorenum;
    public UILabel label_skillnum;
    public UISprite sprite_bar;
    public UITexture texture_mvp;

    public void LinkUI()
    {
    }
}
