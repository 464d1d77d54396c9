/// <summary>
/// Login channel passed to PlatformHelper.Login.
/// </summary>
public enum LoginType
{
	qq = 1,
	wx = 2
}
