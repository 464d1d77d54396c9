/// <summary>
/// Receive states: NotSend 0, Received 1, NotReceive 2.
/// </summary>
public enum FriendReceiveType
{
    NotSend,
    Received,
    NotReceive
}
