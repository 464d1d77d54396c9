/// <summary>
/// A mechanism (turret) of the stage: it never moves, but casts its skills and attacks any unit of
/// the other side in view.
/// </summary>
public class JiGuan : BattleAIUnit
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
        if (FindOneAttackTarget(this, runtimeData.view))
        {
            if (!CallSkill(false))
            {
                CallAttack();
            }
        }
    }
}
