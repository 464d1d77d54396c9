/// <summary>
/// Status of an operation reward (UserInfo.oper_status fields), compared as ints.
/// </summary>
public static class OperStatusEnum
{
	public const int received = 2;
}
