/*
 * Spawns one empty GameObject per entry of a list, Interval seconds apart, at the first point of a
 * route. Each object moves along the route at Speed units per second and is destroyed at the last
 * point. AddWayPoints must run first to build the route, and StartUpdate restarts the spawning.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends a side's heroes marching on the guild war field: one marker per card, a second apart,
/// walking from the side's base along its waypoints and vanishing at the route's end.
/// </summary>
public class GuildSpawner : MonoBehaviour
{
    private const float Interval = 1f;
    private const float Speed = 0.5f;

    private List<Transform> mRoute = new List<Transform>();
    private bool mMine;
    private Coroutine mRun;

    public void AddWayPoints(GuildWaypoint start, bool mine)
    {
        mMine = mine;
        mRoute.Clear();
        // Follows next links until it reaches null or a point already on the route, so a looping
        // chain stops after one pass.
        for (GuildWaypoint p = start; p != null && !mRoute.Contains(p.transform); p = p.next)
        {
            mRoute.Add(p.transform);
        }
    }

    public void StartUpdate<T>(Card2pb.getUserCardsResponse cards, List<T> list)
    {
        if (mRun != null)
        {
            // Stops the previous spawn loop so two loops never spawn together. Walkers already on
            // the way keep going, because each one runs its own coroutine.
            StopCoroutine(mRun);
        }
        mRun = StartCoroutine(Spawn(list != null ? list.Count : 0));
    }

    private IEnumerator Spawn(int count)
    {
        // Ends at once when the route is empty; for example, a count of 3 with no waypoints spawns
        // nothing.
        for (int i = 0; i < count && mRoute.Count > 0; i++)
        {
            GameObject walker = new GameObject(mMine ? "walker_self" : "walker_enemy");
            walker.transform.parent = transform;
            walker.transform.position = mRoute[0].position;
            StartCoroutine(Walk(walker.transform));
            yield return new WaitForSeconds(Interval);
        }
        mRun = null;
    }

    private IEnumerator Walk(Transform walker)
    {
        // Starts at index 1 because the walker already stands on point 0. A route with one point
        // skips the loop and destroys the walker right away.
        for (int i = 1; i < mRoute.Count && walker != null; i++)
        {
            while (walker != null && walker.position != mRoute[i].position)
            {
                // MoveTowards never overshoots its target, so the exact equality check in the
                // while condition does end the loop at each point.
                walker.position = Vector3.MoveTowards(walker.position, mRoute[i].position, Speed * Time.deltaTime);
                yield return null;
            }
        }
        if (walker != null)
        {
            Destroy(walker.gameObject);
        }
    }
}
