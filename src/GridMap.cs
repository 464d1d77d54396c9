using UnityEngine;

/// <summary>
/// Walk grid of one zone (GridArea.map): cells of one unit from the area's corner, each free or
/// blocked. Positions outside the grid count as blocked.
/// </summary>
public class GridMap
{
    private readonly Vector3 origin;
    private readonly int sizeX;
    private readonly int sizeZ;

    private bool[] mBlocked;

    public GridMap(Vector3 origin, int sizeX, int sizeZ, byte[] blocks)
    {
        this.origin = origin;
        this.sizeX = Mathf.Max(sizeX, 0);
        this.sizeZ = Mathf.Max(sizeZ, 0);
        mBlocked = new bool[this.sizeX * this.sizeZ];
        if (blocks != null)
        {
            for (int i = 0; i < mBlocked.Length && i < blocks.Length; i++)
            {
                mBlocked[i] = blocks[i] != 0;
            }
        }
    }

    /// <summary>
    /// Blocks the cell of a position and the cells within rangeX and rangeZ of it.
    /// </summary>
    public void SetBlock(Vector3 pos, int rangeX, int rangeZ)
    {
        int cx;
        int cz;
        Cell(pos, out cx, out cz);
        for (int x = cx - rangeX; x <= cx + rangeX; x++)
        {
            for (int z = cz - rangeZ; z <= cz + rangeZ; z++)
            {
                if (Inside(x, z))
                {
                    mBlocked[z * sizeX + x] = true;
                }
            }
        }
    }

    public bool IsBlocked(int x, int z)
    {
        return !Inside(x, z) || mBlocked[z * sizeX + x];
    }

    public void Cell(Vector3 pos, out int x, out int z)
    {
        x = Mathf.FloorToInt(pos.x - origin.x);
        z = Mathf.FloorToInt(pos.z - origin.z);
    }

    public Vector3 CellCenter(int x, int z)
    {
        return new Vector3(origin.x + x + 0.5f, origin.y, origin.z + z + 0.5f);
    }

    private bool Inside(int x, int z)
    {
        return x >= 0 && z >= 0 && x < sizeX && z < sizeZ;
    }
}
