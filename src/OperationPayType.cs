/// <summary>
/// How a gift pack is paid (conditon_config.pay).
/// </summary>
public enum OperationPayType
{
	Gem = 1,
	Recharge = 2
}
