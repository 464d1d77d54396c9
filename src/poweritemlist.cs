/*
 * Holds references for a power list row. Powerscrollview shows pgo_powertype as a header and hides
 * pgo_poweritem, while the six widget_poweritem slots are plain references.
 */
using UnityEngine;

public class poweritemlist : MonoBehaviour
{
    public UnityEngine.GameObject pgo_poweritem;
    public UnityEngine.GameObject pgo_powertype;
    public UnityEngine.GameObject widget_poweritem_0;
    public UnityEngine.GameObject widget_poweritem_1;
    public UnityEngine.GameObject widget_poweritem_2;
    public UnityEngine.GameObject widget_poweritem_3;
    public UnityEngine.GameObject widget_poweritem_4;
    public UnityEngine.GameObject widget_poweritem_5;

    public void LinkUI()
    {
    }
}
