using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Free-cell searches on a zone's walk grid, ring by ring outwards from a position.
/// </summary>
public static class PathFinder
{
    public static bool FindFreeBlock(Vector3 center, int radius, GridMap map, out Vector3 pos)
    {
        List<Vector3> list = FindFreeBlocks(center, radius, map, 1);
        pos = list.Count > 0 ? list[0] : center;
        return list.Count > 0;
    }

    /// <summary>
    /// Up to count free cell centres within radius cells of the position, nearest rings first.
    /// </summary>
    public static List<Vector3> FindFreeBlocks(Vector3 center, int radius, GridMap map, int count)
    {
        List<Vector3> result = new List<Vector3>();
        if (map == null || count <= 0)
        {
            return result;
        }
        int cx;
        int cz;
        map.Cell(center, out cx, out cz);
        for (int r = 0; r <= radius && result.Count < count; r++)
        {
            for (int x = cx - r; x <= cx + r && result.Count < count; x++)
            {
                for (int z = cz - r; z <= cz + r && result.Count < count; z++)
                {
                    bool ring = Mathf.Abs(x - cx) == r || Mathf.Abs(z - cz) == r;
                    if (ring && !map.IsBlocked(x, z))
                    {
                        Vector3 p = map.CellCenter(x, z);
                        p.y = center.y;
                        result.Add(p);
                    }
                }
            }
        }
        return result;
    }
}
