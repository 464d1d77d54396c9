using UnityEngine;

/// <summary>
/// Movement agent slot of a unit (direct mover); units move through ASPathFinder, so this slot stays empty.
/// </summary>
public class MoveAgentComponent : MonoBehaviour
{
}
