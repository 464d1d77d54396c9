using Card2pb;

/// <summary>
/// Client-server shared constants. SCORE_MODE names the arena reward tables by their ArenaType:
/// the normal arena, the peak (summit) arena and the 3v3 ladder with its tiers.
/// </summary>
public class CS
{
    public enum SCORE_MODE
    {
        NORMAL = (int)ArenaType.NormalArena,
        PEAK = (int)ArenaType.Summit,
        THREE = (int)ArenaType.Script,
    }
}
