/// <summary>
/// Text helper of the marquee notices, kept for the screens that still call it by this name: it
/// picks the player's language from a multi-language notice as the marquee does.
/// </summary>
public static class TStateChatNotice
{
    public static string onNoticeChange(string notice)
    {
        return TStateChatNoticeNew.onNoticeChange(notice);
    }
}
