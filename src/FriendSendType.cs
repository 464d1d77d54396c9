/// <summary>
/// Send states: NotSend 0, the default, and Send 1.
/// </summary>
public enum FriendSendType
{
    NotSend,
    Send
}
