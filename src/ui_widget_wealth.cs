/*
 * Groups the colliders, objects and labels of one panel as public fields for the Inspector to
 * fill; it sets no text and runs no logic of its own.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class ui_widget_wealth : MonoBehaviour
{
    /// <summary>
    /// Unity serializes these public fields by name, so renaming one clears the reference saved in
    /// the prefab or scene.
    /// </summary>
    public UnityEngine.BoxCollider btn_close;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_welcome;

    public UnityEngine.GameObject pgo_cost;

    public UnityEngine.GameObject pgo_note_panel;

    public UnityEngine.GameObject pgo_notesgrid;

    public UnityEngine.GameObject pgo_notesscrollview;

    /// <summary>
    /// The five transfer objects pair by suffix with label_transfer_num1 to label_transfer_num5,
    /// numbered from one, so code that builds these names from an index has to start at 1.
    /// </summary>
    public UnityEngine.GameObject pgo_transfer1;

    public UnityEngine.GameObject pgo_transfer2;

    public UnityEngine.GameObject pgo_transfer3;

    public UnityEngine.GameObject pgo_transfer4;

    public UnityEngine.GameObject pgo_transfer5;

    public UnityEngine.GameObject pgo_wealth_num;

    public UnityEngine.GameObject pgo_wealth_panel;

    public UILabel label_acquire_between;

    public UILabel label_acquire_vip;

    public UILabel label_content;

    public UILabel label_cost;

    public UILabel label_cost_num;

    public UILabel label_left_tme;

    public UILabel label_reward_multi;

    public UILabel label_transfer_num1;

    public UILabel label_transfer_num2;

    public UILabel label_transfer_num3;

    public UILabel label_transfer_num4;

    public UILabel label_transfer_num5;

    public UILabel label_wealth_title;

    public UILabel label_wealth_title1;

    public UILabel label_welcome_times;

    public UILabel label_welcome_wealth;

    public void LinkUI()
    {
    }

}
