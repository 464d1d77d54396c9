/*
 * Holds serialized references to eight labels for one list entry; this class neither sets nor
 * reads any of them.
 */
using UnityEngine;

public class noticelistitem : MonoBehaviour
{
    public UILabel label_fightpoint;
    public UILabel label_intimacy;
    public UILabel label_level;
    public UILabel label_message;
    public UILabel label_name;
    public UILabel label_state;
    public UILabel label_vip;
    public UILabel label_youyuanren;

    public void LinkUI()
    {
    }
}
