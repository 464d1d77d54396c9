/// <summary>
/// Variables a skill behaviour tree reads and writes: its skill, its target, and whether the
/// cast shows the hero close-up (the battle waits for it, see BattleManager.IsPlayingSkillShowTimeEffect).
/// </summary>
public class BTSkillVariables
{
    public SkillData skillData;
    public BattlePlayer Target;
    public bool bShowTimeEffect;
}
