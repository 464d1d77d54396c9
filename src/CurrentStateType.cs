/// <summary>
/// States of the guild boss (UserSociatyBoss.boss.boss_state), compared as ints.
/// </summary>
public static class CurrentStateType
{
	public const int HIDE_BOSS = 0;
	public const int SHOW_BOSS = 1;
	public const int LEAVE_BOSS = 2;
}
