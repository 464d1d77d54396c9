/*
 * Shows a tooltip panel for a skill. Attach adds this component to the panel root and finds the
 * "skildesc" label and "bg" sprite. SetEnable moves the panel under the owner's grandparent,
 * positions it, writes the skill name and description, and shows it. SetEnable2 writes the same
 * text but keeps the panel's current parent and position. SetDisable hides the panel.
 */
using UnityEngine;

public class SkillToolTip : MonoBehaviour
{
    protected GameObject rootPanel;
    protected UILabel skillDesc;
    protected UISprite bg;

    public static SkillToolTip Attach(GameObject skillToolTipRoot)
    {
        SkillToolTip result = skillToolTipRoot.AddComponent<SkillToolTip>();

        result.rootPanel = skillToolTipRoot;
        // Both children must exist under the root, or the lookups fail here.
        result.skillDesc = GenericHelper.FindChildByName(skillToolTipRoot, "skildesc", true).GetComponent<UILabel>();
        result.bg = GenericHelper.FindChildWidgetByName<UISprite>(skillToolTipRoot, "bg");
        return result;
    }

    public void SetDisable()
    {
        rootPanel.SetActive(false);
    }

    public void SetEnable(Transform owner, SkillDataInfo skill, int skillLevel,string desc="")
    {
        // Reparenting keeps the world position, so the local position is read only after it.
        rootPanel.transform.parent = owner.parent.parent.transform;
		Vector3 pos = rootPanel.transform.localPosition;

		ButSkill butSkill = owner.GetComponent<ButSkill>();
		if (butSkill != null)
        {
			if (butSkill.playerPosition == 1)
			{
				// Player position 1 places the panel at a fixed x of -220 in the grandparent's
				// space.
				pos.x = -220f;
			}else{
				// owner.parent's local x is measured in the same grandparent space, so the panel
				// sits 140 units right of it; a parent at x = 100 gives 240.
				pos.x = owner.parent.transform.localPosition.x + 140f;
			}
        }
        else
        {
			pos.x = owner.parent.transform.localPosition.x + 140f;
        }
		rootPanel.transform.localPosition = pos;

		string levelSuffix = string.Empty;
		string color = string.Empty;
		// Level -2 gets the Text_Lv suffix with one color code, and other negatives get Text_Lan
		// with another. Zero leaves both empty, and positives use neither.
		if(skillLevel == -2)
		{
			levelSuffix = MLString.Text_Lv;//强化
			color = "00F205";
		}
		else if(skillLevel<0)
        {
            levelSuffix = MLString.Text_Lan;
			color = "2F9EF2";
        }

        // An explicit desc replaces the cached description for this level.
        if (string.IsNullOrEmpty(desc))
        {
            string levelDesc = SkillDescCache.Share().GetDesc(skill, skillLevel);
            if (skillLevel <= 0)
            {
                // Levels of zero or below use the localized format with arguments name,
                // description, color and suffix.
                skillDesc.text = string.Format(MLString.Text_FFFFFF0n, skill.name, levelDesc, color, levelSuffix);
            }
            else
            {
                // Positive levels show only the name and, on the next line, the description in the
                // FFFFFF color tag.
                skillDesc.text = string.Format("{0}\n[FFFFFF]{1}", skill.name, levelDesc);
            }
        }
        else
        {
            if(skillLevel<=0)
                skillDesc.text = string.Format(MLString.Text_FFFFFF0n, skill.name, desc, color, levelSuffix);
            else
                skillDesc.text = string.Format("{0}\n[FFFFFF]{1}", skill.name, desc);
        }


        rootPanel.SetActive(true);
    }

	//战队技能用这个
    public void SetEnable2(Transform owner, SkillDataInfo skill, int skillLevel, string desc = "")
    {
		Vector3 pos = rootPanel.transform.localPosition;
		
		ButSkill butSkill = owner.GetComponent<ButSkill>();
		// The position is written back unchanged, so the panel stays where it was.
		rootPanel.transform.localPosition = pos;
		
		string levelSuffix = string.Empty;
		string color = string.Empty;
		if(skillLevel == -2)
		{
			levelSuffix = MLString.Text_Lv;//强化
			color = "00F205";
		}
		else if(skillLevel<0)
		{
			levelSuffix = MLString.Text_Lan;
			color = "2F9EF2";
		}
		
		if (string.IsNullOrEmpty(desc))
		{
			// Same level rules and formats as SetEnable.
			string levelDesc = SkillDescCache.Share().GetDesc(skill, skillLevel);
			if (skillLevel <= 0)
			{
				skillDesc.text = string.Format(MLString.Text_FFFFFF0n, skill.name, levelDesc, color, levelSuffix);
			}
			else
			{
				skillDesc.text = string.Format("{0}\n[FFFFFF]{1}", skill.name, levelDesc);
			}
		}
		else
		{
			if(skillLevel<=0)
				skillDesc.text = string.Format(MLString.Text_FFFFFF0n, skill.name, desc, color, levelSuffix);
			else
				skillDesc.text = string.Format("{0}\n[FFFFFF]{1}", skill.name, desc);
		}
		
		
		rootPanel.SetActive(true);
    }
}
