/*
 * Holds editor-assigned labels for arenawin in three titled groups numbered 1 to 3, plus a doubled
 * label and sprite.
 */
using UnityEngine;

public class arenawin : MonoBehaviour
{
    public UILabel label_1a;
    public UILabel label_2a;
    public UILabel label_2b;
    public UILabel label_3a;
    public UILabel label_3b;
    public UILabel label_3b_double;
    public UILabel label_3c;
    public UILabel label_title_1;
    public UILabel label_title_2;
    public UILabel label_title_3;
    public UISprite sprite_double;
}
