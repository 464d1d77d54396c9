/*
 * Holds editor-assigned references for activity_titleitem, with the same fields as achieve.
 */
using UnityEngine;

public class activity_titleitem : MonoBehaviour
{
    public BoxCollider btn_status;
    public UILabel label_attr;
    public UILabel label_cond;
    public UILabel label_status;
    public UILabel label_timeout;
    public UITexture texture_title;
}
