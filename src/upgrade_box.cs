/*
 * Holds the references of an upgrade panel. On Awake it fills its five mltext labels with
 * localized strings from edStr.Inst, leaving the other labels, colliders, effects and arrow sprite
 * untouched.
 */
using UnityEngine;

public class upgrade_box : MonoBehaviour {
		
	public UILabel label_freestone;
	
	public UILabel label_skill_desc;
	
	public UILabel label_skill_name;
	
	public UILabel label_skill_unlock;
	
	public UILabel label_stone;
	
	public UILabel label_relationname;
	
	public UILabel mltext_jihuoxiaoguo;
	
	public UILabel mltext_juexing;
	
	public UILabel mltext_juexingxiaoguo;
	
	public UILabel mltext_upgrade_max;
	
	public UILabel mltext_zhongzutianfu;
	
	public BoxCollider btn_relation_title;
	
	public BoxCollider btn_stone_source;
	
	public BoxCollider btn_upgrade_star;
	
	public GameObject fx_kuang;
	
	public GameObject fx_kuang_round1;
	
	public GameObject fx_kuang01;
	
	public UISprite sprite_arrow;

	
    void Awake()
    {
        // Nothing is localized when edStr.Inst is null; the labels keep their existing text.
        if (edStr.Inst == null)
            return;
		
		// Each label is skipped when its reference is unassigned or destroyed, so a prefab lacking
		// one of them still gets the rest; every key uses the upgrade_box_mltext_ prefix.
		if(mltext_jihuoxiaoguo)
		{
            mltext_jihuoxiaoguo.text = edStr.Inst.GetStr("upgrade_box_mltext_JiHuoXiaoGuo");
		}
		if(mltext_juexing)
		{
            mltext_juexing.text = edStr.Inst.GetStr("upgrade_box_mltext_JueXing");
		}
		if(mltext_juexingxiaoguo)
		{
            mltext_juexingxiaoguo.text = edStr.Inst.GetStr("upgrade_box_mltext_JueXingXiaoGuo");
		}
		if(mltext_upgrade_max)
		{
            mltext_upgrade_max.text = edStr.Inst.GetStr("upgrade_box_mltext_upgrade_max");
		}
		if(mltext_zhongzutianfu)
		{
            mltext_zhongzutianfu.text = edStr.Inst.GetStr("upgrade_box_mltext_ZhongZuTianFu");
		}
    }
		
	public void LinkUI()
	{
	}

}
