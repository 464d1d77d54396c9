/*
 * Holds four level effect objects, a star effect and a rim glow sprite for a reward icon. Nothing
 * here toggles them.
 */
using UnityEngine;

public class rewarditem : MonoBehaviour
{
    public UnityEngine.GameObject fx_level_0;
    public UnityEngine.GameObject fx_level_01;
    public UnityEngine.GameObject fx_level_1;
    public UnityEngine.GameObject fx_level_2;
    public UnityEngine.GameObject fx_star;
    public UISprite sprite_rim_glow;

    public void LinkUI()
    {
    }
}
