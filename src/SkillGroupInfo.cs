using System.Collections.Generic;

/// <summary>
/// A skill group of the skill data file: its skills and how they grow with the skill level.
/// Files before version 20160629 keep the level-up rules as text (m_listLevelUp,
/// m_listLevelUpDesc); newer ones as records (m_listSkillLevelUp, m_listSkillLevelUpDesc).
/// </summary>
public class SkillGroupInfo
{
	public int id;
	public List<int> m_listSkill = new List<int>();
	public List<string> m_listLevelUp = new List<string>();
	public List<string> m_listLevelUpDesc = new List<string>();
	public List<SkillLevelUp> m_listSkillLevelUp = new List<SkillLevelUp>();
	public List<SkillLevelUpDesc> m_listSkillLevelUpDesc = new List<SkillLevelUpDesc>();
}
