/*
 * Holds references for an equipment list panel. Awake fills its four mltext_ labels from edStr
 * lookups when an instance exists, and LinkUI is empty.
 */
using UnityEngine;

public class equip_list : MonoBehaviour {
	/// <summary>
	/// btn_swap and button_swap are two distinct fields; neither is wired up in this class.
	/// </summary>
	public BoxCollider btn_swap;
	public BoxCollider button_close;
	public BoxCollider button_equip;
	public BoxCollider button_swap;
	public BoxCollider button_upgrade;
	public Gadget gadget_gear_icon;
	public GameObject fx_kuang;
	public GameObject fx_kuang_round1;
	public GameObject fx_kuang01;
	public GameObject hint_swap;
	public GameObject pgo_main;
	public GameObject pgo_pos1;
	public GameObject pgo_pos2;
	public GameObject widget_equipinfo_1;
	public UILabel label_gear_name;
	public UILabel mltext_genghuan;
	public UILabel mltext_kezhuangbeiliebiao;
	public UILabel mltext_zhuangbeiliebiao;
	public UILabel mltext_zhuangbeishuxing;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

        // Each label is set only if assigned. Keys use the class name plus a mixed-case suffix
        // such as GengHuan.
        if (mltext_genghuan)
            mltext_genghuan.text = edStr.Inst.GetStr("equip_list_mltext_GengHuan");

        if (mltext_kezhuangbeiliebiao)
            mltext_kezhuangbeiliebiao.text = edStr.Inst.GetStr("equip_list_mltext_KeZhuangBeiLieBiao");

        if (mltext_zhuangbeiliebiao)
            mltext_zhuangbeiliebiao.text = edStr.Inst.GetStr("equip_list_mltext_ZhuangBeiLieBiao");

        if (mltext_zhuangbeishuxing)
            mltext_zhuangbeishuxing.text = edStr.Inst.GetStr("equip_list_mltext_ZhuangBeiShuXing");
	}

	public void LinkUI() {}
}
