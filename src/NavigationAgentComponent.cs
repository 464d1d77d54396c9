using UnityEngine;

/// <summary>
/// Movement agent slot of a unit (navigation-mesh mover); units move through ASPathFinder, so this slot stays empty.
/// </summary>
public class NavigationAgentComponent : MonoBehaviour
{
}
