/*
 * Holds references for a prompt with buy, cancel and know buttons and cost labels. Awake sets its
 * six mltext_ labels from edStr and does nothing when no instance exists.
 */
using UnityEngine;

public class equipupgrade_goto : MonoBehaviour {
	public BoxCollider btn_buy;
	public BoxCollider btn_cancel;
	public BoxCollider btn_know;
	public UILabel label_notice;
	/// <summary>
	/// The cost, notice and warning labels are not written here.
	/// </summary>
	public UILabel label_total_cost;
	public UILabel label_total_cost_1;
	public UILabel label_warning;
	public UILabel mltext_heji;
	public UILabel mltext_jixuqianghua;
	public UILabel mltext_know;
	public UILabel mltext_nideqianghuashibuzu;
	public UILabel mltext_qhzdxxh;
	public UILabel mltext_quxiao;

	void Awake()
	{
		if (null == edStr.Inst)
			return;

        // Only assigned labels are written. Keys are equipupgrade_goto_mltext_ plus a suffix such
        // as HeJi, in the casing shown rather than the field's.
        if (mltext_heji)
            mltext_heji.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_HeJi");

        if (mltext_jixuqianghua)
            mltext_jixuqianghua.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_JiXuQiangHua");

        if (mltext_know)
            mltext_know.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_Know");

        if (mltext_nideqianghuashibuzu)
            mltext_nideqianghuashibuzu.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_NiDeQiangHuaShiBuZu");

        if (mltext_qhzdxxh)
            mltext_qhzdxxh.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_QHZDXXH");

        if (mltext_quxiao)
            mltext_quxiao.text = edStr.Inst.GetStr("equipupgrade_goto_mltext_QuXiao");
	}
	
	public void LinkUI() {}
}
