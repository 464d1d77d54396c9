using UnityEngine;

/// <summary>
/// Movement agent slot of a unit (grid path follower); units move through ASPathFinder, so this slot stays empty.
/// </summary>
public class PathAgentComponent : MonoBehaviour
{
}
