/*
 * Holds serialized references to a button collider, three effect objects, two marker objects,
 * three labels and an icon texture, and no code here sets them.
 */
using UnityEngine;

public class mineicon : MonoBehaviour
{
    public BoxCollider btn_mine;
    public GameObject fx_1;
    public GameObject fx_2;
    public GameObject fx_3;
    public GameObject pgo_pick;
    public GameObject pgo_protect;
    public UILabel label_countdown;
    public UILabel label_name;
    public UILabel label_union_name;
    public UITexture texture_icon;

    public void LinkUI()
    {
    }
}
