/// <summary>
/// The guild scene's screen bookkeeping (share): the name of the NGUI state open in the guild
/// scene.
/// </summary>
public class GuildManager
{
    private static GuildManager mShare;

    public string CurNGUIStateName = string.Empty;

    public static GuildManager share
    {
        get
        {
            if (mShare == null)
            {
                mShare = new GuildManager();
            }
            return mShare;
        }
    }
}
