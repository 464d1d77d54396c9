/*
 * On Awake, fills eight mltext labels with strings from edStr.Inst.GetStr, keyed as
 * panel_binding_mltext_ plus a mixed-case suffix, and skips any label that is unassigned. The
 * three UIInput fields and three colliders are only held here.
 */
using UnityEngine;

public class panel_binding : MonoBehaviour
{
    public BoxCollider btn_mask;
    public BoxCollider but_close;
    public BoxCollider button_binding;
    /// <summary>
    /// The input fields are exposed for other code to read, and Awake leaves them untouched.
    /// </summary>
    public UIInput input_pw;
    public UIInput input_pw1;
    public UIInput input_username;
    public UILabel mltext_bangding;
    public UILabel mltext_mima;
    public UILabel mltext_shuru620weimima;
    public UILabel mltext_shuru620weimima1;
    public UILabel mltext_sr620wyhm;
    public UILabel mltext_zhanghao;
    public UILabel mltext_zhanghaobangding;
    public UILabel mltext_zhongfumima;

    /// <summary>
    /// Runs once when the object loads, and this class does not re-localize the labels afterwards.
    /// </summary>
    private void Awake()
    {
        // Nothing is localized when edStr.Inst is null, so the labels keep their prefab text.
        if (edStr.Inst != null)
        {
            // Each label is checked separately, so one missing reference does not block the
            // others.
            if (mltext_bangding)
            {
                mltext_bangding.text = edStr.Inst.GetStr("panel_binding_mltext_BangDing");
            }
            if (mltext_mima)
            {
                mltext_mima.text = edStr.Inst.GetStr("panel_binding_mltext_MiMa");
            }
            if (mltext_shuru620weimima)
            {
                // The two labels mltext_shuru620weimima and mltext_shuru620weimima1 read separate
                // keys, so their texts can differ.
                mltext_shuru620weimima.text = edStr.Inst.GetStr("panel_binding_mltext_ShuRu620WeiMiMa");
            }
            if (mltext_shuru620weimima1)
            {
                mltext_shuru620weimima1.text = edStr.Inst.GetStr("panel_binding_mltext_ShuRu620WeiMiMa1");
            }
            if (mltext_sr620wyhm)
            {
                mltext_sr620wyhm.text = edStr.Inst.GetStr("panel_binding_mltext_SR620WYHM");
            }
            if (mltext_zhanghao)
            {
                mltext_zhanghao.text = edStr.Inst.GetStr("panel_binding_mltext_ZhangHao");
            }
            if (mltext_zhanghaobangding)
            {
                mltext_zhanghaobangding.text = edStr.Inst.GetStr("panel_binding_mltext_ZhangHaoBangDing");
            }
            if (mltext_zhongfumima)
            {
                mltext_zhongfumima.text = edStr.Inst.GetStr("panel_binding_mltext_ZhongFuMiMa");
            }
        }
    }

    public void LinkUI()
    {
    }
}
