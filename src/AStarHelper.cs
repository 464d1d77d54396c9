/*
 * Owns the single AstarPath and RVOSimulator, created lazily by Instance. It keeps one grid graph
 * per registered GridArea. AddArea builds and tags a graph. BuildPathNodes scans each graph and
 * sets walkability from the area's blocking data. SetWalkable, SetPenaty and GetWalkable convert
 * world x,z into a node index in the area's graph. The penalty acts as an occupancy counter, and a
 * cell is unwalkable while it is positive.
 */
using Pathfinding;
using Pathfinding.RVO;
using System.Collections.Generic;
using UnityEngine;

public class AStarHelper : MonoBehaviour
{
    public static ThreadCount threadCount = ThreadCount.None;

    private static AStarHelper m_instance = null;

    private AstarPath astarpath;

    private List<GridArea> areas = new List<GridArea>();

    private List<GridGraph> graphs = new List<GridGraph>();

    /// <summary>
    /// When no instance exists, a new GameObject with this component is made and initialised. Start
    /// lets a component placed in the scene adopt the role only if no instance was assigned first.
    /// </summary>
    public static AStarHelper Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject go = new GameObject("AStarHelper");
                AStarHelper.m_instance = go.AddComponent<AStarHelper>();
                AStarHelper.m_instance.Init();
            }
            return AStarHelper.m_instance;
        }
    }

    private void Init()
    {
        // The null guard makes repeated Init calls add nothing.
        if (this.astarpath == null)
        {
            this.astarpath = gameObject.AddComponent<AstarPath>();

            if (this.astarpath.data == null)
            {
                this.astarpath.data = new AstarData();
            }
            this.astarpath.logPathResults = PathLog.None;
            // Graphs are scanned only by BuildPathNodes, after all areas are added.
            this.astarpath.scanOnStartup = false;

            var rvoSimulator = gameObject.AddComponent<RVOSimulator>();
            rvoSimulator.workerThreads = ThreadCount.None;
        }
    }

    private void Start()
    {
        if (m_instance != null)
        {
            return;
        }
        m_instance = this;
        Init();
    }

    public void AddArea(GridArea area)
    {
        this.areas.Add(area);

        var grid = this.CreateGrid(area.transform.position, area.mapSizeX, area.mapSizeZ);
        // Tagging the graph with the area id lets the lookups below find it from a GridArea.
        grid.area_id = area.id;
    }

    public GridGraph CreateGrid(Vector3 start_position, int width, int depth)
    {
        GridGraph astarGride = (GridGraph)astarpath.data.AddGraph(typeof(GridGraph));
        RaycastHit hit;
        Vector3 ray_begin = start_position;
        ray_begin.y += 1.5f;
        var flag = Physics.Raycast(new Ray(ray_begin, Vector3.down), out hit, 1000f, LayerMask.GetMask(new string[] { "ground" }));
        // Nodes are 1 unit, so the centre is offset by half the size. Example: start (10,_,20),
        // 4×6 gives centre (12,0,23) and covers x 10–14, z 20–26.
        astarGride.center = new Vector3(start_position.x + width / 2f, 0f, start_position.z + depth / 2f);
        astarGride.SetDimensions(width, depth, 1);

        // Physics checks are off because walkability is set explicitly in BuildPathNodes.
        astarGride.collision.heightCheck = false;
        astarGride.collision.collisionCheck = false;
        
        this.graphs.Add(astarGride);
        return astarGride;
    }

    public void BuildPathNodes()
    {
        for (int i = 0; i < this.graphs.Count; i++)
        {
            // Areas and graphs are paired by index, which holds because AddArea appends to both
            // lists together.
            GridArea grid_area = this.areas[i];
            GridGraph grid = this.graphs[i];

            grid.Scan();
            for (int j = 0; j < grid.nodes.Length; j++)
            {
                // Node indices are row-major (j = z·mapSizeX + x), and the blocking test uses the
                // cell centre. Example: mapSizeX 4, j 9 gives x 1, z 2 and a centre at origin +
                // (1.5, 2.5).
                int x = j % grid_area.mapSizeX;
                int z = j / grid_area.mapSizeX;

                float x_pos = x + 0.5f + grid_area.transform.position.x;
                float z_pos = z + 0.5f + grid_area.transform.position.z;

                bool block = grid_area.IsBlocked(x_pos, z_pos, 1);

                grid.nodes[j].Walkable = !block;
                grid.nodes[j].Penalty = 0u;
            }
        }
        return;
    }

    public void SetWalkable(GridArea area, float x, float z, bool can_walk)
    {
        // Offsets truncate toward zero. Example: origin (0,0), mapSizeX 4, x 2.7, z 1.2 gives 2 +
        // 1·4 = 6.
        int real_x = (int)(x - area.transform.position.x);
        int real_z = (int)(z - area.transform.position.z) * area.mapSizeX;
        int id = real_x + real_z;

        GridGraph grid = graphs.Find(g => g.area_id == area.id);
        // An unknown area or an off-grid index is ignored.
        if (grid != null && id >= 0 && id < grid.nodes.Length)
        {
            grid.nodes[id].Walkable = can_walk;
        }
    }

    public void SetPenaty(GridArea area, float x, float z, int penalty)
    {
        int real_x = (int)(x - area.transform.position.x);
        int real_z = (int)(z - area.transform.position.z) * area.mapSizeX;
        int id = real_x + real_z;

        GridGraph grid = graphs.Find(g => g.area_id == area.id);
        if (grid != null && id >= 0 && id < grid.nodes.Length && grid.nodes[id].Penalty >= 0u)
        {
            int origin = (int)grid.nodes[id].Penalty;
            // Each unit adds 100. Example: 0 + 1 gives 100, which is unwalkable. 100 − 1 gives 0,
            // which is walkable again unless the area blocks it. Results below 0 are clamped to 0.
            origin = origin + penalty * 100;
            if (origin <= 0)
            {
                bool block = area.IsBlocked(x, z, 1);
                if (!block)
                {
                    grid.nodes[id].Walkable = true;
                }
                origin = 0;
            }
            else
            {
                grid.nodes[id].Walkable = false;
            }
            grid.nodes[id].Penalty = (uint)origin;
        }
    }

    /// <summary>
    /// Returns false for an unknown area or a point off the grid.
    /// </summary>
    public bool GetWalkable(GridArea area, float x, float z)
    {
        int real_x = (int)(x - area.transform.position.x);
        int real_z = (int)(z - area.transform.position.z) * area.mapSizeX;
        int id = real_x + real_z;

        GridGraph grid = graphs.Find(g => g.area_id == area.id);
        return grid != null && id >= 0 && id < grid.nodes.Length && grid.nodes[id].Walkable;
    }
}
