/*
 * Holds the references of an equipment upgrade panel and, on Awake, sets its eight mltext_ labels
 * from edStr lookups. All other fields are untouched here, and LinkUI is empty.
 */
using UnityEngine;

public class equip_hero_upgrade_new : MonoBehaviour {
	public BoxCollider btn_close;
	public BoxCollider btn_mask;
	/// <summary>
	/// Three separate upgrade buttons are referenced; this class attaches no handlers to any of
	/// them.
	/// </summary>
	public BoxCollider but_upgrade;
	public BoxCollider but_upgradeonce;
	public BoxCollider but_upgradeseveraltimes;
	/// <summary>
	/// These effect objects are only referenced; nothing here activates them.
	/// </summary>
	public GameObject fx_effect;
	public GameObject fx_kuang;
	public GameObject fx_kuang_round1;
	public GameObject fx_kuang01;
	public GameObject fx_level_shan0;
	public GameObject fx_level_star1;
	public GameObject fx_level_star2;
	public GameObject fx_level_star3;
	public GameObject fx_shan;
	public GameObject fx_upgradehammer;
	/// <summary>
	/// The before/after, level, strength and up labels are not written by this class.
	/// </summary>
	public UILabel label_after;
	public UILabel label_before;
	public UILabel label_equipname;
	public UILabel label_level_after;
	public UILabel label_level_before;
	public UILabel label_mat;
	public UILabel label_money;
	public UILabel label_strength;
	public UILabel label_strength_crit_up;
	public UILabel label_strength_up;
	public UILabel label_up1;
	public UILabel label_up2;
	public UILabel label_up3;
	public UILabel label_up4;
	public UILabel label_up5;
	public UILabel label_yellow_bold;
	public UILabel mltext_kaishiqianghua;
	public UILabel mltext_qianghua;
	public UILabel mltext_qianghua1;
	public UILabel mltext_qianghuacailiao;
	public UILabel mltext_qianghuadengji;
	public UILabel mltext_qianghuaxiaoguo;
	public UILabel mltext_qianghuazhiding;
	public UILabel mltext_zhuangbeiqianghua;
	public UISprite sprite_addmat;

	void Awake()
	{
		// With no edStr instance every label keeps its prefab text.
		if (null == edStr.Inst)
			return;

        // Guarded because an unassigned label tests false as a UnityEngine.Object. Keys are
        // equip_hero_upgrade_new_mltext_ plus a mixed-case suffix, so mltext_qianghua1 reads the
        // QiangHua1 key.
        if (mltext_kaishiqianghua)
            mltext_kaishiqianghua.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_KaiShiQiangHua");

        if (mltext_qianghua)
            mltext_qianghua.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHua");

        if (mltext_qianghua1)
            mltext_qianghua1.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHua1");

        if (mltext_qianghuacailiao)
            mltext_qianghuacailiao.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHuaCaiLiao");

        if (mltext_qianghuadengji)
            mltext_qianghuadengji.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHuaDengJi");

        if (mltext_qianghuaxiaoguo)
            mltext_qianghuaxiaoguo.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHuaXiaoGuo");

        if (mltext_qianghuazhiding)
            mltext_qianghuazhiding.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_QiangHuaZhiDing");

        if (mltext_zhuangbeiqianghua)
            mltext_zhuangbeiqianghua.text = edStr.Inst.GetStr("equip_hero_upgrade_new_mltext_ZhuangBeiQiangHua");
	}

	/// <summary>
	/// Does nothing; references are set in the inspector.
	/// </summary>
	public void LinkUI() {}
}
