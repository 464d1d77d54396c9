/// <summary>
/// A story character standing in the stage: it takes no part in the fight.
/// </summary>
public class NPC : BattlePlayer
{
    public override bool IsNormalEnemy()
    {
        return false;
    }

    public override void AILoop()
    {
    }
}
