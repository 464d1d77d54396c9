/*
 * Holds inspector-assigned references for a relation panel. Its only logic is Awake, which fills
 * the seven mltext_ caption labels from the edStr string table.
 */
using UnityEngine;

public class panel_relation : MonoBehaviour
{
    /// <summary>
    /// Buttons, hero head widgets and the label_ fields are plain references, and nothing in this
    /// class writes them.
    /// </summary>
    public BoxCollider btn_relation_title;
    public BoxCollider btn_relation1;
    public BoxCollider btn_relation2;
    public BoxCollider btn_relation3;
    public GameObject widget_heroheaditem_1;
    public GameObject widget_heroheaditem_2;
    public GameObject widget_heroheaditem_3;
    public GameObject widget_heroheaditem_4;
    public UILabel label_active_desc;
    public UILabel label_desc_1;
    public UILabel label_desc_2;
    public UILabel label_desc_3;
    public UILabel label_desc_4;
    public UILabel label_desc_5;
    public UILabel label_name_1;
    public UILabel label_name_2;
    public UILabel label_name_3;
    public UILabel label_name_4;
    public UILabel label_name_5;
    public UILabel label_relation1;
    public UILabel label_relation2;
    public UILabel label_relation3;
    public UILabel label_relationname;
    public UILabel mltext_jihuo1;
    public UILabel mltext_jihuo2;
    public UILabel mltext_jihuo3;
    public UILabel mltext_jihuo4;
    public UILabel mltext_jihuo5;
    public UILabel mltext_jihuoxiaoguo;
    public UILabel mltext_jqxlyxkh;

    private void Awake()
    {
        // If edStr has no instance yet, Awake exits before touching any label. Since Unity calls
        // Awake once per component, those captions keep their prefab text.
        if (edStr.Inst == null)
        {
            return;
        }
        // Unity's overloaded bool test treats an unassigned or destroyed label as false, so a
        // prefab lacking one caption is skipped rather than throwing.
        if (mltext_jihuo1)
        {
            mltext_jihuo1.text = edStr.Inst.GetStr("panel_relation_mltext_Jihuo1");
        }
        if (mltext_jihuo2)
        {
            mltext_jihuo2.text = edStr.Inst.GetStr("panel_relation_mltext_Jihuo2");
        }
        if (mltext_jihuo3)
        {
            mltext_jihuo3.text = edStr.Inst.GetStr("panel_relation_mltext_Jihuo3");
        }
        if (mltext_jihuo4)
        {
            mltext_jihuo4.text = edStr.Inst.GetStr("panel_relation_mltext_Jihuo4");
        }
        if (mltext_jihuo5)
        {
            mltext_jihuo5.text = edStr.Inst.GetStr("panel_relation_mltext_Jihuo5");
        }
        if (mltext_jihuoxiaoguo)
        {
            mltext_jihuoxiaoguo.text = edStr.Inst.GetStr("panel_relation_mltext_JiHuoXiaoGuo");
        }
        if (mltext_jqxlyxkh)
        {
            mltext_jqxlyxkh.text = edStr.Inst.GetStr("panel_relation_mltext_JQXLYXKH");
        }
    }

    /// <summary>
    /// LinkUI has an empty body, so calling it changes nothing.
    /// </summary>
    public void LinkUI()
    {
    }
}
