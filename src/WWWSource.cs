/// <summary>
/// Where a friend request was made from (FriendHelper.ApplyAddFriend's type): 1 a player's
/// profile, 2 the pray screen, 3 the friend suggestions.
/// </summary>
public static class WWWSource
{
	public const int Friend = 3;
}
