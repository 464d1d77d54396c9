/*
 * Groups Inspector-assigned references to a slot's sprites, texture, labels and one effect object;
 * the class runs no logic itself.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class UIEquipSlot : MonoBehaviour
{
    public UISprite bg;

    public UITexture icon;

    public UISprite hint;

    public UILabel label;

    public UISprite sign;

    public UnityEngine.GameObject fx;

    public UILabel upgrade;

    public UISprite arrow;

}
