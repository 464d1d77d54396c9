/*
 * Holds Inspector-assigned references to a screen's buttons, labels and two textures, and in Awake
 * writes localized text into its five mltext labels from edStr.Inst. Other fields, such as
 * label_difficulty, are not touched here. Each label write is skipped for an unassigned or
 * destroyed reference, and all are skipped when edStr.Inst is null.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class ui_widget_world_map : MonoBehaviour
{
    /// <summary>
    /// btn_1 to btn_6 are six separate colliders, not an array, so code that reaches them by number
    /// has to name each field.
    /// </summary>
    public UnityEngine.BoxCollider btn_1;

    public UnityEngine.BoxCollider btn_2;

    public UnityEngine.BoxCollider btn_3;

    public UnityEngine.BoxCollider btn_4;

    public UnityEngine.BoxCollider btn_5;

    public UnityEngine.BoxCollider btn_6;

    public UnityEngine.BoxCollider btn_back;

    public UnityEngine.BoxCollider btn_hard;

    public UnityEngine.BoxCollider btn_mask;

    public UnityEngine.BoxCollider btn_normal;

    public UnityEngine.BoxCollider btn_very_hard;

    public UnityEngine.GameObject fx_key_open;

    public UnityEngine.GameObject obj_chaptermap;

    public UILabel label_difficulty;

    public UILabel mltext_jingying;

    public UILabel mltext_kunnan;

    public UILabel mltext_putong;

    public UILabel mltext_shijieditu;

    public UILabel mltext_shijieditu1;

    public UITexture texture_left;

    public UITexture texture_right;

    private void Awake()
    {
        if (edStr.Inst != null)
        {
            if (this.mltext_jingying)
            {
                this.mltext_jingying.text = edStr.Inst.GetStr("ui_widget_world_map_mltext_JingYing");
            }
            if (this.mltext_kunnan)
            {
                this.mltext_kunnan.text = edStr.Inst.GetStr("ui_widget_world_map_mltext_KunNan");
            }
            if (this.mltext_putong)
            {
                this.mltext_putong.text = edStr.Inst.GetStr("ui_widget_world_map_mltext_PuTong");
            }
            if (this.mltext_shijieditu)
            {
                this.mltext_shijieditu.text = edStr.Inst.GetStr("ui_widget_world_map_mltext_ShiJieDiTu");
            }
            if (this.mltext_shijieditu1)
            {
                // The key ends in "ShiJieDiTu1", distinct from the one above, so the two labels
                // can carry different strings.
                this.mltext_shijieditu1.text = edStr.Inst.GetStr("ui_widget_world_map_mltext_ShiJieDiTu1");
            }
        }
    }

    public void LinkUI()
    {
    }

}
