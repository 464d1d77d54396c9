using UnityEngine;

/// <summary>
/// Movement agent slot of a unit (steering (avoidance) mover); units move through ASPathFinder, so this slot stays empty.
/// </summary>
public class SteeringAgentComponent : MonoBehaviour
{
}
