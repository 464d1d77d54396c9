/// <summary>
/// How an equipment skill tip is shown.
/// </summary>
public enum ST_EQUIP_SKILL
{
	ET_TIMELIMIT_IN = 1
}
