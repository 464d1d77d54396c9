/// <summary>
/// Battle failure tip kinds: None 0, then DrawCard, Equip and Hero as 1 to 3.
/// </summary>
public enum BattleFailTipType
{
    None = 0,
    DrawCard = 1,
    Equip,
    Hero
}
