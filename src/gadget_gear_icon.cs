using UnityEngine;

/// <summary>
/// Gadget holding references to gem slots, an icon and two effect objects.
/// </summary>
public class gadget_gear_icon : Gadget
{
    public gadget_gem_slot[] gadget_gem_slots;
    public gadget_icon gadget_icon;

    public GameObject fx_icon_shua_yellow;
    public GameObject fx_icon_wash_orange;
}
