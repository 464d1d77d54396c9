/// <summary>
/// A totem raised by a skill: it stands where it was placed and keeps casting its skills (and
/// attacks, if it has any) on what is in view. It takes its damage locally even in real-time
/// battles (see BattlePlayer.Damage).
/// </summary>
public class Totem : BattleAIUnit
{
    public override bool IsNormalEnemy()
    {
        return false;
    }

    public override void AILoop()
    {
        if (!CanThink())
        {
            return;
        }
        float view = runtimeData.view > 0f ? runtimeData.view : runtimeData.attack_range;
        if (FindOneAttackTarget(this, view))
        {
            if (!CallSkill(false))
            {
                CallAttack();
            }
        }
    }
}
