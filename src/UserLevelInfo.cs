/// <summary>
/// The player's level, stamina and exp before a battle, to show a level-up after it.
/// </summary>
public class UserLevelInfo
{
	public int oldLevel;
	public int oldActionPoint;
	public int oldExp;
}
