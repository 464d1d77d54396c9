/*
 * Checks whether server time falls inside an operation's start-to-end window, both ends included.
 */
using Card2pb;

public static class OperationExtension
{
    public static bool InProgress(this Operation operation)
    {
        int ts = GameRuntimeData.userinfo.now_server_time;
        return !(operation.startTime > ts) && !(ts > operation.endTime);
    }
}
