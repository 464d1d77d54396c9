/*
 * Keeps references for a panel with one confirm collider, an item object, an info label and a
 * background texture, and on Awake fills its three mltext_ labels by key. The single null check on
 * edStr.Inst guards all three writes; LinkUI is empty.
 */
using DG.Tweening;
using UnityEngine;

public class ui_panel_equip_combine_ok : MonoBehaviour
{
    public BoxCollider but_ok;
    public GameObject pgo_equipitem;
    public UILabel label_info;
    public UILabel mltext_hechengchenggong;
    public UILabel mltext_huode;
    public UILabel mltext_queding;
    public UITexture texture_bg;
	private void Awake()
	{
        if (edStr.Inst == null)
            return;
        
        if (mltext_hechengchenggong)
        {
            mltext_hechengchenggong.text = edStr.Inst.GetStr("ui_panel_equip_combine_ok_mltext_HeChengChengGong");
        }
        if (mltext_huode)
        {
            mltext_huode.text = edStr.Inst.GetStr("ui_panel_equip_combine_ok_mltext_HuoDe");
        }
        if (mltext_queding)
        {
            mltext_queding.text = edStr.Inst.GetStr("ui_panel_equip_combine_ok_mltext_QueDing");
        }
    }
    public void LinkUI()
    {

    }
}
