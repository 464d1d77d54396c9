/*
 * Holds editor-assigned buttons, a list parent and labels for ui_newunionwar_battlemarch; btn_back
 * and but_back are separate colliders.
 */
using UnityEngine;

public class ui_newunionwar_battlemarch : MonoBehaviour
{
    public BoxCollider btn_atk;
    public BoxCollider btn_back;
    public BoxCollider btn_nianya;
    public BoxCollider btn_profile;
    public BoxCollider btn_strick;
    public BoxCollider but_back;
    public GameObject pgo_pvplist;
    public UILabel label_bravely;
    public UILabel label_challengecost;
    public UILabel label_refresh_time;
}
