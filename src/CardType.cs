/// <summary>
/// Two-valued enum whose members are numbered explicitly as 0 and 1.
/// </summary>
public enum CardType
{
	FALSE = 0,
	TRUE = 1
}
