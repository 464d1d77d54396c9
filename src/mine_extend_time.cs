/*
 * Holds serialized references to two labels and a UIToggle, and its LinkUI is empty.
 */
using UnityEngine;

public class mine_extend_time : MonoBehaviour
{
    public UILabel label_item;
    public UILabel label_vip;
    public UIToggle toggle_item;

    public void LinkUI()
    {
    }
}
