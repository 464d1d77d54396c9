using UnityEngine;

/// <summary>
/// The walkable grid of a zone, placed at the zone's corner with its size and blocked cells baked
/// in the scene. Init (after the zone has its id) builds the map, registers the area with
/// GridManager and gives it to the path finder.
/// </summary>
public class GridArea : MonoBehaviour
{
    public int id;
    public int mapSizeX = 64;
    public int mapSizeZ = 64;
    [SerializeField]
    private byte[] blocks;

    public GridMap map;

    public void Init()
    {
        map = new GridMap(transform.position, mapSizeX, mapSizeZ, blocks);
        GridManager.Get.AddArea(this);
        AStarHelper.Instance.AddArea(this);
    }

    /// <summary>
    /// Whether the cell at a world position, or any cell within range cells of it, is blocked.
    /// </summary>
    public bool IsBlocked(float x, float z, int range)
    {
        if (map == null)
        {
            return false;
        }
        int cx;
        int cz;
        map.Cell(new Vector3(x, 0f, z), out cx, out cz);
        for (int i = cx - range; i <= cx + range; i++)
        {
            for (int j = cz - range; j <= cz + range; j++)
            {
                if (map.IsBlocked(i, j))
                {
                    return true;
                }
            }
        }
        return false;
    }

    void OnDestroy()
    {
        GridManager.Get.RemoveArea(this);
    }
}
