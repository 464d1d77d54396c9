/// <summary>
/// A neutral monster: peaceful, so heroes do not pick it as a target, until something hurts it;
/// from then on it fights as any enemy.
/// </summary>
public class NeutralEnemy : BattleEnemy
{
    private bool mPeaceful = true;

    public bool Peaceful
    {
        get { return mPeaceful; }
    }

    public override void OnDamageTrigger(BattlePlayer attacker, int damage)
    {
        base.OnDamageTrigger(attacker, damage);
        if (damage > 0)
        {
            mPeaceful = false;
        }
    }

    public override void AILoop()
    {
        if (mPeaceful)
        {
            return;
        }
        base.AILoop();
    }
}
