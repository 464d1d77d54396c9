/*
 * Moves one player along an A* path, with RVO local avoidance deciding the actual step each frame.
 * Create attaches and configures the Seeker, RVOController, funnel and smoothing modifiers on a
 * game object. BuildPath computes a path synchronously and stores it. UpdateMove, called every
 * frame, steers toward a point on the current segment and advances wayIndex as waypoints are
 * reached. UpdateTime accumulates the seconds that throttle rebuilds. UpdateWalkable raises or
 * lowers the penalty of the grid cell under the player through AStarHelper.
 */
using Pathfinding;
using Pathfinding.RVO;
using UnityEngine;

public class ASPathFinder
{
    public Seeker seeker;

    public RVOController rvo;

    /// <summary>
    /// Used three ways: as the RVO agent radius, as the lookahead circle radius in UpdateMove, and
    /// as the distance at which a waypoint counts as reached.
    /// </summary>
    private const float rvoRadius = 0.3f;

    private Path path;

    public bool pause;

    /// <summary>
    /// Index of the waypoint being approached; vectorPath[wayIndex - 1] is the start of the current
    /// segment, so the index is at least 1 while a path is followed.
    /// </summary>
    private int wayIndex;

    public Vector3 destination;

    private bool pending;

    public DelegateManager.VoidDelegate onPathNodeUpdate;

    public BattlePlayer player { get; set; }

    /// <summary>
    /// Seconds since the last rebuild; starting at 1 means the first BuildPath call is never
    /// throttled.
    /// </summary>
    private float buil_path_interval = 1.0f;

    private bool stand_on_walkable_space = true;

    public static ASPathFinder Create(GameObject go)
    {
        var finder = new ASPathFinder();
        finder.seeker = go.GetComponent<Seeker>();
        if (finder.seeker == null)
        {
            finder.seeker = go.gameObject.AddComponent<Seeker>();
        }
        finder.seeker.startEndModifier.exactStartPoint = StartEndModifier.Exactness.Original;
        finder.seeker.startEndModifier.exactEndPoint = StartEndModifier.Exactness.Interpolate;
        finder.seeker.startEndModifier.useGraphRaycasting = true;
        finder.rvo = go.GetComponent<RVOController>();
        if (finder.rvo == null)
        {
            finder.rvo = go.gameObject.AddComponent<RVOController>();
        }
        finder.rvo.collidesWith = RVOLayer.DefaultAgent;
        finder.rvo.maxNeighbours = 20;
        finder.rvo.lockWhenNotMoving = false;
        finder.rvo.radius = rvoRadius;

        var funnelModifier = go.AddComponent<FunnelModifier>();
        funnelModifier.unwrap = true;
        funnelModifier.splitAtEveryPortal = false;

        var simpleSmoothModifier = go.AddComponent<SimpleSmoothModifier>();
        simpleSmoothModifier.smoothType = SimpleSmoothModifier.SmoothType.OffsetSimple;

        finder.player = go.GetComponent<BattlePlayer>();
        return finder;
    }

    public void BuildPath(Vector3 start, Vector3 end)
    {
        if (pending)
        {
            return;
        }

        // Throttles rebuilds: the request is skipped when the player is not dragged, under a
        // second has passed, a path remains and the new end is within 1 unit of the stored
        // destination. Example: interval 0.4, destination (5,0,5), end (5.5,0,5) means no rebuild.
        if (!player.isDraged && buil_path_interval < 1.0f && HasPath() && Vector3.Distance(destination, end) < 1.0f)
        {
            return;
        }
        buil_path_interval = 0.0f;

        Path path = seeker.StartPath(start, end);
        // Blocking makes the call synchronous, so error and vectorPath can be read on the next
        // line.
        path.BlockUntilCalculated();
        if (path.error)
        {
            Debug.LogError(path.errorLog);
            player.ToStateIdle();
            this.path = null;
        }
        else
        {
            pause = false;
            this.path = path;
            // Index 0 is the start point, so following begins at the second point.
            wayIndex = 1;

            // The stored destination is the path's last point after modifiers, not the requested
            // end; the throttle test above compares against it.
            destination = this.path.vectorPath[this.path.vectorPath.Count - 1];
        }
    }

    public void WrapPosition(Vector3 p)
    {
        // Dropping the path stops UpdateMove, and UpdateWalkable(true) subtracts 100 from the
        // penalty of the player's cell.
        ClearPath();
        UpdateWalkable(true);
    }

    public bool HasPath()
    {
        if (path != null && path.vectorPath.Count > 0 && wayIndex < path.vectorPath.Count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Requires a non-null path; once every waypoint has been passed, it returns the final point.
    /// </summary>
    public Vector3 NextNode()
    {
        if (wayIndex < path.vectorPath.Count)
        {
            return path.vectorPath[wayIndex];
        }
        else
        {
            return path.vectorPath[wayIndex - 1];
        }
    }

    public void UpdateTime()
    {
        buil_path_interval += Time.deltaTime;
    }

    public void UpdateMove()
    {
        if (pause)
        {
            return;
        }

        if (path == null || path.vectorPath.Count == 0 || wayIndex >= path.vectorPath.Count)
        {
            return;
        }

        float move_speed = player.runtimeData.get_move_speed();

        Vector3 player_position = player.transform.position;

        Vector3 prev_node = path.vectorPath[wayIndex - 1];
        Vector3 next_node = path.vectorPath[wayIndex];

        // Computed in the 2D plane used by RVO: the factor along prev→next where the segment meets
        // a circle of rvoRadius around the player. After clamping to 0..1 and lerping, it gives a
        // lookahead point on the segment.
        float next_wayPointDistance = VectorMath.LineCircleIntersectionFactor(
                                          rvo.To2D(player_position),
                                          rvo.To2D(prev_node),
                                          rvo.To2D(next_node),
                                          rvoRadius);

        next_wayPointDistance = Mathf.Clamp01(next_wayPointDistance);
        Vector3 nearestPoint = Vector3.Lerp(prev_node, next_node, next_wayPointDistance);

        // Remaining path length in 2D: player to lookahead point, lookahead point to next node,
        // then every later segment in the loop.
        float distance = rvo.To2D(nearestPoint - player_position).magnitude + rvo.To2D(nearestPoint - next_node).magnitude;
        for (int i = wayIndex; i < path.vectorPath.Count - 1; i++)
        {
            Vector3 a1 = path.vectorPath[i + 1];
            Vector3 a2 = path.vectorPath[i];
            distance += rvo.To2D(a1 - a2).magnitude;
        }
        // Speed drops linearly inside the last 2 units. Example: a distance of 1 gives half
        // move_speed, and 2 or more gives full speed. Both values are then scaled by 0.7 for RVO.
        float delta_speed = Mathf.Clamp01(distance / 2f) * move_speed;

        Vector3 position = nearestPoint - player_position;
        // The target lies in the direction of the lookahead point at the full remaining distance,
        // so RVO is not asked to stop early.
        Vector3 target = position.normalized * distance + player_position;

        Vector3 vt = player.get_transform.position;
        target.y = vt.y;
        rvo.SetTarget(target, delta_speed * 0.7f, move_speed * 0.7f);

        Vector3 delta = rvo.CalculateMovementDelta(player_position, Time.deltaTime);
        // Zeroing y keeps movement horizontal regardless of the RVO output.
        delta.y = 0f;

        float angularSpeed = 180f;
        // Rotates only above 0.01 units/s, which also keeps LookRotation away from a zero vector.
        if (delta.magnitude / Time.deltaTime > 0.01f)
        {
            var targetRot = Quaternion.LookRotation(delta);
            // Turn rate grows with the angle error, up to 30°. Example: 15° off gives 180°/s,
            // while dragging forces 360°/s.
            angularSpeed = Mathf.Clamp01(Quaternion.Angle(player.get_transform.rotation, targetRot) / 30f) * 360f;
            if (player.isDraged)
            {
                angularSpeed = 360;
            }
            player.transform.rotation = Quaternion.RotateTowards(player.transform.rotation, targetRot, angularSpeed * Time.deltaTime);
        }

        player.transform.position += delta;
        player_position = player.transform.position;
        player_position.y = 0f;

        // The reach test ignores height; within rvoRadius the next waypoint is taken and the
        // callback fires.
        next_node.y = 0f;
        if (Vector3.Distance(player_position, next_node) < rvoRadius)
        {
            wayIndex++;
            if (onPathNodeUpdate != null)
            {
                onPathNodeUpdate();
            }
        }
    }

    public void ClearPath()
    {
        path = null;
    }

    public void OnDeath()
    {
        rvo.enabled = false;
    }

    public void OnLive()
    {
        rvo.enabled = true;
    }

    public void OnTransporting()
    {

    }

    public void OnTransportingEnd()
    {

    }

    /// <summary>
    /// true subtracts one step (100) of penalty at the player's cell in the current zone's area,
    /// and false adds one. AStarHelper keeps a cell unwalkable while its penalty is positive.
    /// </summary>
    public void UpdateWalkable(bool walkable)
    {
        Zone zone = LevelManager.share.FindZone(BattleDataHelper.Instance.zoneID);
        GridArea area = GridManager.Get.GetArea(zone.id);
        Vector3 player_position = this.player.get_transform.position;

        if (walkable)
        {
            AStarHelper.Instance.SetPenaty(area, player_position.x, player_position.z, -1);
        }
        else if (!walkable)
        {
            AStarHelper.Instance.SetPenaty(area, player_position.x, player_position.z, 1);
        }
    }
}
