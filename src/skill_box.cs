/*
 * A Unity component that holds references to colliders, game objects, labels, sprites and
 * textures, and sets six caption labels to localized text when it wakes. The captions come from
 * edStr.Inst, looked up by string key. Each label is filled only when both the lookup source and
 * that label are present, so a missing label is skipped without stopping the others. Nothing else
 * in the class reads or writes the other references.
 */
using UnityEngine;

public class skill_box : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so these references are set in the scene or prefab rather
    /// than by code.
    /// </summary>
    public BoxCollider btn_hero_skill;
    public BoxCollider btn_minion_skill;
    public BoxCollider btn_relation_skill;
    public BoxCollider btn_skill_upgrade;
    public GameObject pgo_heroskill;
    public GameObject pgo_maxlevel;
	public GameObject pgo_minionskill;
    public GameObject pgo_minionskill_info;
	public GameObject pgo_money_gou;
	public GameObject pgo_money_icon;
	public GameObject pgo_relationskill;
    public GameObject pgo_relationskill_info;
    public GameObject pgo_skill_book_gou;
    public GameObject pgo_skill_book_icon;
    public GameObject pgo_skill_info;
    public GameObject pgo_upgrade_part;
    public GameObject widget_heroskill_1;
    public GameObject widget_heroskill_2;
    public GameObject widget_heroskill_3;
    public GameObject widget_heroskill_4;
    public GameObject widget_minionskill_1;
    public GameObject widget_minionskill_2;
    public GameObject widget_minionskill_3;
    public GameObject widget_relationskill_1;
    public GameObject widget_relationskill_2;
    public GameObject widget_relationskill_3;
    public UILabel label_desc_1;
    public UILabel label_desc_2;
    public UILabel label_desc_3;
    public UILabel label_desc_4;
    public UILabel label_desc_5;
    public UILabel label_minionskill_desc;
    public UILabel label_minionskill_name;
    public UILabel label_minionskill_type;
    public UILabel label_name_1;
    public UILabel label_name_2;
    public UILabel label_name_3;
    public UILabel label_name_4;
    public UILabel label_name_5;
    public UILabel label_skill_desc;
    public UILabel label_skill_level;
    public UILabel label_skill_name;
    public UILabel label_skill_type;
	public UILabel label_support_skill_name;
	public UILabel mltext_hero_skill;
    public UILabel mltext_jnyjsdzg;
	public UILabel mltext_minion_skill;
    public UILabel mltext_need_heros;
    public UILabel mltext_relation_skill;
    public UILabel mltext_upgrade;
    public UISprite sprite_hero_hint;
    public UISprite sprite_hero_skill;
    public UISprite sprite_lock;
    public UISprite sprite_minion_hint;
    public UISprite sprite_minion_lock;
    public UISprite sprite_minion_rim;
    public UISprite sprite_minion_skill;
    public UISprite sprite_relation_hint;
    public UISprite sprite_relation_skill;
    public UISprite sprite_rim;
    public UITexture texture_icon;
    public UITexture texture_minion_icon;
    /// <summary>
    /// Unity calls Awake once, when the object is first activated and before Start, so the captions
    /// are set before the component's first frame.
    /// </summary>
    private void Awake()
    {
        // If the string source is not ready yet, every caption keeps the text it already had in
        // the scene or prefab.
        if (edStr.Inst == null)
        {
            return;
        }
        // The bool cast uses Unity's object truth test, which is false for an unassigned or
        // destroyed component. Each key is formed from the class name and the field name.
        if ((bool)mltext_hero_skill)
        {
            mltext_hero_skill.text = edStr.Inst.GetStr("skill_box_mltext_hero_skill");
        }
        if ((bool)mltext_jnyjsdzg)
        {
            mltext_jnyjsdzg.text = edStr.Inst.GetStr("skill_box_mltext_JNYJSDZG");
        }
        if ((bool)mltext_minion_skill)
        {
            mltext_minion_skill.text = edStr.Inst.GetStr("skill_box_mltext_minion_skill");
        }
        if ((bool)mltext_need_heros)
		{
			mltext_need_heros.text = edStr.Inst.GetStr("skill_box_mltext_need_heros");
		}
        if ((bool)mltext_relation_skill)
        {
            mltext_relation_skill.text = edStr.Inst.GetStr("skill_box_mltext_relation_skill");
        }
        if ((bool)mltext_upgrade)
		{
			mltext_upgrade.text = edStr.Inst.GetStr("skill_box_mltext_upgrade");
		}
    }
    public void LinkUI() { }
}
