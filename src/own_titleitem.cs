/*
 * Awake fills mltext_attr and mltext_cond with strings that edStr.Inst.GetStr returns for fixed
 * keys. The other serialized fields are only held for other code.
 */
using UnityEngine;

public class own_titleitem : MonoBehaviour
{
    public BoxCollider btn_status;
    public UILabel label_attr;
    public UILabel label_attr2;
    public UILabel label_cond;
    public UILabel label_status;
    public UILabel label_timeout;
    public UILabel mltext_attr;
    public UILabel mltext_cond;
    public UITexture texture_title;

    private void Awake()
    {
        // If edStr.Inst is null, both labels keep the text stored in the prefab.
        if (edStr.Inst != null)
        {
            // A UnityEngine.Object in a condition is false when it is unassigned or destroyed, so
            // a prefab without this label skips it instead of throwing.
            if (mltext_attr)
            {
                mltext_attr.text = edStr.Inst.GetStr("widget_own_TitleItem_1_mltext_attr");
            }
            if (mltext_cond)
            {
                mltext_cond.text = edStr.Inst.GetStr("widget_own_TitleItem_1_mltext_cond");
            }
        }
    }

    public void LinkUI()
    {
    }
}
