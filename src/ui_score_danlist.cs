/*
 * Holds Inspector-assigned references for the ui_score_danlist panel, including seven
 * widget_score_danrankitem objects and a wrap list. On Awake it sets six mltext_ labels from
 * edStr.Inst.GetStr. A null edStr.Inst skips all lookups, while an unassigned label skips only its
 * own, leaving the prefab text.
 */
using UnityEngine;

public class ui_score_danlist : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_mask;
	public GameObject widget_score_danrankitem0;
	public GameObject widget_score_danrankitem1;
	public GameObject widget_score_danrankitem2;
	public GameObject widget_score_danrankitem3;
	public GameObject widget_score_danrankitem4;
	public GameObject widget_score_danrankitem5;
	public GameObject widget_score_danrankitem6;
	public UILabel label_my_dan;
	public UILabel mltext_jfddbqmr;
	public UILabel mltext_juewei;
	public UILabel mltext_jueweijiangli;
	public UILabel mltext_shuxingjiacheng;
	public UILabel mltext_suoxujifen;
	public UILabel mltext_wodejuewei;
	public UISprite sprite_btn_1;
	public UISprite sprite_btn_2;
	public UISprite sprite_btn_3;
	public UIWrapContent wrap_list_item;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		// Keys use the prefix ui_score_DanList, with capitals the class name lacks, plus
		// mixed-case suffixes. Each key must be kept in step with edStr's entries separately from
		// the field name.
		if(mltext_jfddbqmr != null)
			mltext_jfddbqmr.text = edStr.Inst.GetStr("ui_score_DanList_mltext_JFDDBQMR");
		if(mltext_juewei != null)
			mltext_juewei.text = edStr.Inst.GetStr("ui_score_DanList_mltext_JueWei");
		if(mltext_jueweijiangli != null)
			mltext_jueweijiangli.text = edStr.Inst.GetStr("ui_score_DanList_mltext_JueWeiJiangLi");
		if(mltext_shuxingjiacheng != null)
			mltext_shuxingjiacheng.text = edStr.Inst.GetStr("ui_score_DanList_mltext_ShuXingJiaCheng");
		if(mltext_suoxujifen != null)
			mltext_suoxujifen.text = edStr.Inst.GetStr("ui_score_DanList_mltext_SuoXuJiFen");
		if(mltext_wodejuewei != null)
			mltext_wodejuewei.text = edStr.Inst.GetStr("ui_score_DanList_mltext_WoDeJueWei");

	}

	public void LinkUI()
	{
	}
}
