/*
 * Holds references for one PvP mode entry: an enter button, coming-soon, lock and open state
 * objects, title, mode and opening-time labels, and background art. Nothing here toggles the
 * states.
 */
using UnityEngine;

public class pvpmode : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_enter;
    public UnityEngine.GameObject pgo_coming_soon;
    public UnityEngine.GameObject pgo_lock;
    public UnityEngine.GameObject pgo_open;
    public UILabel label_coming_soon;
    public UILabel label_enter;
    public UILabel label_mode;
    public UILabel label_open_day;
    public UILabel label_open_time1;
    public UILabel label_open_time2;
    public UILabel label_title;
    public UISprite sprite_bg;
    public UISprite sprite_enter;
    public UITexture texture_bg;

    public void LinkUI()
    {
    }
}
