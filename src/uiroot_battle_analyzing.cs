/*
 * Holds an OK collider, a damage label, a bar sprite and four mltext labels, and in Awake fills
 * those four labels from edStr.Inst by fixed key.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

public class uiroot_battle_analyzing : MonoBehaviour
{
    public UnityEngine.BoxCollider btn_ok;

    public UILabel label_dmg;

    public UILabel mltext_dfscsh;

    public UILabel mltext_djpmjx;

    public UILabel mltext_shanghaitongji;

    public UILabel mltext_wfscsh;

    /// <summary>
    /// This class never changes sprite_bar or label_dmg; both keep their serialized state as far as
    /// this code goes.
    /// </summary>
    public UISprite sprite_bar;

    private void Awake()
    {
        // Without edStr.Inst at Awake time, all four labels keep their serialized text.
        if (edStr.Inst != null)
        {
            if (this.mltext_dfscsh)
            {
                this.mltext_dfscsh.text = edStr.Inst.GetStr("uiroot_battle_analyzing_mltext_DFSCSH");
            }
            if (this.mltext_djpmjx)
            {
                this.mltext_djpmjx.text = edStr.Inst.GetStr("uiroot_battle_analyzing_mltext_DJPMJX");
            }
            if (this.mltext_shanghaitongji)
            {
                this.mltext_shanghaitongji.text = edStr.Inst.GetStr("uiroot_battle_analyzing_mltext_ShangHaiTongJi");
            }
            if (this.mltext_wfscsh)
            {
                this.mltext_wfscsh.text = edStr.Inst.GetStr("uiroot_battle_analyzing_mltext_WFSCSH");
            }
        }
    }

    public void LinkUI()
    {
    }

}
