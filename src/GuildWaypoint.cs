using UnityEngine;

/// <summary>
/// A point of a marching route on the guild war field; next is the following point (none at the
/// route's end).
/// </summary>
public class GuildWaypoint : MonoBehaviour
{
    public GuildWaypoint next;
}
