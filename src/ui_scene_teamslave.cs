/*
 * Holds Inspector-assigned references, including three sets of five numbered labels (label_tip,
 * label_maintip, label_protip) and a Gadget. On Awake it sets six mltext_ labels from
 * edStr.Inst.GetStr when edStr.Inst exists. Unassigned label fields are skipped, and the numbered
 * label_ fields are not written here.
 */
using UnityEngine;

public class ui_scene_teamslave : MonoBehaviour
{
	public BoxCollider btn_close;
	public BoxCollider btn_help;
	public Gadget gadget_icon;
	public GameObject fx_hand1;
	public GameObject fx_hand2;
	public GameObject pgo_helpwindow;
	public GameObject pgo_main;
	public UILabel label_maintip1;
	public UILabel label_maintip2;
	public UILabel label_maintip3;
	public UILabel label_maintip4;
	public UILabel label_maintip5;
	public UILabel label_prefix;
	public UILabel label_protip1;
	public UILabel label_protip2;
	public UILabel label_protip3;
	public UILabel label_protip4;
	public UILabel label_protip5;
	public UILabel label_teamnum;
	public UILabel label_tip1;
	public UILabel label_tip2;
	public UILabel label_tip3;
	public UILabel label_tip4;
	public UILabel label_tip5;
	public UILabel mltext_desc;
	public UILabel mltext_helpcontent;
	public UILabel mltext_main;
	public UILabel mltext_skill;
	public UILabel mltext_slave;
	public UILabel mltext_title;

	void Awake ()
	{
		if(edStr.Inst == null)
			return;

		// The keys use the prefix ui_scene_teamSlave, with a capital S that the class name lacks.
		// A case-sensitive search for the class name will not find these keys.
		if(mltext_desc != null)
			mltext_desc.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_desc");
		if(mltext_helpcontent != null)
			mltext_helpcontent.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_helpContent");
		if(mltext_main != null)
			mltext_main.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_Main");
		if(mltext_skill != null)
			mltext_skill.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_skill");
		if(mltext_slave != null)
			mltext_slave.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_Slave");
		if(mltext_title != null)
			mltext_title.text = edStr.Inst.GetStr("ui_scene_teamSlave_mltext_title");

	}

	public void LinkUI()
	{
	}
}
