/*
 * Holds serialized references to one button collider and three labels, and its LinkUI is empty.
 */
using UnityEngine;

public class minehistory : MonoBehaviour
{
    public BoxCollider btn_revenge;
    public UILabel label_item;
    public UILabel label_revenge;
    public UILabel label_time;

    public void LinkUI()
    {
    }
}
