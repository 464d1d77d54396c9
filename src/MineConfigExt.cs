/*
 * Maps a mine config's type to its localized level name.
 */
using UnityEngine;

internal static class MineConfigExt
{
    public static string GetMineName(this Card2pb.MineConfig mineConfig)
    {
        // Types 1 to 5 each have a name; any other type, including 0, gives an empty string.
        if (mineConfig.type == 1)
        {
            return MLString.MineLevel1;
        }
        else if (mineConfig.type == 2)
        {
            return MLString.MineLevel2;
        }
        else if (mineConfig.type == 3)
        {
            return MLString.MineLevel3;
        }
        else if (mineConfig.type == 4)
        {
            return MLString.MineLevel4;
        }
        else if (mineConfig.type == 5)
        {
            return MLString.MineLevel5;
        }
        else
        {
            return string.Empty;
        }
    }
}
