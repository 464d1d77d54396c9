/// <summary>
/// How a gift pack is paid (conditon_config.pay): 1 real money through the store (the product whose
/// gem number is conditon_config.gem), 2 now_price gems.
/// </summary>
public enum OperationPayType
{
	Recharge = 1,
	Gem = 2
}
