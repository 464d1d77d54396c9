/*
 * Holds five serialized GameObject references, four fx_ objects and pgo_bg, and LinkUI does
 * nothing.
 */
using UnityEngine;

public class ui_scene_hero_3d : MonoBehaviour
{
    public GameObject fx_effect;
    public GameObject fx_glow;
    public GameObject fx_glow_loop;
    public GameObject fx_yumao;
    public GameObject pgo_bg;

    public void LinkUI()
    {
    }

}
