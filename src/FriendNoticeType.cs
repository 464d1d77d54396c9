/// <summary>
/// Friend notice kinds AddFriend 1 to PrayFriend 3; 0 has no member.
/// </summary>
public enum FriendNoticeType
{
    AddFriend = 1,
    DelFriend,
    PrayFriend
}
