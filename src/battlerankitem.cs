/*
 * Holds the labels and background sprite of a battlerankitem row, set in the editor.
 */
using UnityEngine;

public class battlerankitem : MonoBehaviour
{
    public UILabel label_playername;
    public UILabel label_rankkill;
    public UILabel label_ranklevel;
    public UILabel label_ranknum;
    public UILabel label_rankscore;
    public UILabel label_unionname;
    public UISprite sprite_bg;
}
