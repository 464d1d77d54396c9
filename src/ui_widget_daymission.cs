/*
 * Holds a daily panel's references and no logic: six BoxColliders, a UIGrid, eight UILabels and a
 * UISlider.
 */
using UnityEngine;

public class ui_widget_daymission : MonoBehaviour
{
    /// <summary>
    /// btn_box1 to btn_box5 match label_reward1 to label_reward5 by number.
    /// </summary>
    public BoxCollider btn_box1;
    public BoxCollider btn_box2;
    public BoxCollider btn_box3;
    public BoxCollider btn_box4;
    public BoxCollider btn_box5;
    public BoxCollider btn_close;
    public UIGrid grid_daily;
    public UILabel label_active;
    public UILabel label_main_title;
    public UILabel label_reward1;
    public UILabel label_reward2;
    public UILabel label_reward3;
    public UILabel label_reward4;
    public UILabel label_reward5;
    public UISlider slider_active;
}
