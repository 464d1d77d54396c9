/// <summary>
/// Holds energy award constants and turns damage into three energy per whole percent of max life:
/// 25 damage of 100 max life gives 75.
/// </summary>
public class EnergyHelper
{
    public const int AttackEnergy = 50;
    public const int CritAttackEnergy = 50;
    public const int KillEnergy = 75;
    public static int GetDamageEnergy(int damage, int lifeMax)
    {
        var per = damage * 100 / lifeMax;
        var res = per * 3;
        return res;
    }
}
