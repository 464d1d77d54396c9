/*
 * Holds one button collider and two widget GameObjects, with no behaviour.
 */
using UnityEngine;

public class uiroot_win_pve_2d : MonoBehaviour
{
    public BoxCollider btn_ok;
    public GameObject widget_arenawin_1;
    public GameObject widget_chuangguanwin_1;
}
