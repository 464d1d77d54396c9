/// <summary>
/// State a buff shows over its holder.
/// </summary>
public enum BuffHintStateType
{
	None = 0,
	Fear = 1
}
