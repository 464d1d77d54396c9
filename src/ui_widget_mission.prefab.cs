/*
 * On Awake, sets thirteen mltext labels, each from edStr.Inst.GetStr with its own fixed key. Each
 * label is guarded by Unity's null check, and the whole method returns first when edStr.Inst is
 * null. The nine label_ fields, three grids, three scroll views and eleven colliders are held as
 * serialized references that this class never reads or writes.
 */
using UnityEngine;

public class ui_widget_mission : MonoBehaviour {

	/// <summary>
	/// None of the label_ fields are written here, so their text comes from the prefab or from
	/// other code.
	/// </summary>
	public UILabel label_complete;
	public UILabel label_content;
	public UILabel label_diamondnum;
	public UILabel label_goto;
	public UILabel label_main_title;
	public UILabel label_missionreward;
	public UILabel label_missionrewardbg;
	public UILabel label_rewardtimer;
	public UILabel label_title;
	public UILabel mltext_chengjiu;
	public UILabel mltext_chengjiu1;
	public UILabel mltext_completetext1;
	public UILabel mltext_completetext2;
	public UILabel mltext_completetext3;
	public UILabel mltext_jiangli1;
	public UILabel mltext_jiangli3;
	public UILabel mltext_meiri;
	public UILabel mltext_meiri1;
	public UILabel mltext_onekey;
	public UILabel mltext_rewards;
	public UILabel mltext_shijianweidao;
	public UILabel mltext_shijianweidao2;
	/// <summary>
	/// This class only stores the three grids and three scroll views; it neither fills nor
	/// repositions them.
	/// </summary>
	public UIGrid grid_achievement;
	public UIGrid grid_daily;
	public UIGrid grid_missionreward;
	public UIScrollView scrollview_achievement;
	public UIScrollView scrollview_daily;
	public UIScrollView scrollview_missionreward;
	public UnityEngine.BoxCollider btn_achievement;
	public UnityEngine.BoxCollider btn_close;
	public UnityEngine.BoxCollider btn_daily;
	public UnityEngine.BoxCollider btn_finished;
	public UnityEngine.BoxCollider btn_finishusediamond;
	public UnityEngine.BoxCollider btn_goto_achieve;
	public UnityEngine.BoxCollider btn_goto_daily;
	public UnityEngine.BoxCollider btn_goto_reward;
	public UnityEngine.BoxCollider btn_mask;
	public UnityEngine.BoxCollider btn_missionreward;
	public UnityEngine.BoxCollider btn_onekey;

	/// <summary>
	/// Unity calls Awake once, on load. Every block reads only edStr.Inst and its own key, so
	/// adding a label means declaring a field and adding one guarded assignment like those below.
	/// </summary>
	void Awake() {
	    // When this returns, all thirteen mltext labels keep their serialized prefab text.
	    if (edStr.Inst == null) return;

	    // UnityEngine.Object's bool conversion is false for unassigned or destroyed objects, so
	    // each check skips a missing label instead of throwing.
	    if (mltext_chengjiu) {
	        mltext_chengjiu.text = edStr.Inst.GetStr("ui_widget_mission_mltext_ChengJiu");
	    }
	    if (mltext_chengjiu1) {
	        mltext_chengjiu1.text = edStr.Inst.GetStr("ui_widget_mission_mltext_ChengJiu1");
	    }
	    if (mltext_completetext1) {
	        mltext_completetext1.text = edStr.Inst.GetStr("ui_widget_mission_mltext_completetext1");
	    }
	    if (mltext_completetext2) {
	        mltext_completetext2.text = edStr.Inst.GetStr("ui_widget_mission_mltext_completetext2");
	    }
	    if (mltext_completetext3) {
	        mltext_completetext3.text = edStr.Inst.GetStr("ui_widget_mission_mltext_completetext3");
	    }
	    // There is no JiangLi2 key or field; only the suffixes 1 and 3 are set here.
	    if (mltext_jiangli1) {
	        mltext_jiangli1.text = edStr.Inst.GetStr("ui_widget_mission_mltext_JiangLi1");
	    }
	    if (mltext_jiangli3) {
	        mltext_jiangli3.text = edStr.Inst.GetStr("ui_widget_mission_mltext_JiangLi3");
	    }
	    if (mltext_meiri) {
	        mltext_meiri.text = edStr.Inst.GetStr("ui_widget_mission_mltext_MeiRi");
	    }
	    if (mltext_meiri1) {
	        mltext_meiri1.text = edStr.Inst.GetStr("ui_widget_mission_mltext_MeiRi1");
	    }
	    if (mltext_onekey) {
	        mltext_onekey.text = edStr.Inst.GetStr("ui_widget_mission_mltext_onekey");
	    }
	    if (mltext_rewards) {
	        mltext_rewards.text = edStr.Inst.GetStr("ui_widget_mission_mltext_Rewards");
	    }
	    if (mltext_shijianweidao) {
	        mltext_shijianweidao.text = edStr.Inst.GetStr("ui_widget_mission_mltext_ShiJianWeiDao");
	    }
	    if (mltext_shijianweidao2) {
	        mltext_shijianweidao2.text = edStr.Inst.GetStr("ui_widget_mission_mltext_ShiJianWeiDao2");
	    }
	}
	public void LinkUI() {
	}

}
