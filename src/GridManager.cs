/*
 * Keeps GridArea objects keyed by their id in one lazily created instance, reached through Get.
 */
using System.Collections.Generic;

/// <summary>
/// The walk grids of the loaded zones by zone id (Get).
/// </summary>
public class GridManager
{
    private static GridManager mInstance;

    private Dictionary<int, GridArea> mAreas = new Dictionary<int, GridArea>();

    public static GridManager Get
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GridManager();
            }
            return mInstance;
        }
    }

    public void AddArea(GridArea area)
    {
        // The indexer overwrites, so adding a second area with the same id replaces the first one.
        mAreas[area.id] = area;
    }

    public void RemoveArea(GridArea area)
    {
        GridArea known;
        // An entry is removed only when it is this exact instance, so removing a replaced area
        // leaves its replacement in place.
        if (mAreas.TryGetValue(area.id, out known) && known == area)
        {
            mAreas.Remove(area.id);
        }
    }

    public GridArea GetArea(int zoneId)
    {
        GridArea area;
        // Returns null when no area has that id.
        mAreas.TryGetValue(zoneId, out area);
        return area;
    }
}
