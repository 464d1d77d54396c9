using UnityEngine;

/// <summary>
/// Base of scene markers (spawn points, zones).
/// </summary>
public class IDObject : MonoBehaviour
{
	public int id;
}
