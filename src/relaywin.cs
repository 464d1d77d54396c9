/*
 * Holds references for a relay win view: three word effects, three title labels, rows of a and b
 * labels, and _double label and sprite variants for row 3. Nothing here fills them.
 */
using UnityEngine;

public class relaywin : MonoBehaviour
{
    public UnityEngine.GameObject fx_start_word01;
    public UnityEngine.GameObject fx_start_word02;
    public UnityEngine.GameObject fx_start_word03;
    public UILabel label_1a;
    public UILabel label_2a;
    public UILabel label_2b;
    public UILabel label_3a;
    public UILabel label_3a_double;
    public UILabel label_3b;
    public UILabel label_3b_double;
    public UILabel label_title_1;
    public UILabel label_title_2;
    public UILabel label_title_3;
    public UISprite sprite_3a_double;
    public UISprite sprite_3b_double;

    public void LinkUI()
    {
    }
}
