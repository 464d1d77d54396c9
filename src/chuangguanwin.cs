/*
 * Holds editor-assigned references for chuangguanwin: three effect objects, a hero slot, six drop
 * item widgets, five level-up hero widgets, and labels and a texture for the player.
 */
using UnityEngine;

public class chuangguanwin : MonoBehaviour
{
    public GameObject fx_start_word01;
    public GameObject fx_start_word02;
    public GameObject fx_start_word03;
    public GameObject pgo_hero;
    /// <summary>
    /// Each numbered widget is its own field, so adding another slot needs a new field assigned in
    /// the editor.
    /// </summary>
    public GameObject widget_dropitem_01;
    public GameObject widget_dropitem_02;
    public GameObject widget_dropitem_03;
    public GameObject widget_dropitem_04;
    public GameObject widget_dropitem_05;
    public GameObject widget_dropitem_06;
    public GameObject widget_lvuphero_1;
    public GameObject widget_lvuphero_2;
    public GameObject widget_lvuphero_3;
    public GameObject widget_lvuphero_4;
    public GameObject widget_lvuphero_5;
    public UILabel label_exp;
    public UILabel label_level;
    public UILabel label_money;
    public UILabel label_playername;
    public UITexture texture_player;
}
